/*
 * Builds a packaged courseware file from a folder and a presentation XML, and reads or edits the
 * title inside such XML. CreateCast drives the build in order: it creates the attach, data, media
 * and ppt subfolders, then copies the referenced slide and video files in while rewriting their
 * paths in the XML. It then writes the XML to data\presentation.xml, adds the player files, and
 * zips the folder into a .imk file beside it. UnZipCourseware does the reverse, extracting into a
 * Temp folder under Config.WorkRoot.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Utils;
using Controls;
namespace AlnoMex
{
    public static class CastFile
    {

        /// <summary>
        /// pParam[0] must hold the presentation XML; an empty pParam throws. The XML is appended,
        /// not overwritten, so an existing presentation.xml keeps its earlier content ahead of the
        /// new XML.
        /// </summary>
        public static void CreateCast(string pPath,params string[] pParam)
        {
            try
            {
                if (!Directory.Exists(pPath))
                {
                    Directory.CreateDirectory(pPath);
                }
                //创建目录
                CreateDir(pPath);
                //拷贝ppt与视频
                string xml = CopyFile(pPath,pParam[0]);
                //写入课件数据
                File.AppendAllText(pPath + "\\data\\presentation.xml", xml, Encoding.UTF8);
                //拷贝程序
                File.Copy(Config.WorkRoot + "Tools\\App\\head.jpg", pPath + "\\attach\\head.jpg",true);
                // Player files overwrite any earlier copies; head.jpg lands in attach, which
                // CreateDir has just ensured exists.
                File.Copy(Config.WorkRoot + "Tools\\App\\play\\index.html", pPath + "\\index.html",true);
                File.Copy(Config.WorkRoot + "Tools\\App\\play\\使用说明.txt", pPath + "\\使用说明.txt",true);
                File.Copy(Config.WorkRoot + "Tools\\App\\play\\play.swf", pPath + "\\play.swf",true);
                File.Copy(Config.WorkRoot + "Tools\\App\\play\\swfobject.js", pPath + "\\swfobject.js", true);
                File.Copy(Config.WorkRoot + "Tools\\App\\crossdomain.xml", pPath + "\\crossdomain.xml",true);
                //打包
                ZipCast(pPath);
            }
            catch (Exception)
            {
                throw;
            }
         
        }

        public static string UnZipCourseware(string pPath)
        {

            string outFile = GetDirName(pPath);

            ZipClass.UnZip(pPath, outFile, "");
            DirectoryInfo info = new DirectoryInfo(outFile);
            return info.GetDirectories()[0].FullName;

        }
        public static void ZipCast(string pPath)
        {
            // Both substrings rejoin to pPath itself, so C:\out\cast becomes C:\out\cast.imk; a
            // path without a backslash makes Substring(0, -1) throw.
            string outFile = pPath.Substring(0, pPath.LastIndexOf("\\")) + pPath.Substring(pPath.LastIndexOf("\\")) + ".imk";
            ZipClass.Zip(pPath, outFile, "");
            // The working folder is kept only when it is Config.castSavePath itself; otherwise it
            // is deleted once zipped.
            if (pPath!=Config.castSavePath)
            {
                Directory.Delete(pPath, true);
            }
        }

        public static void UploadCast(string pPath)
        {
        }

        public static string GetCastTitle(string pXml)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(pXml);
            // A missing Title node with id BP_T gives null here and throws on InnerText.
            return Doc.SelectSingleNode("//Title[@id='BP_T']").InnerText;
        }

        public static void SetCastTitle(string pTitle, string pPath)
        {

            XmlDocument Doc = new XmlDocument();
            Doc.Load(pPath);

            XmlNode node = Doc.SelectSingleNode("//Title[@id='BP_T']");
            node.InnerText = pTitle;
            // Rewrites the file in place.
            Doc.Save(pPath);
        }
        private static void SetCastTitle(string pTitle, ref string pXml)
        {

            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(pXml);

            XmlNode node = Doc.SelectSingleNode("//Title[@id='BP_T']");
            node.InnerText = pTitle;
            // Returns the edited document through the ref parameter instead of saving.
            pXml = Doc.OuterXml;
        }
        /// <summary>
        /// Each subfolder is created only if absent, so repeated calls are harmless.
        /// </summary>
        private static void CreateDir(string pPath)
        {
            string path = pPath + "\\attach";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path = pPath + "\\data";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path = pPath + "\\media";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path = pPath + "\\ppt";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        /// <summary>
        /// 将ppt与flv视频拷贝到生成的课件目录
        /// </summary>
        /// <param name="pPath"></param>
        /// <param name="pXml"></param>
        /// <returns></returns>
        private static string CopyFile(string pPath, string pXml)
        {
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(pXml);
            XmlNodeList list = Doc.SelectNodes("//Courseware[@id='CCS']/Section");
            foreach (XmlNode node in list)
            {
                // Sections without a source node, or whose source file does not exist, are left
                // unchanged.
                XmlNode sourceNode = node.SelectSingleNode("source");
                string source = sourceNode == null ? "" : sourceNode.InnerText;
                //ppt
                if (File.Exists(source))
                {
                    string ext = source.Substring(source.LastIndexOf("."));
                    string name = Function.GenerateId() + ext;
                    File.Copy(source, pPath + "\\ppt\\" + name, true);
                    // The XML now holds only the new file name, e.g. D:\x\lesson.pptx becomes
                    // <generated id>.pptx under ppt, so the package refers to its own copy.
                    node.SelectSingleNode("source").InnerText = name;

                    //复制到文档输出目录
                    if(Main.configvo.cwRecordMode== "2")
                    {
                        // In record mode "2" the source is also copied to
                        // Documents\OutPut\<NewSaveName>\<NewSaveName>.flv and registered through
                        // FileControl.WriteInDocXml.
                        FileInfo fileInfo = new FileInfo(source);
                        ValueObject.SourceFile sf = new ValueObject.SourceFile(fileInfo);
                        sf.NewSaveName = Controls.FileControl.GetNewFileName(fileInfo);
                        if (!Directory.Exists(Config.WorkRoot + "Documents\\OutPut\\" + sf.NewSaveName))
                        {
                            Directory.CreateDirectory(Config.WorkRoot + "Documents\\OutPut\\" + sf.NewSaveName);
                        }
                        File.Copy(source, Config.WorkRoot + "Documents\\OutPut\\" + sf.NewSaveName + "\\" + sf.NewSaveName + ".flv", true);
                        FileControl.WriteInDocXml(sf);
                    }

                }

            }

            //flv
            XmlNode videoNode = Doc.SelectSingleNode("//Video");
            string video = videoNode == null ? "" : videoNode.InnerText;
            // The Video node names a recording in the recording folder without its .flv extension.
            string path = Controls.FileControl.GetRecordingDir() + "\\" + video + ".flv";
            if (File.Exists(path))
            {

                string spath = pPath + "\\media\\" + video + ".flv";
                File.Copy(path, spath, true);

                // The recording is deleted only after File.Copy has returned, so a failed copy
                // leaves it in place.
                File.Delete(path);
            }

            return Doc.OuterXml;
        }


        public static string GetFileName(string pPath)
        {
            int name_start = pPath.LastIndexOf("\\") + 1;
            // Drops the folder and the last four characters, e.g. C:\t\demo.imk gives start 5,
            // length 13 - 5 - 4 = 4, so "demo".
            return pPath.Substring(name_start, pPath.Length - name_start - 4);
        }
        public static string GetDirName(string pPath)
        {
            // Each backslash in WorkRoot is doubled before Temp\<name> is appended.
            return Config.WorkRoot.Replace("\\", "\\\\") + "Temp\\" + GetFileName(pPath);
        }

    }
}
