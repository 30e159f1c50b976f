/*
 * Checks, on a background thread, that each selected file begins with the expected 32-bit magic
 * value read through Extras.ReverseBytes, then reads two more 32-bit counts from its header.
 */
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;
using System.Threading;

namespace GLZip
{
    class GLLevel
    {
        private string[] fileNames;
        private FormMain parent;
        private Thread unpackThread;

        public GLLevel(FormMain formMain)
        {
            parent = formMain;
        }

        public void unPack(string[] nameFile)
        {
            fileNames = nameFile;
            unpackThread = new Thread(new ThreadStart(run));
            unpackThread.Start();
        }

        private void run()
        {
            try
            {
                foreach (string fileName in fileNames)
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Open))
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        uint magic = Extras.ReverseBytes(br.ReadUInt32());
                        // A mismatch shows a message and returns from run, so later files are not
                        // checked and the "Sucessful" message does not appear; the using blocks
                        // still close the file.
                        if (magic != 0x4E560003)
                        {
                            MessageBox.Show("Not a level raw file", "Result");
                            return;
                        }
                        uint numFiles = Extras.ReverseBytes(br.ReadUInt32());
                        uint totalFiles = Extras.ReverseBytes(br.ReadUInt32());
                    }
                    parent.SetProgressBar(0, 2);
                }
                MessageBox.Show("Sucessful", "Result");
            }
            catch
            {
                MessageBox.Show("Error", "Result");
            }
        }
    }
}
