using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace AGZip
{
    /// <summary>
    /// Packs one file into a zip archive and unpacks an archive's entry under a given name, on
    /// SharpZipLib.
    /// </summary>
    public class Zip
    {
        public static void ZipFile(string fileToZip, string zipedFile)
        {
            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipedFile)))
            {
                zipStream.SetLevel(6);
                zipStream.PutNextEntry(new ZipEntry(Path.GetFileName(fileToZip)));
                using (FileStream source = File.OpenRead(fileToZip))
                {
                    source.CopyTo(zipStream);
                }
                zipStream.CloseEntry();
            }
        }

        /// <summary>
        /// Writes the archive's file entry into directory as fileName; the archives unpacked here
        /// hold one file each.
        /// </summary>
        public static void UnZipFile(string zipFile, string directory, string fileName)
        {
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipFile)))
            {
                ZipEntry entry;
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    if (!entry.IsFile)
                        continue;
                    using (FileStream target = File.Create(Path.Combine(directory, fileName)))
                    {
                        zipStream.CopyTo(target);
                    }
                }
            }
        }
    }
}
