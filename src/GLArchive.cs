/*
 * Extracts the members of a custom archive format on a background thread, one input file at a
 * time, into a folder beside each input. Each file starts with four 32-bit header values read
 * through Extras.ReverseBytes, followed by a table of four-value entries. Each entry points to its
 * data and to a zero-terminated name in a name table. The first exception from any file stops the
 * whole batch and shows "Error".
 */
using System;
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;
using System.Threading;

namespace GLZip
{
    class GLArchive
    {
        private string[] fileNames;
        private FormMain parent;
        private Thread unpackThread;

        public GLArchive(FormMain formMain)
        {
            parent = formMain;
        }

        public void unPack(string[] nameFile)
        {
            fileNames = nameFile;
            unpackThread = new Thread(new ThreadStart(run));
            unpackThread.Start();
        }

        /// <summary>
        /// Rejects any target that does not resolve strictly below baseDir. Trailing separators are
        /// trimmed and one is added back before the prefix test, so "C:\out2\a" does not pass for
        /// base "C:\out", and ".." segments in a name are resolved before the check.
        /// </summary>
        private static void checkInside(string baseDir, string path)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Path outside of output folder: " + path);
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
                        uint[] header = new uint[4];
                        for (int i = 0; i < 4; i++)
                            header[i] = Extras.ReverseBytes(br.ReadUInt32());
                        parent.SetProgressBar((int)header[3], 1);
                        // The output folder is the input's folder plus header[0] and the input's
                        // base name; for "C:\d\x.bin" with header[0] = 7 it is "C:\d\7_x".
                        string outputDir = Path.GetDirectoryName(fileName) + "\\" + header[0] + "_" + Path.GetFileNameWithoutExtension(fileName);
                        Directory.CreateDirectory(outputDir);
                        outputDir += "\\";
                        uint[] fileInfo = new uint[4];
                        long position = fs.Position;
                        // header[3] is the entry count. Each entry is 16 bytes: data offset, data
                        // length, a name offset relative to header[2], and a fourth value.
                        for (int i = 0; i < header[3]; i++)
                        {
                            for (int j = 0; j < 4; j++)
                                fileInfo[j] = Extras.ReverseBytes(br.ReadUInt32());
                            // The position just after this entry is saved because reading the name
                            // and the data moves the stream; it is restored below so the next
                            // entry is read from the table.
                            position = fs.Position;
                            fs.Position = header[2] + fileInfo[2];
                            byte data = 0;
                            string name = string.Empty;
                            // Each byte becomes one char, so names are taken byte for byte up to
                            // the zero terminator.
                            while ((data = br.ReadByte()) != 0)
                                name += (char)data;
                            fs.Position = fileInfo[0];
                            string outPath = outputDir + name;
                            // Entry names come from the file, so the resolved path is checked to
                            // stay inside the output folder before anything is written.
                            checkInside(outputDir, outPath);
                            using (FileStream fsOut = new FileStream(outPath, FileMode.Create))
                            using (BinaryWriter bw = new BinaryWriter(fsOut))
                            {
                                for (int k = 0; k < fileInfo[1]; k++)
                                    bw.Write(br.ReadByte());
                            }
                            fs.Position = position;
                            parent.UpdateProgressBar(1);
                        }
                    }
                    parent.SetProgressBar(0, 1);
                }
                MessageBox.Show("Sucessful", "Result");
            }catch
            {
                MessageBox.Show("Error", "Result");
            }
        }
    }
}
