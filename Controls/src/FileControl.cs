/*
 * Manages files under Config.WorkRoot for the document and recording features: the Temp and Media
 * folders, output folder names under Documents\OutPut, and the docs.xml list of converted
 * documents. It also builds the XML request strings sent to Flash's ExternalInterface. Every
 * member is static and keeps no state besides the files. WriteInDocXml holds a lock around its
 * load, append and save.
 */
using System.IO;
using System.Text;
using System.Xml;
using Utils;
using ValueObject;

namespace Controls
{
    public static class FileControl
    {
        /// <summary>
        /// The list of converted documents that DocsManage shows.
        /// </summary>
        public static string DocXml { get { return Config.WorkRoot + "Documents\\docs.xml"; } }

        /// <summary>
        /// The folder the vs2 media server records into.
        /// </summary>
        public static string GetRecordingDir()
        {
            string dir = Config.WorkRoot + "Media";
            // CreateDirectory does nothing when the folder already exists, so each call both
            // ensures the folder and returns it, and ClearMedia never lists a missing folder.
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The ExternalInterface request that calls method in Flash with string arguments.
        /// </summary>
        public static string BuildXml(string method, string[] args)
        {
            StringBuilder xml = new StringBuilder("<invoke name=\"" + Function.XmlEscape(method) + "\" returntype=\"xml\"><arguments>");
            foreach (string arg in args)
            {
                xml.Append("<string>").Append(Function.XmlEscape(arg)).Append("</string>");
            }
            return xml.Append("</arguments></invoke>").ToString();
        }

        public static void ClearTemp()
        {
            if (Directory.Exists(Config.WorkRoot + "Temp"))
            {
                // The recursive delete removes Temp with all its contents, and the folder is not
                // recreated here.
                Directory.Delete(Config.WorkRoot + "Temp", true);
            }
        }

        public static void ClearMedia()
        {
            // Only files directly in Media are deleted; subfolders and their contents stay.
            foreach (string file in Directory.GetFiles(GetRecordingDir()))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The file's name without its extension, numbered when an output folder of that name
        /// already exists.
        /// </summary>
        public static string GetNewFileName(FileInfo info)
        {
            string name = Path.GetFileNameWithoutExtension(info.Name);
            string newName = name;
            // For report.docx, when OutPut\report and OutPut\report(1) exist, the loop returns
            // report(2); only existing folders are checked, and nothing is created.
            for (int i = 1; Directory.Exists(Config.WorkRoot + "Documents\\OutPut\\" + newName); i++)
            {
                newName = name + "(" + i + ")";
            }
            return newName;
        }

        public static void WriteInDocXml(SourceFile file)
        {
            // Locking on the type object serialises writers in this process, so no entry is lost
            // between loading and saving the file.
            lock (typeof(FileControl))
            {
                XmlDocument doc = new XmlDocument();
                if (File.Exists(DocXml)) doc.Load(DocXml);
                else doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Docs/>");
                XmlElement node = doc.CreateElement("Doc");
                node.SetAttribute("Name", file.Name);
                node.SetAttribute("FileType", file.FileType);
                node.SetAttribute("FileIco", file.FileIco);
                node.SetAttribute("SavePath", file.SavePath);
                doc.DocumentElement.AppendChild(node);
                // Documents must exist before Save, which does not create folders.
                Directory.CreateDirectory(Config.WorkRoot + "Documents");
                doc.Save(DocXml);
            }
        }
    }
}
