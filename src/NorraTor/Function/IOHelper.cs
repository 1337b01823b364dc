using System;
using System.IO;

namespace NorraTor.Function
{
    public static class IOHelper
    {
        /// <summary>
        /// Whether the file starts with the given bytes, written as BitConverter writes them
        /// (e.g. "50-4B-03-04" for a zip). A shorter file does not match.
        /// </summary>
        public static bool CheckSignature(string filePath, int signatureSize, string expectedSignature)
        {
            byte[] head = new byte[signatureSize];
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if (fs.Read(head, 0, signatureSize) < signatureSize)
                {
                    return false;
                }
            }
            return BitConverter.ToString(head) == expectedSignature;
        }
    }
}
