/*
 * Tests that JaldeTia's Encrypt output decrypts back with the same passphrase and that damaged
 * input decrypts to null. Also tests AGZip.Zip's single-file unzip and zip helpers against
 * archives built and read with Ionic.Zip, each test working in its own temporary folder.
 */
using System;
using System.IO;
using System.Text;
using NorraTor.Function;
using Xunit;

namespace Tests.NorraTorFunction
{
    public class JaldeTiaTests
    {
        private const string Passphrase = "ENCRYPTION_PASSPHRASE_PLACEHOLDER";

        [Fact]
        public void EncryptedTextDecryptsWithTheSamePassphrase()
        {
            string cipher = JaldeTia.Encrypt("user01 账户");

            // The cipher must be a run of digits followed by one or more groups, each a dot and
            // two characters from the listed ranges.
            Assert.Matches(@"^\d+(\.[a-fo-t0-4xg-n]{2})+$", cipher);
            Assert.Equal("user01 账户", new JaldeTia().Decrypt(cipher, Passphrase));
        }

        [Fact]
        public void MalformedCipherTextGivesNull()
        {
            string cipher = JaldeTia.Encrypt("abc");

            // Two damaged inputs: the leading number replaced by "1" with the rest kept, and an
            // extra 'a' after every dot so the groups no longer hold two characters. Both must
            // give null rather than throw.
            Assert.Null(new JaldeTia().Decrypt("1" + cipher.Substring(cipher.IndexOf('.')), Passphrase));
            Assert.Null(new JaldeTia().Decrypt(cipher.Replace(".", ".a"), Passphrase));
        }
    }

    public class ZipTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes with its contents.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "agzip-" + Guid.NewGuid().ToString("N"));

        public ZipTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void UnZipFileWritesTheEntryUnderTheGivenName()
        {
            string zip = Path.Combine(_dir, "report.zip");
            using (Ionic.Zip.ZipFile archive = new Ionic.Zip.ZipFile())
            {
                archive.AddEntry("server-name.csv", "日期,点击\n2020-01-01,3\n", Encoding.UTF8);
                archive.Save(zip);
            }

            // The archive's entry name differs from the requested name, and the "out" folder is
            // not made beforehand; the asserted file must appear under "report.txt" there.
            AGZip.Zip.UnZipFile(zip, Path.Combine(_dir, "out"), "report.txt");

            Assert.Equal("日期,点击\n2020-01-01,3\n", File.ReadAllText(Path.Combine(_dir, "out", "report.txt"), Encoding.UTF8));
        }

        [Fact]
        public void ZipFilePacksOneFileUnderItsOwnName()
        {
            string csv = Path.Combine(_dir, "rpt.csv");
            File.WriteAllText(csv, "a,b\n1,2\n");

            AGZip.Zip.ZipFile(csv, Path.Combine(_dir, "rpt.zip"));

            using (Ionic.Zip.ZipFile archive = Ionic.Zip.ZipFile.Read(Path.Combine(_dir, "rpt.zip")))
            using (MemoryStream content = new MemoryStream())
            {
                // Assert.Single fails on zero entries or on more than one; the entry must be named
                // by the file name alone, with no directory part.
                Ionic.Zip.ZipEntry entry = Assert.Single(archive.Entries);
                Assert.Equal("rpt.csv", entry.FileName);
                entry.Extract(content);
                Assert.Equal("a,b\n1,2\n", Encoding.UTF8.GetString(content.ToArray()));
            }
        }
    }
}
