/*
 * Describes one source document to be converted and works out, from its extension and NewSaveName,
 * where the intermediate and final outputs go. The constructor copies path parts from a FileInfo
 * and sets NewSaveName to the full file name, extension included. Every path property is
 * recomputed on each read from Config.WorkRoot and NewSaveName, so changing NewSaveName moves all
 * of them. Matches of Extension against Config lists decide video or page-wise output, the icon
 * key and the type label.
 */
using System;
using Utils;

namespace ValueObject
{
    [Serializable]
    public class SourceFile
    {
        public SourceFile(System.IO.FileInfo pInfo)
        {
            this.DirectoryName = pInfo.DirectoryName;
            this.Name = pInfo.Name;
            this.Extension = pInfo.Extension;
            // The extension stays in NewSaveName: for a.ppt, TempSaveName becomes a.ppt.pdf and
            // the output folder is named a.ppt.
            this.NewSaveName = this.Name;
            this.FullName = pInfo.FullName;
        }


        public string Name { get; set; }

        public string DirectoryName { get; set; }

        public string Extension{ get; set; }

        public string Content { get; set; }

        public string FullName { get; set; }

         public string TempSavePath {

            get {
                // WorkRoot is joined without a separator, so it must end in a backslash for this
                // to be a valid path.
                return Config.WorkRoot+"Documents\\PDF";
            }

        }

        public string TempSaveName {

            get {
                return NewSaveName+ ".pdf";
            }
        }

        public string TempOutPut {
            get {
                return TempSavePath+"\\"+TempSaveName;
            }
        }


        public string SavePath {
            get {
                // IsTask is always false, so the result is always WorkRoot plus Documents\OutPut\
                // plus NewSaveName, which is one folder for each source file. For a.ppt that is
                // WorkRoot + "Documents\OutPut\a.ppt".
                return (this.IsTask? TaskSavePath : Config.WorkRoot + "Documents\\OutPut")+"\\"+NewSaveName;
            }

        }

        public string SaveName {
            get
            {
                // Page-wise files get the literal name "%.swf" inside their own folder. Every
                // other file gets NewSaveName plus .flv for video or .swf otherwise.
                if(this.AccordingToPage)
                {
                    return (IsVideo ? ".flv" : "%.swf");
                }
                return NewSaveName + (IsVideo ?".flv": ".swf");
            }
        }

        public string OutPut
        {
            get
            {
                return SavePath + "\\" + SaveName;
            }
        }

        public int ReturnValue { get; set; }

        public bool IsVideo { get {
                return Function.InString(this.Extension,Config.Video);
            } }

        public bool AccordingToPage
        {
            get
            {
                // True for every extension that neither Config.Video nor Config.Images matches,
                // which is the same set FileType labels "slide".
                return !this.IsVideo && !Function.InString(this.Extension, Config.Images);
            }
        }

        public bool IsTask { get {
               return false;
            } }

        public String TaskCallback { get; set; }

        public String TaskSavePath { get; set; }

        public String NewSaveName { get; set; }

        public String FileIco
        {
            get
            {
                    // The checks run in this order and the first match wins, which matters if an
                    // extension matches more than one list. An extension that matches none gets
                    // "".
                    if(Function.InString(Extension, Config.PowerPoint))
                {
                    return "ppt_ico";
                }
                else if(Function.InString(Extension, ".txt"))
                {
                    return "txt_ico";
                }
                else if (Function.InString(Extension, Config.Word))
                {
                    return "doc_ico";
                }
                else if (Function.InString(Extension, Config.Images))
                {
                    return "image_ico";
                }
                else if (Function.InString(Extension, Config.Video))
                {
                    return "flv_ico";
                }
                else if (Function.InString(Extension, Config.Pdf))
                {
                    return "pdf_ico";
                }
                else if (Function.InString(Extension, Config.Visio))
                {
                    return "vsd_ico";
                }
                else if (Function.InString(Extension, Config.Excel))
                {
                    return "xls_ico";
                }
                
                else
                {
                    return "";
                }
            }
        }

        //视频课件 图片课件 课件
        public string FileType
        {
            get
            {

                // Images are checked before video. Anything unmatched, including unknown
                // extensions, is labelled "slide".
                if (Function.InString(Extension, Config.Images))
                {
                    return "image";
                }
                else if (Function.InString(Extension, Config.Video))
                {
                    return "video";
                }
                else
                {
                    return "slide";
                }
            }
        }
    }


}
