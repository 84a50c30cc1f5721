/*
 * Keeps the application's settings as public string fields and moves them between memory and the
 * XML file at Utils.Config.configXml. load reads each setting from the first element of that name
 * anywhere in the file, and uses a fixed default when the element is absent. save rebuilds the
 * whole file from the current fields. Both copy imkSavePath into Utils.Config.castSavePath, so
 * that shared value follows whichever of the two ran last. A missing or unparsable file becomes an
 * empty config root, so every loaded field takes its default.
 */
using System;
using System.Xml;

namespace ValueObject
{
    public class ConfigXmlVo
    {
        /// <summary>
        /// Every setting is held as text, numeric ones included, and load and save pass the strings
        /// through unchanged, so a value such as "80" is never checked as a number here.
        /// </summary>
        public string videoWH = "";
        public string videoQuality = "";
        public string screenFps = "";
        public string VideoName = "";
        public string MicName = "";
        public string serv_ip = "";
        public string serv_name = "";
        public string app_name = "";
        public string appName = "";
        public string appUrl = "";
        public string imkSavePath = "";
        public string cwName = "";
        public string cwDes = "";
        public string cwRecordMode = "";
        /// <summary>
        /// imageName and isImageChange are neither read by load nor written by save, so they last
        /// only as long as this object.
        /// </summary>
        public string imageName = "App\\head.jpg";
        public bool isImageChange = false;


        /// <summary>
        /// The outer catch logs any exception raised after the document is built and ends the
        /// method at that point, so every field after the failing step keeps the value it had
        /// before the call.
        /// </summary>
        public void load()
        {

            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            try
            {


                if (!System.IO.File.Exists(Utils.Config.configXml))
                {
                    // The empty root contains no setting elements, so each lookup below returns
                    // null and every field falls to its default.
                    document.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><config/>");
                    //根据当前xml 生成一个XmlDocument对象

                }
                else
                {
                    try
                    {
                        document.Load(Utils.Config.configXml);
                    }
                    catch (Exception e)
                    {
                        // A broken file gets the defaults, as a missing one does.
                        Utils.AppConfig.errorLog.WriteLineLog("ConfigXmlVo Load", e.Message);
                        document.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><config/>");
                    }


                }

                //表示选择一个节点第一之和节点表达式相同的节点
                System.Xml.XmlNode node = document.SelectSingleNode("//videoWH");
                // The // path matches the element at any depth, and SelectSingleNode returns the
                // first match in document order, so later duplicates are ignored. An element that
                // is present but empty yields "" rather than the default.
                if (node != null)
                {
                    videoWH = node.InnerText;
                    
                }
                else {
                    videoWH = "0";
                }


                //videoQuality
                System.Xml.XmlNode nodevideoQuality = document.SelectSingleNode("//videoQuality");
                if (nodevideoQuality != null)
                {
                    videoQuality = nodevideoQuality.InnerText;

                }
                else
                {
                    videoQuality = "80";
                }

                System.Xml.XmlNode nodescreenFps = document.SelectSingleNode("//screenFps");
                if (nodescreenFps != null)
                {
                    screenFps = nodescreenFps.InnerText;

                }
                else
                {
                    screenFps = "3";
                }

                System.Xml.XmlNode nodeVideoName = document.SelectSingleNode("//VideoName");
                if (nodeVideoName != null)
                {
                    VideoName = nodeVideoName.InnerText;

                }
                else
                {
                    VideoName = "";
                }


                System.Xml.XmlNode nodeMicName = document.SelectSingleNode("//MicName");
                if (nodeMicName != null)
                {
                    MicName = nodeMicName.InnerText;

                }
                else
                {
                    MicName = "";
                }

               
                System.Xml.XmlNode nodeServip = document.SelectSingleNode("//serv_ip");
                if (nodeServip != null)
                {
                    serv_ip = nodeServip.InnerText;

                }
                else {
                    // The default holds host and port in one string, so whatever reads serv_ip has
                    // to split it itself.
                    serv_ip = "127.0.0.1:10066";
                }

                System.Xml.XmlNode nodeServName = document.SelectSingleNode("//serv_name");
                if (nodeServName != null)
                {
                    serv_name = nodeServName.InnerText;

                }
                else
                {
                    serv_name = "checkapp";
                }
                System.Xml.XmlNode nodeApp_name = document.SelectSingleNode("//app_name");
                if (nodeApp_name != null)
                {
                    app_name = nodeApp_name.InnerText;

                }
                else
                {
                    app_name = "alnomex";
                }
                //appName
                  
                System.Xml.XmlNode nodeAppName = document.SelectSingleNode("//appName");
                if (nodeAppName != null)
                {
                    appName = nodeAppName.InnerText;

                }
                else
                {
                    appName = "alnomex";
                }

                // A saved path is used only when it is non-empty and the directory still exists;
                // in every other case it falls back to Documents\AlnoMex.
                System.Xml.XmlNode nodeSavePath = document.SelectSingleNode("//imkSavePath");
                if (nodeSavePath != null)
                {
                    if (nodeSavePath.InnerText.Length > 0)
                    {
                        if (System.IO.Directory.Exists(nodeSavePath.InnerText))
                        {
                            imkSavePath = nodeSavePath.InnerText;
                        }
                        else {
                            // The fallback is the Personal special folder plus \AlnoMex: with
                            // Personal at X:\Docs, the result is X:\Docs\AlnoMex. Only the saved
                            // path is checked for existence; this fallback directory is not
                            // created here.
                            imkSavePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AlnoMex";
                        }
                    }
                    else {
                        imkSavePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AlnoMex";
                    }
                }
                else {
                    imkSavePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AlnoMex";
                }
                // Publishing the path here makes the loaded or fallback directory visible through
                // Utils.Config even before save is called.
                Utils.Config.castSavePath = imkSavePath;

                //cwName
                
                cwName = "";
                // cwName and cwDes are set empty on every load, whatever the file holds.
                cwDes = "";

                System.Xml.XmlNode nodecwRecordMode = document.SelectSingleNode("//cwRecordMode");
                if (nodecwRecordMode != null)
                {
                    cwRecordMode = nodecwRecordMode.InnerText;

                }
                else
                {
                    cwRecordMode = "0";
                }

            }
            catch (Exception e)
            {
                Utils.AppConfig.errorLog.WriteLineLog("ConfigXmlVo Load", e.Message);
             

            }

        }

