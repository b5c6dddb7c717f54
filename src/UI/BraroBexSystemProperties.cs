using System;
using System.Drawing;
using System.Windows.Forms;
using BraroBex.BraroBex;
using BraroBex.UI.SettingForms;

namespace BraroBex.UI
{
    /// <summary>
    /// Tools > System Properties: the colours, the guideline and the qualities kept in BraroBexProperties.
    /// </summary>
    public class BraroBexSystemProperties : Form, SettingForm
    {
        private Button buttonLineColor = new Button();
        private Button buttonTextColor = new Button();
        private Button buttonBackgroundColor = new Button();
        private CheckBox checkBoxGuidelineIsShowed = new CheckBox();
        private CheckBox checkBoxIsSnappedToGuideline = new CheckBox();
        private NumericUpDown numericUpDownGuidelineUnit = new NumericUpDown();
        private ComboBox comboBoxDisplayQuality = new ComboBox();
        private ComboBox comboBoxPrintQuality = new ComboBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        /// <summary>
        /// The y of the next row. Each AddRow moves it down by 28.
        /// </summary>
        private int nextTop = 12;

        public BraroBexSystemProperties()
        {
            BraroBexProperties properties = BraroBexProperties.GetInstance();
            // AddRow returns the control, so the stored colour lands straight on the button. The
            // button's BackColor holds the chosen colour until Save.
            AddRow("Line color", buttonLineColor).BackColor = properties.GetLineColor();
            AddRow("Text color", buttonTextColor).BackColor = properties.GetTextColor();
            AddRow("Background color", buttonBackgroundColor).BackColor = properties.GetBackgroundColor();
            AddRow("Show guideline", checkBoxGuidelineIsShowed);
            checkBoxGuidelineIsShowed.Checked = properties.GetGuidelineIsShowed();
            AddRow("Snap to guideline", checkBoxIsSnappedToGuideline);
            checkBoxIsSnappedToGuideline.Checked = properties.GetIsSnappedToGuideline();
            AddRow("Guideline unit", numericUpDownGuidelineUnit);
            // Value must lie between Minimum and Maximum (default maximum 100) or the setter
            // throws. A stored unit outside 1 to 100 fails here, so Minimum must be set first.
            numericUpDownGuidelineUnit.Minimum = 1;
            numericUpDownGuidelineUnit.Value = properties.GetGuidelineUnit();
            AddRow("Display quality", comboBoxDisplayQuality);
            AddRow("Print quality", comboBoxPrintQuality);
            foreach (ComboBox comboBox in new ComboBox[] { comboBoxDisplayQuality, comboBoxPrintQuality })
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // The items are the enum values themselves, so Save can cast SelectedItem straight
                // back.
                comboBox.Items.AddRange(new object[] { Util.GraphicsQuality.Normal, Util.GraphicsQuality.Best });
            }
            // A stored quality that is not one of the two items leaves SelectedItem null, and the
            // cast in Save then throws.
            comboBoxDisplayQuality.SelectedItem = properties.GetDisplayQuality();
            comboBoxPrintQuality.SelectedItem = properties.GetPrintQuality();
            foreach (Button button in new Button[] { buttonLineColor, buttonTextColor, buttonBackgroundColor })
            {
                button.Click += new EventHandler(buttonColor_Click);
            }

            buttonOK.Text = "OK";
            // Eight rows leave nextTop at 12 + 8 * 28 = 236, so the buttons sit at 244 and the
            // client height is 281.
            buttonOK.Location = new Point(110, nextTop + 8);
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(195, nextTop + 8);
            buttonCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(285, nextTop + 45);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "System Properties";
        }

        /// <summary>
        /// Puts the label at x = 12, three pixels lower so it lines up with the control's text. The
        /// control goes at x = 130 and is 140 wide, ending at 270 inside the 285 width.
        /// </summary>
        private Control AddRow(string text, Control control)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(12, nextTop + 3);
            label.AutoSize = true;
            control.Location = new Point(130, nextTop);
            control.Width = 140;
            this.Controls.Add(label);
            this.Controls.Add(control);
            nextTop += 28;
            return control;
        }

        /// <summary>
        /// Only the button changes here. Properties are written in Save, so Cancel discards any
        /// colour picked.
        /// </summary>
        private void buttonColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = button.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                button.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Writes all eight values at once. It needs both combo boxes to have an item selected.
        /// </summary>
        public void Save()
        {
            BraroBexProperties properties = BraroBexProperties.GetInstance();
            properties.SetLineColor(buttonLineColor.BackColor);
            properties.SetTextColor(buttonTextColor.BackColor);
            properties.SetBackgroundColor(buttonBackgroundColor.BackColor);
            properties.SetGuidelineIsShowed(checkBoxGuidelineIsShowed.Checked);
            properties.SetIsSnappedToGuideline(checkBoxIsSnappedToGuideline.Checked);
            properties.SetGuidelineUnit((int)numericUpDownGuidelineUnit.Value);
            properties.SetDisplayQuality((Util.GraphicsQuality)comboBoxDisplayQuality.SelectedItem);
            properties.SetPrintQuality((Util.GraphicsQuality)comboBoxPrintQuality.SelectedItem);
        }

        /// <summary>
        /// Save runs before Close. Cancel closes through its DialogResult without saving.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
