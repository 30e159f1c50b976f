/*
 * Main window that starts each unpacking job from a file dialog and hands the chosen paths to
 * GLZip, GLArchive or GLLevel, which then work on their own threads. Those workers call back into
 * ToggleButton, SetProgressBar and UpdateProgressBar. Each of these first checks InvokeRequired
 * and, if needed, re-posts itself to the UI thread with BeginInvoke before touching a control. One
 * OpenFileDialog is shared by all the buttons, so each handler sets its Filter, Title and
 * Multiselect again before showing it.
 */
using System;
using System.Windows.Forms;

namespace GLZip
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Delegate shapes that match the callback methods below, so BeginInvoke can queue them
        /// together with their arguments.
        /// </summary>
        private delegate void IntIntParameterDelegate(int value, int page);
        private delegate void IntParameterDelegate(int value);
        private delegate void VoidDelegate();

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Flips the enabled state of the Unpack button only. GLZip.run calls it once at the start
        /// and once at the end, so the button stays disabled while a pack is being unpacked. A call
        /// from a worker thread is queued with BeginInvoke and runs later on the UI thread.
        /// </summary>
        public void ToggleButton()
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new VoidDelegate(ToggleButton));
            else
            {
                if (buttonUnpackZip.Enabled)
                {
                    buttonUnpackZip.Enabled = false;
                }
                else
                {
                    buttonUnpackZip.Enabled = true;
                }
            }
        }

        public void UpdateProgressBar(int page)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new IntParameterDelegate(UpdateProgressBar), page);
            else
            {
                // Only page 0, the bar on this window, is handled; any other page value is
                // ignored.
                switch(page)
                {
                    case 0: // zip files progress
                        // The guard keeps Value at or below Maximum, because setting Value past
                        // Maximum throws; with Maximum 6, a seventh call leaves it at 6.
                        if (progressBarZip.Value < progressBarZip.Maximum)
                            progressBarZip.Value += 1;
                        break;
                }
            }
        }

        public void SetProgressBar(int value, int page)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new IntIntParameterDelegate(SetProgressBar), value, page);
            else
            {
                switch(page)
                {
                    case 0: // zip files progress
                        // Sets only the range; buttonUnpack_Click resets Value separately before a
                        // new job.
                        progressBarZip.Maximum = value; 
                        break;
                }
            }
        }

        private void buttonUnpack_Click(object sender, EventArgs e)
        {
            progressBarZip.Value = 0;
            openFileDialog.Filter = "Gameloft files (*.zip *.jar *.amz *.czip)|*.zip;*.jar;*.amz;*.czip";
            openFileDialog.Title = "Select GameLoft pack";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                GLZip glZip = new GLZip(this);
                // CheckInfo also stores the pack path inside glZip, and unPack relies on it later.
                // True means the info block is embedded in the pack, so no apk is passed; false
                // means the pack starts like a plain zip, so the info must come from the apk.
                if (glZip.CheckInfo(openFileDialog.FileName))
                    glZip.unPack(null,string.Empty);
                else
                    openDialogApk(openFileDialog.FileName,glZip);
            }
        }

        /// <summary>
        /// Second step for packs without an embedded info block: the user confirms, picks the game
        /// apk, then FormType guesses the texture type from the pack name and lets the user change
        /// it. Unpacking starts only if both dialogs end with OK, and the type string later selects
        /// which .info entries of the apk are read.
        /// </summary>
        private void openDialogApk(string packName, GLZip glUnpacker)
        {
            openFileDialog.Filter = "Android package (*.apk)|*.apk";
            openFileDialog.Title = "Select game apk";
            openFileDialog.Multiselect = false;
            if (MessageBox.Show("These data don't have info file.\nNeed the game apk.") == DialogResult.OK)
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    using (FormType formType = new FormType(packName))
                    {
                        if(formType.ShowDialog() == DialogResult.OK)
                            glUnpacker.unPack(openFileDialog.FileName, formType.Type);
                    }
                }
            }
        }

        private void buttonViewLinks_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "Android package (*.apk)|*.apk";
            openFileDialog.Title = "Select game apk";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The links window is shown modeless, so several can be open at once; GetLinks
                // returns "Unknown" when the apk has no data.txt entry.
                FormLinks formLinks = new FormLinks();
                formLinks.SetText(GLZip.GetLinks(openFileDialog.FileName));
                formLinks.Show();
            }
        }

        private void buttonUnpackArchive_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "All files (*.*)|*.*";
            openFileDialog.Title = "Select archive files";
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Multiselect is on, so all chosen files go to one GLArchive, which handles them
                // in order on a single thread.
                GLArchive glArchive = new GLArchive(this);
                glArchive.unPack(openFileDialog.FileNames);
            }
        }

        private void buttonCheckLevel_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "All files (*.*)|*.*";
            openFileDialog.Title = "Select level files";
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                GLLevel glLevel = new GLLevel(this);
                glLevel.unPack(openFileDialog.FileNames);
            }
        }

        private void buttonPackZip_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                GLZip glZip = new GLZip(this);
                glZip.pack(folderBrowserDialog.SelectedPath);
            }
        }
    }
}
