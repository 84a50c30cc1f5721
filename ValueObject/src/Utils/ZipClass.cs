/*
 * Wraps SharpZipLib to pack a folder tree into a zip file and to extract one, with an optional
 * password where an empty string means none.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Utils
{
    public static class ZipClass
    {
        /// <summary>
        /// Packs folder into zipFile; the entries keep the folder's own name as their root.
        /// </summary>
        public static void Zip(string folder, string zipFile, string password)
        {
            DirectoryInfo dir = new DirectoryInfo(folder);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
            {
                // The password is set before any entry is added, so every entry is encrypted; an
                // empty string leaves them all unencrypted.
                if (password != "") zip.Password = password;
                // AllDirectories takes files from every subfolder; empty folders get no entry.
                foreach (FileInfo file in dir.GetFiles("*", SearchOption.AllDirectories))
                {
                    // For folder C:\Out\Doc1, the file C:\Out\Doc1\img\a.png becomes the entry
                    // "Doc1/img/a.png".
                    string name = dir.Name + file.FullName.Substring(dir.FullName.Length).Replace('\\', '/');
                    zip.PutNextEntry(new ZipEntry(ZipEntry.CleanName(name)) { DateTime = file.LastWriteTime });
                    using (FileStream input = file.OpenRead()) input.CopyTo(zip);
                }
            }
        }

        public static void UnZip(string zipFile, string outFolder, string password)
        {
            // An empty password becomes null, which matches Zip, where an empty string sets no
            // password.
            new FastZip { Password = password == "" ? null : password }.ExtractZip(zipFile, outFolder, null);
        }
    }
}
