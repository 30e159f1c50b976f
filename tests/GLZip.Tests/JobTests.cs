using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;
using static GLZip.Tests.Helpers;

namespace GLZip.Tests
{
    public class JobTests
    {
        [Fact]
        public void MainWindowOpensWithItsButtons()
        {
            using (FormMain form = new FormMain())
            {
                form.Show();
                Assert.Equal("GLZip v1.0.7", form.Text);
                Assert.NotNull(form.Icon);
                Assert.Equal(new[] { "Check level", "Unpack", "Unpack archive", "View links in apk" },
                    form.Controls.OfType<Button>().Where(b => b.Visible).Select(b => b.Text).OrderBy(t => t));
                Assert.Single(form.Controls.OfType<ProgressBar>());
            }
        }

        [Theory]
        [InlineData("pack.zip", "files")]
        [InlineData("pack.amz", "")]
        public void UnpackPackWithItsIndexInside(string packName, string infoDir)
        {
            string dir = TempDir();
            byte[] data = Zip("readme.txt", "data");
            byte[] lib = Zip("libgame.so", "lib");
            byte[] index = Join(Record("\\data", "data.zip", data), Record("\\arm", "libgame.so", lib));
            string pack = Path.Combine(dir, packName);
            // Pack layout: the index length as a big-endian word, the index, then each zip in the
            // order its record lists it.
            File.WriteAllBytes(pack, Join(BigEndian((uint)index.Length), index, data, lib));
            using (FormMain form = new FormMain())
            {
                // Only its handle, not shown: under Mono the Result box disables every shown
                // form, and a ToggleButton call handled while it is up reads the button as
                // disabled, so the job's first call would be lost when it came late.
                GC.KeepAlive(form.Handle);
                Control unpack = form.Controls["buttonUnpackZip"];
                ProgressBar progress = (ProgressBar)form.Controls["progressBarZip"];
                GLZip glZip = new GLZip(form);
                Assert.True(glZip.CheckInfo(pack));
                glZip.unPack(null, string.Empty);
                // Matches the result text exactly as the code spells it.
                Assert.Equal("Sucessful", Result(glZip));
                // The button is still disabled when the result is set; Pump waits for the call
                // that re-enables it.
                Assert.False(unpack.Enabled);
                Assert.Equal(4, progress.Value);
                Pump(() => unpack.Enabled);
            }
            // The index is written back as pack.info: under files for a .zip pack, straight in the
            // pack folder for .amz.
            Assert.Equal(index, File.ReadAllBytes(Path.Combine(dir, "pack", infoDir, "pack.info")));
            // Zips unpack under sdfiles and the .so goes under libs, each in the folder its record
            // names, without the leading backslash.
            Assert.Equal("data", File.ReadAllText(Path.Combine(dir, "pack", "sdfiles", "data", "readme.txt")));
            Assert.Equal("lib", File.ReadAllText(Path.Combine(dir, "pack", "libs", "arm", "libgame.so")));
        }

        /// <summary>
        /// Either escape route, the record's folder or a name inside the zip, must fail the whole
        /// job.
        /// </summary>
        [Theory]
        [InlineData("\\..\\..\\out", "readme.txt", "out")]
        [InlineData("\\data", "../../../evil.txt", "evil.txt")]
        public void UnpackWritesNothingOutsideItsFolder(string dirName, string entryName, string escaped)
        {
            string dir = TempDir();
            byte[] data = Zip(entryName, "data");
            byte[] index = Record(dirName, "data.zip", data);
            string pack = Path.Combine(dir, "pack.zip");
            File.WriteAllBytes(pack, Join(BigEndian((uint)index.Length), index, data));
            using (FormMain form = new FormMain())
            {
                GC.KeepAlive(form.Handle);
                GLZip glZip = new GLZip(form);
                glZip.CheckInfo(pack);
                glZip.unPack(null, string.Empty);
                Assert.Equal("Error", Result(glZip));
                Pump(() => form.Controls["buttonUnpackZip"].Enabled);
            }
            // From pack/sdfiles and pack/sdfiles/data, two and three levels up both land on dir
            // itself, so that is where an escape would show.
            Assert.False(File.Exists(Path.Combine(dir, escaped)) || Directory.Exists(Path.Combine(dir, escaped)));
        }

        [Fact]
        public void UnpackPackWithItsIndexInTheApk()
        {
            string dir = TempDir();
            byte[] data = Zip("readme.txt", "data");
            string pack = Path.Combine(dir, "data_atc.zip");
            File.WriteAllBytes(pack, data);
            string apk = Path.Combine(dir, "game.apk");
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry("assets/data_atc.info", Join(Record("\\data", "data.zip", data), new byte[4]));
                // A decoy: if this type's index were read, its entry would not match the pack and
                // the job would fail.
                zip.AddEntry("assets/data_pvrt.info", Join(Record("\\data", "other.zip", new byte[9]), new byte[4]));
                zip.Save(apk);
            }
            using (FormMain form = new FormMain())
            {
                GC.KeepAlive(form.Handle);
                GLZip glZip = new GLZip(form);
                // A bare zip has no index at its start, so the index must come from the apk.
                Assert.False(glZip.CheckInfo(pack));
                using (FormType formType = new FormType(pack))
                    glZip.unPack(apk, formType.Type);
                Assert.Equal("Sucessful", Result(glZip));
                Pump(() => form.Controls["buttonUnpackZip"].Enabled);
            }
            // The output folder is named after the pack without its extension.
            Assert.Equal("data", File.ReadAllText(Path.Combine(dir, "data_atc", "sdfiles", "data", "readme.txt")));
        }

