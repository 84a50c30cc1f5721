using System;
using Utils;
using ValueObject;
using System.IO;
using System.Xml;

namespace Controls
{
    public class SoftInstall
    {
        public void checkMachineCode(string version)
        {
            try
            {
                string action;
                XmlDocument doc = new XmlDocument();
                if (File.Exists(Config.configdll))
                {
                    doc.Load(Config.configdll);
                    XmlNode node1 = doc.SelectSingleNode("/config/Version");
                    if (node1 == null)
                    {
                        doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><config><MachineCode></MachineCode>" +
                            "<Data>"+DateTime.Now.Ticks+"</Data><Version>"+version+"</Version></config>");
                    }
                }
                else
                {
                    doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><config><MachineCode></MachineCode>" +
                        "<Data>"+DateTime.Now.Ticks+"</Data><Version>"+version+"</Version></config>");
                }
                XmlNode node = doc.SelectSingleNode("/config/MachineCode");
                XmlNode node2 = doc.SelectSingleNode("/config/Data");
                XmlNode nodeVersion = doc.SelectSingleNode("/config/Version");
                if (node.InnerText.Length == 0)
                {
                    node.InnerText = MCodeManager.GetCode();
                    action = "alnomex client install " + version;
                    if (postInstall(node.InnerText, action))
                    {
                        doc.Save(Config.configdll);
                    }
                }
                else
                {
                    if (nodeVersion.InnerText != version)
                    {
                        action = "alnomex client update from " + nodeVersion.InnerText + " to " + version;
                        nodeVersion.InnerText = version;
                        if (postInstall(node.InnerText, action))
                        {
                            doc.Save(Config.configdll);
                        }

                    }
                    DateTime d = new DateTime(Convert.ToInt64(node2.InnerText));
                    DateTime d2 = new DateTime(DateTime.Now.Ticks);
                    TimeSpan value = new TimeSpan(d.Ticks);
                    TimeSpan span2 = new TimeSpan(d2.Ticks);
                    TimeSpan span3 = value.Subtract(span2).Duration();
                    if (span3.Days > 7)
                    {
                        string machineCode = MCodeManager.GetCode();
                        if (node.InnerText != machineCode)
                        {
                            node.InnerText = machineCode;
                            action = "alnomex client install " + version;
                            if (postInstall(node.InnerText, action))
                            {
                                doc.Save(Config.configdll);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppConfig.errorLog.WriteLineLog("checkMachineCode", exception.Message);
                File.Delete(Config.configdll);
            }
        }

        private Boolean postInstall(String mcode, String version)
        {
            try
            {
                HttpService http = new HttpService();
                string txtResponse = http.PostData("pc=" + mcode + "&os=" + Environment.OSVersion.VersionString + "&sv=" + version, WebServiceProxy.installUrl, "", "");
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(txtResponse);

                XmlNode errcode = xml.SelectSingleNode("/root/errcode");
                if (errcode == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppConfig.errorLog.WriteLineLog("postInstall", ex.Message);
                return false;
            }
        }

        public Boolean checkFlashVersion(String version)
        {
            try
            {
                String[] bVersion = version.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                int p1 = Convert.ToInt32(bVersion[0].Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries)[1]);
                int p2 = Convert.ToInt32(bVersion[1]);

                if (p1 == 10 && p2 >= 2)
                {
                    return true;
                }
                else if (p1 > 10)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                AppConfig.errorLog.WriteLineLog("checkFlashVersion", exception.Message);
                return false;
            }
        }
    }
}
