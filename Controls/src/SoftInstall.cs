/*
 * Registers this client with an install service and keeps a local XML record in Config.configdll
 * holding a machine code, a creation tick count and a version. checkMachineCode posts an install
 * or update event through postInstall when the record is new, when the version has changed, or,
 * once the record is more than seven days old, when the machine code no longer matches. The record
 * is saved only after the service accepts the event. checkFlashVersion separately tests a Flash
 * version string against a minimum of 10.2.
 */
using System;
using Utils;
using ValueObject;
using System.IO;
using System.Xml;

namespace Controls
{
    public class SoftInstall
    {
        /// <summary>
        /// Any exception, including an unparsable Data value, is logged and deletes the record
        /// file, so the next call starts again as a fresh install.
        /// </summary>
        public void checkMachineCode(string version)
        {
            try
            {
                string action;
                XmlDocument doc = new XmlDocument();
                if (File.Exists(Config.configdll))
                {
                    doc.Load(Config.configdll);
                    XmlNode savedVersion = doc.SelectSingleNode("/config/Version");
                    // A saved file with no Version element is replaced in memory by a new record,
                    // which then takes the install path because its MachineCode is empty.
                    if (savedVersion == null)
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
                XmlNode nodeMachineCode = doc.SelectSingleNode("/config/MachineCode");
                XmlNode nodeData = doc.SelectSingleNode("/config/Data");
                XmlNode nodeVersion = doc.SelectSingleNode("/config/Version");
                // An empty machine code marks a record that was never registered. The code is
                // filled from MCodeManager, and the file is written only if the service accepted
                // the install, so a rejected post is retried on the next call.
                if (nodeMachineCode.InnerText.Length == 0)
                {
                    nodeMachineCode.InnerText = MCodeManager.GetCode();
                    action = "alnomex client install " + version;
                    if (postInstall(nodeMachineCode.InnerText, action))
                    {
                        doc.Save(Config.configdll);
                    }
                }
                else
                {
                    // When the version has changed, an update event is posted; if it is rejected,
                    // the new version is not saved and the update is reported again next time.
                    if (nodeVersion.InnerText != version)
                    {
                        action = "alnomex client update from " + nodeVersion.InnerText + " to " + version;
                        nodeVersion.InnerText = version;
                        if (postInstall(nodeMachineCode.InnerText, action))
                        {
                            doc.Save(Config.configdll);
                        }

                    }
                    // Data holds DateTime ticks from when the record was built and is never
                    // rewritten here, so once the gap exceeds seven days this comparison runs on
                    // every call. Duration makes the span positive in either direction; a gap of 8
                    // days gives Days 8 and runs the check, while 7 days 23 hours gives Days 7 and
                    // skips it.
                    DateTime date = new DateTime(Convert.ToInt64(nodeData.InnerText));
                    TimeSpan span = date.Subtract(DateTime.Now).Duration();
                    if (span.Days > 7)
                    {
                        string machineCode = MCodeManager.GetCode();
                        if (nodeMachineCode.InnerText != machineCode)
                        {
                            nodeMachineCode.InnerText = machineCode;
                            action = "alnomex client install " + version;
                            if (postInstall(nodeMachineCode.InnerText, action))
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

        /// <summary>
        /// Posts the machine code, the OS version string and the action to installUrl, and returns
        /// true only when the XML reply has no /root/errcode. Network and parse errors are logged
        /// and return false.
        /// </summary>
        private Boolean postInstall(String mcode, String action)
        {
            try
            {
                HttpService http = new HttpService();
                string txtResponse = http.PostData("pc=" + mcode + "&os=" + Environment.OSVersion.VersionString + "&sv=" + action, WebServiceProxy.installUrl, "", "");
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

        /// <summary>
        /// Expects a comma-separated version whose first part is a word and the major number
        /// separated by a space. For "WIN 10,2,152", parts[0] is "WIN 10", giving major 10 and
        /// minor 2, so it passes; "WIN 10,1,0" fails and "WIN 11,0,0" passes. Malformed input lands
        /// in the catch and returns false.
        /// </summary>
        public Boolean checkFlashVersion(String version)
        {
            try
            {
                String[] parts = version.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                int major = Convert.ToInt32(parts[0].Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries)[1]);
                int minor = Convert.ToInt32(parts[1]);

                if (major == 10 && minor >= 2)
                {
                    return true;
                }
                else if (major > 10)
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
