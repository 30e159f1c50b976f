using System.Windows.Forms;

namespace GLZip
{
    public partial class FormLinks : Form
    {
        public FormLinks()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the whole text at once; the box is read-only to users.
        /// </summary>
        public void SetText(string text)
        {
            textBoxLinks.Text = text;
        }
    }
}
