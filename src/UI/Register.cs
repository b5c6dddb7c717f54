/*
 * A dialog for entering a username and key. On load it checks whether the stored key is valid and
 * shows either a read-only view with a Reset button or empty editable fields. OK closes the dialog
 * when the key was already valid; otherwise it stores the trimmed entries and checks them, closing
 * on success and warning on failure. Reset clears the stored values and rebuilds the view.
 */
using System;
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI
{
    public partial class Register : Form
    {
        /// <summary>
        /// Set by LoadCorrectFormElements on load and on reset; decides whether OK just closes or
        /// checks new input.
        /// </summary>
        bool hasKeyWhenFormLoad;

				public Register()
				{
					InitializeComponent();
				}

        private void button1_Click(object sender, EventArgs e)
        {
            if (hasKeyWhenFormLoad)
            {
                this.Close();
            }
            else
            {
                // The trimmed values are stored before the validity check, so they stay stored
                // even when the check fails.
                BraroBexProperties.GetInstance().SetUsername(textBoxUsername.Text.Trim());
                BraroBexProperties.GetInstance().SetKey(textBoxKey.Text.Trim());

                if (BraroBexProperties.GetInstance().HasValidKey())
                {
                    MessageBox.Show("Thank you for your purchase.\r\nYou have registered BraroBex Commercial successfully!", "BraroBex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
									MessageBox.Show("The username and key is not match.\r\nPlease check and enter again.", "BraroBex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoadCorrectFormElements()
        {
            // Both branches set every control's visibility, text and enabled flag, so the view is
            // rebuilt the same way after a reset.
            hasKeyWhenFormLoad = BraroBexProperties.GetInstance().HasValidKey();

            if (hasKeyWhenFormLoad)
            {
                labelQuestion.Visible = false;
                labelSuccess.Visible = true;

                textBoxUsername.Text = BraroBexProperties.GetInstance().GetUsername();
                textBoxKey.Text = BraroBexProperties.GetInstance().GetKey();

                textBoxUsername.Enabled = false;
                textBoxKey.Enabled = false;

                buttonReset.Visible = true;
            }
            else
            {
                labelQuestion.Visible = true;
                labelSuccess.Visible = false;

                textBoxUsername.Text = "";
                textBoxKey.Text = "";

                textBoxUsername.Enabled = true;
                textBoxKey.Enabled = true;

                buttonReset.Visible = false;
            }

        }

        private void Register_Load(object sender, EventArgs e)
        {
            LoadCorrectFormElements();
        }

        /// <summary>
        /// Wired to the Reset button; the empty values make the reload show the entry view.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            BraroBexProperties.GetInstance().SetUsername("");
            BraroBexProperties.GetInstance().SetKey("");

            LoadCorrectFormElements();
        }
    }
}