        /// <summary>
        /// With several types in the name pvrt is picked, and with none pvrt is the default.
        /// </summary>
        [Theory]
        [InlineData("data_pvrt_atc_dxt.zip", "pvrt")]
        [InlineData("data_dxt.zip", "dxt")]
        [InlineData("data.zip", "pvrt")]
        public void TypeIsPreselectedFromThePackName(string packName, string type)
        {
            using (FormType formType = new FormType(packName))
                Assert.Equal(type, formType.Type);
        }

        /// <summary>
        /// Only assets/data.txt is read; without it the text is "Unknown".
        /// </summary>
        [Theory]
        [InlineData("assets/data.txt", "http://links")]
        [InlineData("assets/other.txt", "Unknown")]
        public void ViewLinksShowsTheApksDataTxt(string entryName, string shown)
        {
            string apk = Path.Combine(TempDir(), "game.apk");
            File.WriteAllBytes(apk, Zip(entryName, "http://links"));
            using (FormLinks formLinks = new FormLinks())
            {
                formLinks.SetText(GLZip.GetLinks(apk));
                formLinks.Show();
                TextBox text = formLinks.Controls.OfType<TextBox>().Single();
                Assert.Equal(shown, text.Text);
                Assert.True(text.ReadOnly && text.Multiline);
            }
        }

        /// <summary>
        /// A flat archive: header (prefix, 0, name table offset, count), one entry (data offset,
        /// length, name offset, 0) a file, the names, then the data.
        /// </summary>
        private static byte[] Archive(uint prefix, params string[] names)
        {
            // 16 header bytes plus 16 per entry: for two names the name table starts at 48.
            uint tableOffset = 16 + 16 * (uint)names.Length;
            byte[] table = Join(names.Select(n => Join(System.Text.Encoding.ASCII.GetBytes(n), new byte[1])).ToArray());
            byte[] archive = Join(BigEndian(prefix), BigEndian(0), BigEndian(tableOffset), BigEndian((uint)names.Length));
            // Each file's contents are its own name, so data sizes equal name lengths; with
            // "one.txt" and "two.txt" the table is 16 bytes and data starts at 64.
            uint nameOffset = 0, dataOffset = tableOffset + (uint)table.Length;
            foreach (string name in names)
            {
                archive = Join(archive, BigEndian(dataOffset), BigEndian((uint)name.Length), BigEndian(nameOffset), BigEndian(0));
                nameOffset += (uint)name.Length + 1;
                dataOffset += (uint)name.Length;
            }
            return Join(archive, table, Join(names.Select(n => System.Text.Encoding.ASCII.GetBytes(n)).ToArray()));
        }

        [Fact]
        public void UnpackArchivesIntoFoldersBesideThem()
        {
            string dir = TempDir();
            File.WriteAllBytes(Path.Combine(dir, "first.bin"), Archive(7, "one.txt", "two.txt"));
            File.WriteAllBytes(Path.Combine(dir, "second.dat"), Archive(3, "three.txt"));
            using (FormMain form = new FormMain())
            {
                form.Show();
                GLArchive archive = new GLArchive(form);
                archive.unPack(new[] { Path.Combine(dir, "first.bin"), Path.Combine(dir, "second.dat") });
                Assert.Equal("Sucessful", Result(archive));
            }
            // Each archive unpacks into "<prefix>_<name without extension>" beside it.
            Assert.Equal("one.txt", File.ReadAllText(Path.Combine(dir, "7_first", "one.txt")));
            Assert.Equal("two.txt", File.ReadAllText(Path.Combine(dir, "7_first", "two.txt")));
            Assert.Equal("three.txt", File.ReadAllText(Path.Combine(dir, "3_second", "three.txt")));
        }

        [Fact]
        public void UnpackArchiveWritesNothingOutsideItsFolder()
        {
            string dir = TempDir();
            // A name climbing one level out of 7_first would land in dir.
            File.WriteAllBytes(Path.Combine(dir, "first.bin"), Archive(7, "..\\evil.txt"));
            using (FormMain form = new FormMain())
            {
                form.Show();
                GLArchive archive = new GLArchive(form);
                archive.unPack(new[] { Path.Combine(dir, "first.bin") });
                Assert.Equal("Error", Result(archive));
            }
            Assert.False(File.Exists(Path.Combine(dir, "evil.txt")));
        }

        [Theory]
        [InlineData(0x4E560003, "Sucessful")]
        [InlineData(0x4E560004, "Not a level raw file")]
        public void CheckLevelKnowsALevelFile(uint magic, string message)
        {
            string level = Path.Combine(TempDir(), "level.raw");
            File.WriteAllBytes(level, Join(BigEndian(magic), BigEndian(1), BigEndian(1)));
            using (FormMain form = new FormMain())
            {
                form.Show();
                GLLevel glLevel = new GLLevel(form);
                glLevel.unPack(new[] { level });
                Assert.Equal(message, Result(glLevel));
            }
        }
    }
}