        /// <summary>
        /// Writes a newly built document instead of editing the existing file, so no element
        /// outside the fixed list below survives a save. The file is written only in the final
        /// step. An earlier exception, such as a field set to null reaching ToString, is therefore
        /// logged and leaves the old file untouched.
        /// </summary>
        public void save()
        {
            try
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();

                // The root is named config, which is the name load's empty fallback uses and the
                // /config lookup below needs.
                xDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><config/>");

                //查找需要追加子节点的父节点
                System.Xml.XmlNode xElemConfig = xDoc.SelectSingleNode("/config");


                System.Xml.XmlElement xElemWidth = xDoc.CreateElement("videoWH");
                xElemWidth.InnerText = videoWH.ToString();
                xElemConfig.AppendChild(xElemWidth);

                System.Xml.XmlElement xElemVideoQuality = xDoc.CreateElement("videoQuality");

                xElemVideoQuality.InnerText = videoQuality.ToString();

                xElemConfig.AppendChild(xElemVideoQuality);


                System.Xml.XmlElement xElemScreenFps = xDoc.CreateElement("screenFps");

                xElemScreenFps.InnerText = screenFps.ToString();

                xElemConfig.AppendChild(xElemScreenFps);

                //VideoName

                System.Xml.XmlElement xElemVideoName = xDoc.CreateElement("VideoName");

                xElemVideoName.InnerText = VideoName.ToString();

                xElemConfig.AppendChild(xElemVideoName);

                System.Xml.XmlElement xElemMicName = xDoc.CreateElement("MicName");

                xElemMicName.InnerText = MicName.ToString();

                xElemConfig.AppendChild(xElemMicName);

                System.Xml.XmlElement xElemservip = xDoc.CreateElement("serv_ip");

                xElemservip.InnerText = serv_ip.ToString();

                xElemConfig.AppendChild(xElemservip);
                //serv_name
                System.Xml.XmlElement servName = xDoc.CreateElement("serv_name");

                servName.InnerText = serv_name.ToString();

                xElemConfig.AppendChild(servName);


                System.Xml.XmlElement app_nameEl = xDoc.CreateElement("app_name");

                app_nameEl.InnerText = app_name.ToString();

                xElemConfig.AppendChild(app_nameEl);


                //appName
                System.Xml.XmlElement appNameEl = xDoc.CreateElement("appName");

                appNameEl.InnerText = this.appName.ToString();

                xElemConfig.AppendChild(appNameEl);

                //appUrl
                System.Xml.XmlElement xElemappUrl = xDoc.CreateElement("appUrl");

                xElemappUrl.InnerText = this.appUrl.ToString();

                xElemConfig.AppendChild(xElemappUrl);

                System.Xml.XmlElement xElemimkSavePath = xDoc.CreateElement("imkSavePath");

                xElemimkSavePath.InnerText = this.imkSavePath.ToString();

                xElemConfig.AppendChild(xElemimkSavePath);
                // The shared path is updated before the file is written, so it changes even if
                // xDoc.Save then fails.
                Utils.Config.castSavePath = imkSavePath;
                System.Xml.XmlElement cwNameEl = xDoc.CreateElement("cwName");

                cwNameEl.InnerText = this.cwName.ToString();

                xElemConfig.AppendChild(cwNameEl);

                System.Xml.XmlElement cwDesEl = xDoc.CreateElement("cwDes");

                cwDesEl.InnerText = this.cwDes.ToString();

                xElemConfig.AppendChild(cwDesEl);

                System.Xml.XmlElement cwRecordModeEl = xDoc.CreateElement("cwRecordMode");

                cwRecordModeEl.InnerText = this.cwRecordMode.ToString();

                xElemConfig.AppendChild(cwRecordModeEl);

                // Overwrites the existing file in full.
                xDoc.Save(Utils.Config.configXml);
            }
            catch (Exception e)
            {
                Utils.AppConfig.errorLog.WriteLineLog("ConfigXmlVo save", e.Message);
            }
            }
    }
}
