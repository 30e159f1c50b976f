using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GLZip.Tests
{
    /// <summary>
    /// Builds the small files the jobs read, in a temp folder of each test's own, and waits for
    /// the "Result" box that ends each job.
    /// </summary>
    static class Helpers
    {
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "glzip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static byte[] BigEndian(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static byte[] Zip(string entryName, string text)
        {
            using (ZipFile zip = new ZipFile())
            using (MemoryStream ms = new MemoryStream())
            {
                zip.AddEntry(entryName, text);
                zip.Save(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// One index record holding one file: its dir, then 16 skipped bytes, its unpacked name,
        /// its blob's length and its packed name.
        /// </summary>
        public static byte[] Record(string dir, string name, byte[] blob)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                Text(bw, dir);
                bw.Write(BigEndian(1));
                bw.Write(new byte[16]);
                Text(bw, name);
                bw.Write(BigEndian((uint)blob.Length));
                Text(bw, name);
                bw.Flush();
                return ms.ToArray();
            }
        }

        private static void Text(BinaryWriter bw, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            bw.Write((byte)(bytes.Length >> 8));
            bw.Write((byte)bytes.Length);
            bw.Write(bytes);
        }

        public static byte[] Join(params byte[][] parts)
        {
            return parts.SelectMany(part => part).ToArray();
        }

        /// <summary>
        /// Pumps this thread's messages, so the job's calls into FormMain run, until the job's
        /// "Result" box is up; returns its message, closes it and waits for the job's thread to
        /// end, since the closing box still re-enables and activates the forms of the test.
        /// </summary>
        public static string Result(object job)
        {
            Form box = null;
            Pump(() => (box = Application.OpenForms.Cast<Form>().ToArray()
                .FirstOrDefault(f => f.Text == "Result" && f.Visible)) != null);
            // Calls made before the box opened are surely queued now.
            Application.DoEvents();
            string message = (string)box.GetType()
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Invoke(new MethodInvoker(box.Close));
            Thread worker = (Thread)job.GetType()
                .GetField("unpackThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(job);
            Assert.True(worker.Join(30000), "timed out");
            return message;
        }

        public static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
