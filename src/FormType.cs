/*
 * Small modal dialog that picks one of three type strings, pvrt, atc or dxt, and exposes it
 * through Type for the unpacker.
 */
using System;
using System.Windows.Forms;

namespace GLZip
{
    public partial class FormType : Form
    {
        private string type;
        public FormType(string fileName)
        {
            InitializeComponent();
            // Preselection tests the lower-cased pack name in the order pvrt, atc, dxt, and falls
            // back to pvrt; for "Game_DXT_ATC.zip" the name contains "atc", so ATC is chosen over
            // DXT.
            if (fileName.ToLower().Contains("pvrt"))
            {
                radioButtonPVRT.Checked = true;
                type = "pvrt";
            }
            else if (fileName.ToLower().Contains("atc"))
            {
                radioButtonATC.Checked = true;
                type = "atc";
            }
            else if (fileName.ToLower().Contains("dxt"))
            {
                radioButtonDXT.Checked = true;
                type = "dxt";
            }
            else
            {
                radioButtonPVRT.Checked = true;
                type = "pvrt";
            }
        }

        public string Type
        {
            get { return type; }
        }

        /// <summary>
        /// Setting Checked in the constructor also raises these handlers, which assign the same
        /// value again; after that they keep type in step with whichever button the user picks.
        /// </summary>
        private void radioButtonPVRT_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPVRT.Checked)
                type = "pvrt";
        }

        private void radioButtonATC_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonATC.Checked)
                type = "atc";
        }

        private void radioButtonDXT_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDXT.Checked)
                type = "dxt";
        }
    }
}
