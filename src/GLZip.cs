/*
 * Unpacks Gameloft data packs in which a list of file records describes a run of zip archives
 * stored back to back. The list comes either from an info block at the start of the pack or from
 * .info entries in the game apk whose names contain the chosen type. CheckInfo must be called
 * before unPack, because it stores the pack path that run, writeInfo and unpackSdFiles read. run
 * works on its own thread, disables the form's Unpack button while busy, and reports progress
 * twice for each listed archive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;

namespace GLZip
{
    class GLZip
    {
        /// <summary>
        /// One record from the info data: Dir is the folder below the output root, NameUnPack
        /// decides between the libs and sdfiles roots, and Length is how many pack bytes belong to
        /// this file's zip.
        /// </summary>
        struct GLFile
        {
            public string NamePack;
            public string NameUnPack;
            public uint Length;
            public string Dir;
        }
        struct GLDir
        {
            string Name;
            int NbrFiles;
            GLFile[] Files;
        };
        private string fileName;
        private string fileNameApk;
        private FormMain parent;
        private Thread unpackThread;
        private string unpackDir;
        private string packDir;
        private Thread packThread;
        private string type;

        public GLZip(FormMain formMain)
        {
            parent = formMain;
        }

        /// <summary>
        /// Returns false only when the first four bytes match the zip local-header signature, which
        /// means the pack has no embedded info; any other value is taken as the length of an
        /// embedded info block.
        /// </summary>
        public bool CheckInfo(string nameFile)
        {
            fileName = nameFile;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                uint magic = Extras.ReverseBytes(br.ReadUInt32());
                if (magic == 0x504B0304) //PK\x03\x04
                    return false;
            }
            return true;
        }

        public void unPack(string nameFileApk, string pType)
        {
            fileNameApk = nameFileApk;
            type = pType;
            unpackThread = new Thread(new ThreadStart(run));
            unpackThread.Start();
        }

        public void pack(string directoryName)
        {
            packDir = directoryName;
            packThread = new Thread(new ThreadStart(runPack));
            packThread.Start();
        }

        private void runPack()
        {
        }

        private void run()
        {
            parent.ToggleButton();
            try
            {
                // The output root is a folder named after the pack, placed beside it, so
                // "C:\g\main.zip" unpacks into "C:\g\main".
                unpackDir = Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName);
                Directory.CreateDirectory(unpackDir);
                List<GLFile> fileList = new List<GLFile>();
                getInfo(fileList);
                // Maximum is two steps per file, matching the two UpdateProgressBar calls in
                // unpackSdFiles; 3 files give a Maximum of 6.
                parent.SetProgressBar(fileList.Count*2, 0);
                unpackSdFiles(fileList);
                MessageBox.Show("Sucessful", "Result");
            }
            catch
            {
                MessageBox.Show("Error", "Result");
            }
            // This runs after both success and error, so the button is enabled again either way.
            parent.ToggleButton();
        }

        private void unpackSdFiles(List<GLFile> zipList)
        {
            string outputDir = unpackDir + "\\sdfiles";
            Directory.CreateDirectory(outputDir);
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                // An embedded info block is skipped: after its 4-byte length is read, moving ahead
                // by that length lands on the first zip. With an apk, the zips start at byte 0.
                if (fileNameApk == null)
                {
                    uint offset = Extras.ReverseBytes(br.ReadUInt32());
                    fs.Position += offset;
                }
                foreach (GLFile file in zipList)
                {
                    using (MemoryStream ms = new MemoryStream())
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        // Each listed file's bytes are copied into memory in list order, so the
                        // records must follow the order of the zips in the pack.
                        for (uint i = 0; i < file.Length; i++)
                            bw.Write(br.ReadByte());
                        ms.Position = 0;
                        parent.UpdateProgressBar(0);
                        String outputDirTemp = outputDir;
                        // Native libraries ending in .so go under a libs folder instead of
                        // sdfiles, still below the same Dir.
                        if (file.NameUnPack.EndsWith(".so"))
                        {
                            outputDirTemp = unpackDir + "\\libs";
                            if (!Directory.Exists(outputDirTemp))
                                Directory.CreateDirectory(outputDirTemp);
                        }
                        string targetDir = outputDirTemp + file.Dir;
                        // Dir comes from the info data, so it is checked against its root, and
                        // each zip entry path is checked against the target, before extraction.
                        checkInside(outputDirTemp, targetDir);
                        if (!Directory.Exists(targetDir))
                            Directory.CreateDirectory(targetDir);
                        using (ZipFile zip = ZipFile.Read(ms))
                        {
                            foreach (ZipEntry entry in zip)
                            {
                                checkInside(targetDir, Path.Combine(targetDir, entry.FileName));
                                entry.Extract(targetDir,ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                        parent.UpdateProgressBar(0);
                        ms.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the GLArchive check, a path equal to the base passes here; an empty Dir needs
        /// this, because targetDir then equals the root.
        /// </summary>
        private static void checkInside(string baseDir, string path)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!string.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase)
                && !fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Path outside of output folder: " + path);
        }

        private int getInfo(List<GLFile> zipList)
        {
            if (fileNameApk == null)
            {
                writeInfo();
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                using (BinaryReader br = new BinaryReader(fs))
                {
                    uint totalLength = Extras.ReverseBytes(br.ReadUInt32());
                    parseInfo(fs, totalLength, zipList);
                }
            }
            else
            {
                // Every apk entry ending in .info whose name contains the type is parsed, and all
                // their records are added to the same list.
                using (ZipFile zip = ZipFile.Read(fileNameApk))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        if (entry.FileName.ToLower().EndsWith(".info") && entry.FileName.ToLower().Contains(type))
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                entry.Extract(ms);
                                ms.Position = 0;
                                parseInfo(ms, ms.Length - 4, zipList);
                            }
                        }
                    }
                }
            }
            return zipList.Count;
        }

        /// <summary>
        /// Each group is a 16-bit name length and a UTF-8 folder name, then a 32-bit file count,
        /// then that many records: 16 skipped bytes, a length-prefixed unpacked name, a 32-bit data
        /// length and a length-prefixed packed name. Disposing the reader also closes streamInfo.
        /// </summary>
        private static void parseInfo(Stream streamInfo, long length, List<GLFile> zipList)
        {
            using (BinaryReader br = new BinaryReader(streamInfo))
            {
                // The loop stops at a record boundary only; a record that crosses length is still
                // read whole.
                while (streamInfo.Position < length)
                {
                    // file is reused on every pass; Add stores a copy of the struct, so items
                    // already in the list are not changed.
                    GLFile file;
                    ushort nameLength = Extras.ReverseBytes(br.ReadUInt16());
                    String nameDir = Encoding.UTF8.GetString(br.ReadBytes(nameLength));
                    uint countFiles = Extras.ReverseBytes(br.ReadUInt32());
                    for (uint i = 0; i < countFiles; i++)
                    {
                        file.Dir = nameDir;
                        br.BaseStream.Position += 16;
                        nameLength = Extras.ReverseBytes(br.ReadUInt16());
                        file.NameUnPack = Encoding.UTF8.GetString(br.ReadBytes(nameLength));
                        file.Length = Extras.ReverseBytes(br.ReadUInt32());
                        nameLength = Extras.ReverseBytes(br.ReadUInt16());
                        file.NamePack = Encoding.UTF8.GetString(br.ReadBytes(nameLength));
                        zipList.Add(file);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the embedded info block, the bytes after its 4-byte length, to pack.info; .amz
        /// packs write it into the output root, other packs into a files subfolder.
        /// </summary>
        private void writeInfo()
        {
            string outputDir = unpackDir + "\\files";
            if (fileName.EndsWith(".amz"))
                outputDir = unpackDir;
            else
                Directory.CreateDirectory(outputDir);
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                uint totalLength = Extras.ReverseBytes(br.ReadUInt32());
                using (FileStream outFs = new FileStream(outputDir + "\\pack.info", FileMode.Create, FileAccess.Write))
                using (BinaryWriter bw = new BinaryWriter(outFs))
                {
                    for (int i = 0; i < totalLength; i++)
                        bw.Write(br.ReadByte());
                }
            }
        }

        /// <summary>
        /// Returns the text of the apk entry whose lower-cased name ends with data.txt, or
        /// "Unknown" if there is none; when several entries match, the last one read wins.
        /// </summary>
        public static string GetLinks(string nameFile)
        {
            string links = "Unknown";
            using (ZipFile zip = ZipFile.Read(nameFile))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.FileName.ToLower().EndsWith("data.txt"))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            entry.Extract(ms);
                            ms.Position = 0;
                            using (StreamReader sr = new StreamReader(ms))
                            {
                                links = sr.ReadToEnd();
                            }
                        }
                    }
                }
            }
            return links;
        }
    }
}
