// Small replacement for the KnightsWarriorAutoupdater library, written from its callers: it
// reads the local AutoUpdater.xml (Enabled, ServerUrl, UpdateFileList) and one entry of the
// remote file list.
using System.Collections.Generic;
using System.Xml;

namespace KnightsWarriorAutoupdater
{
    public class LocalFile
    {
        public string Name;
        public string LastVer;
    }

    public class UpConfig
    {
        public bool Enabled;
        public string ServerUrl;
        public List<LocalFile> UpdateFileList = new List<LocalFile>();

        public static UpConfig LoadConfig(string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            var config = new UpConfig
            {
                Enabled = bool.Parse(doc.SelectSingleNode("/Config/Enabled").InnerText),
                ServerUrl = doc.SelectSingleNode("/Config/ServerUrl").InnerText
            };
            foreach (XmlElement node in doc.SelectNodes("/Config/UpdateFileList/LocalFile"))
            {
                config.UpdateFileList.Add(new LocalFile { Name = node.GetAttribute("path"), LastVer = node.GetAttribute("lastver") });
            }
            return config;
        }
    }

    public class RemoteFile
    {
        public string LastVer;

        public RemoteFile(XmlNode node)
        {
            LastVer = node.Attributes["lastver"].Value;
        }
    }
}
