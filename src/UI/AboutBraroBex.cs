using System;
using System.Windows.Forms;
using BraroBex.BraroBex;

namespace BraroBex.UI
{
    /// <summary>
    /// Help > About: the product, its version and the registered edition.
    /// </summary>
    public class AboutBraroBex : Form
    {
        private Label labelProduct;
        private Button buttonOK;

        public AboutBraroBex()
        {
            this.labelProduct = new Label();
            this.buttonOK = new Button();
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new System.Drawing.Point(12, 12);
            // The edition is read once, when the form is built, so it does not change while the
            // dialog is open.
            this.labelProduct.Text = "BraroBex " + Application.ProductVersion + "\r\n"
                + (BraroBexProperties.GetInstance().HasValidKey() ? "BraroBex Commercial" : "BraroBex Community (Non Commercial Use)");
            // x = 200 keeps the 75-wide default button inside the 290-wide client area.
            this.buttonOK.Location = new System.Drawing.Point(200, 70);
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.buttonOK);
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(290, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About BraroBex";
        }
    }
}
