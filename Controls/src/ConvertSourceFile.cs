/*
 * Converts one source file into a Flash-playable output. Videos go through mencoder to FLV or are
 * copied unchanged, images and PDFs go straight to an swftools converter, and Office documents are
 * first exported to a temporary PDF by Office automation on a worker thread and then turned into
 * SWF. Do runs one conversion at a time behind a static lock, snapshots the PIDs of running Office
 * processes, then calls ConvertFile. After each Office export, KillProcess ends any Office or
 * converter process whose PID is not in that snapshot. The SourceFile object carries paths in and
 * carries status back out through ReturnValue and Content, which the worker thread writes and
 * FileToPdf and FileToSwf read.
 */
namespace Controls
{
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.Office.Interop.Visio;
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Utils;
    using ValueObject;

    public class ConvertSourceFile
    {
        /// <summary>
        /// Errors from every step are written here, under WorkRoot plus Log; the last argument,
        /// 0x100000 * 10, is 10,485,760.
        /// </summary>
        private Utils.FileLog errorLog = new Utils.FileLog(Utils.Config.WorkRoot + @"//Log", "Log.txt", 0x100000 * 10);

        private OfficeControl officeCtrl = new OfficeControl();

        //获取当前四个office进程PID
        private List<int> existingIds;

        /// <summary>
        /// Records the PIDs of the four Office applications already running before a conversion, so
        /// KillProcess can tell them apart from instances this conversion starts.
        /// </summary>
        private void getExistingIds()
        {
            List<Process> allProc = new List<Process>();
            allProc.AddRange(Process.GetProcessesByName("POWERPNT"));
            allProc.AddRange(Process.GetProcessesByName("WINWORD"));
            allProc.AddRange(Process.GetProcessesByName("VISIO"));
            allProc.AddRange(Process.GetProcessesByName("EXCEL"));

            // The list is replaced, not appended to, so only the snapshot from the latest Do
            // counts. KillProcess reads it, so a snapshot must exist before KillProcess runs.
            existingIds = new List<int>();
            foreach (Process p in allProc)
            { 
                existingIds.Add(p.Id);
                Console.WriteLine("已存在Process ID:" + p.Id);
            }
        }

        /// <summary>
        /// Returns true whenever no exception escapes ConvertFile, which includes conversions that
        /// failed and were backed up to the error folder, so the return value does not say whether
        /// the conversion worked. False means an exception, for example from FileToFlv or
        /// DeleteFile, was logged here.
        /// </summary>
        public bool Do(SourceFile file)
        {
            // mLock is static, so conversions from all instances run one after another. This also
            // keeps one conversion's PID snapshot and kill sweep from overlapping another's.
            lock (mLock)
            {
                try
                {
                    // The snapshot must be taken before ConvertFile starts any Office instance, or
                    // that instance would count as pre-existing and be left running.
                    getExistingIds();//在转换文件前先获取office进程PID
                    this.ConvertFile(file);
                    return true;
                }
                catch (Exception exception)
                {
                    this.errorLog.WriteLog(exception.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Kills every Office process and every converter tool process (pdf2swf, gif2swf, jpeg2swf,
        /// png2swf, mencoder) except the Office PIDs recorded by getExistingIds. Converter tools
        /// are never in the snapshot, so any running copy of them is killed.
        /// </summary>
        public void KillProcess()
        {
            try
            {
                List<Process> allProc = new List<Process>();
                allProc.AddRange(Process.GetProcessesByName("WINWORD"));
                allProc.AddRange(Process.GetProcessesByName("POWERPNT"));
                allProc.AddRange(Process.GetProcessesByName("VISIO"));
                allProc.AddRange(Process.GetProcessesByName("EXCEL"));
                allProc.AddRange(Process.GetProcessesByName("pdf2swf"));
                allProc.AddRange(Process.GetProcessesByName("gif2swf"));
                allProc.AddRange(Process.GetProcessesByName("jpeg2swf"));
                allProc.AddRange(Process.GetProcessesByName("png2swf"));
                allProc.AddRange(Process.GetProcessesByName("mencoder"));
                //去除已经存在的Process
                for (int i = allProc.Count-1; i >=0; i--)
                {
                    // Walking the list from the end lets Remove shrink it without skipping the
                    // element that slides into the current index.
                    if (existingIds.Contains(allProc[i].Id))
                    {
                        allProc.Remove(allProc[i]);
                    }
                }
                //关闭剩余的Process
                foreach (Process p in allProc)
                {
                    Console.WriteLine("新的 Process ID:" + p.Id);
                    try
                    {
                        p.Kill();
                    }
                    catch (InvalidOperationException)
                    {
                        // It has exited already.
                    }
                    // Close releases the Process handle whether or not Kill succeeded.
                    p.Close();
                }
            }
            catch (Exception exception)
            {
                // Line breaks are stripped so each log entry stays on one line; an exception here
                // stops the remaining kills.
                this.errorLog.WriteLineLog("KillProcess", exception.Message.Replace("\r", "").Replace("\n", ""));
            }
        }

        /// <summary>
        /// Sets ReturnValue to 2 and stops when OfficeControl.Check rejects the file. Otherwise it
        /// runs the video or document pipeline. On success only the temporary PDF is removed; on
        /// failure the source is backed up and all outputs are removed.
        /// </summary>
        private void ConvertFile(SourceFile file)
        {
            if (!this.officeCtrl.Check(file))
            {
                file.ReturnValue = 2;
                return;
            }
            // && short-circuits, so FileToSwf runs only after FileToPdf has succeeded; for videos
            // neither of them runs.
            if (!(file.IsVideo ? this.FileToFlv(file) : (this.FileToPdf(file) && this.FileToSwf(file))))
            {
                string savePath = Config.WorkRoot + "Documents\\Error";
                // The timestamp prefix keeps backups of files with the same name apart.
                // Backslashes, slashes and colons from the culture-formatted DateTime and from the
                // name become hyphens, so the result is a single file name.
                string newName = (DateTime.Now + "_" + file.Name).Replace(@"\", "-").Replace(@"/", "-").Replace(":", "-");
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }
                try
                {
                    // Overwrite is true, so an existing backup with the same timestamp and name is
                    // replaced.
                    File.Copy(file.FullName, savePath + @"\" + newName, true);
                    // Cleanup runs whether or not the backup copy succeeded, because the catch
                    // below also calls it.
                    this.DeleteFile(file, true);
                    return;
                }
                catch (Exception exception)
                {
                    this.errorLog.WriteLog("ConvertFile==>>" + file.FullName + "==>>备份错误文件时出错==>>" + exception.Message.Replace("\r", "").Replace("\n", ""));
                    this.DeleteFile(file, true);
                    return;
                }
            }
            this.DeleteFile(file, false);
        }

        /// <summary>
        /// Always deletes the temporary PDF at TempOutPut. With err true it also removes the
        /// outputs: the whole SavePath folder, recursively, for per-page conversions, or the single
        /// OutPut file otherwise. The source file is not touched.
        /// </summary>
        private void DeleteFile(SourceFile file, bool err)
        {
            if (File.Exists(file.TempOutPut))
            {
                File.Delete(file.TempOutPut);
            }
            if (err)
            {
                if (file.AccordingToPage)
                {
                    if (Directory.Exists(file.SavePath))
                    {
                        Directory.Delete(file.SavePath, true);
                    }
                }
                else if (File.Exists(file.OutPut))
                {
                    File.Delete(file.OutPut);
                }
            }
        }

        private bool FileToPdf(SourceFile file)
        {
            try
            {
                // Images and PDFs need no intermediate PDF, so they succeed at once and FileToSwf
                // reads the source directly.
                if (Utils.Function.InString(file.Extension, Config.Images) || Utils.Function.InString(file.Extension, Config.Pdf))
                {
                    return true;
                }
                if (!Directory.Exists(file.TempSavePath))
                {
                    Directory.CreateDirectory(file.TempSavePath);
                }
                // The Office export runs on its own thread so it can be abandoned after a timeout.
                // It is a foreground thread, so it keeps the process alive while it runs.
                Thread thread = new Thread(new ParameterizedThreadStart(this.OfficeConvertThread));
                thread.IsBackground = false;
                thread.Start(file);
                // TimeOutForOffice is in seconds; a value of 60 waits up to 60,000 ms.
                thread.Join(Config.TimeOutForOffice * 1000);
                if (thread.IsAlive)
                {
                    // Abort raises ThreadAbortException in the worker, whose finally block still
                    // runs KillProcess and so ends the Office instance the worker started.
                    thread.Abort();
                    this.errorLog.WriteLog("FileToPdf==>>" + file.FullName + "==>>转换超时");
                    return false;
                }
                // ReturnValue is the only channel back from the worker: 0 means the export
                // finished, and any other value means it failed.
                if (file.ReturnValue != 0)
                {
                    this.errorLog.WriteLog("FileToPdf==>>" + file.FullName + "==>>转换失败");
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                this.errorLog.WriteLog("FileToPdf==>>生成PDF失败" + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs one swftools executable from WorkRoot\Tools, chosen by extension, and waits for it
        /// with a timeout. It then checks that the expected output exists and, when Content is set,
        /// writes Content as an XML sidecar next to the output.
        /// </summary>
        private bool FileToSwf(SourceFile file)
        {
            try
            {
                if (!Directory.Exists(file.SavePath))
                {
                    Directory.CreateDirectory(file.SavePath);
                }
                string arguments = "";
                string fileName = "";
                // The extension is lowercased, so .PDF and .Pdf take the .pdf branch; .jpg and
                // .jpeg both use jpeg2swf.
                switch (file.Extension.ToLower())
                {
                    // A source PDF is converted directly from FullName, whereas the default branch
                    // converts the temporary PDF that OfficeConvertThread wrote to TempOutPut.
                    case ".pdf":
                        arguments = "\"" + file.FullName + "\" -o \"" + file.OutPut + "\" -t -S -s flashversion=9 -s poly2bitmap";
                        fileName = Config.WorkRoot + @"Tools\pdf2swf.exe";
                        break;

                    case ".gif":
                        arguments = "\"" + file.FullName + "\"  -o \"" + file.OutPut + "\"";
                        fileName = Config.WorkRoot + @"Tools\gif2swf.exe";
                        break;

                    case ".jpg":
                        arguments = "\"" + file.FullName + "\"  -o \"" + file.OutPut + "\" -q 100";
                        fileName = Config.WorkRoot + @"Tools\jpeg2swf.exe";
                        break;

                    case ".jpeg":
                        arguments = "\"" + file.FullName + "\"  -o \"" + file.OutPut + "\" -q 100";
                        fileName = Config.WorkRoot + @"Tools\jpeg2swf.exe";
                        break;

                    case ".png":
                        arguments = "\"" + file.FullName + "\"  -o \"" + file.OutPut + "\" -j 100";
                        fileName = Config.WorkRoot + @"Tools\png2swf.exe";
                        break;

                    default:
                        arguments = "\"" + file.TempOutPut + "\" -o \"" + file.OutPut + "\" -t -S -s flashversion=9 -s poly2bitmap";
                        fileName = Config.WorkRoot + @"Tools\pdf2swf.exe";
                        break;
                }
                Process process = new Process();
                process.StartInfo.FileName = fileName;
                process.StartInfo.Arguments = arguments;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                // TimeOutForSwf is in seconds; HasExited is false only if the tool was still
                // running when the wait ended, and such a tool is killed and the step fails.
                process.WaitForExit(Config.TimeOutForSwf * 1000);
                if (!process.HasExited)
                {
                    process.Kill();
                    process.Close();
                    this.errorLog.WriteLog("File2Swf==>>失败==>>转换超时");
                    return false;
                }
                process.Close();
                // Per-page conversions are judged by whether the SavePath folder exists, others by
                // whether the OutPut file exists.
                if (file.AccordingToPage ? Directory.Exists(file.SavePath) : File.Exists(file.OutPut))
                {
                    if (!string.IsNullOrEmpty(file.Content))
                    {
                        // Content is filled with slide titles by the PowerPoint branch of
                        // OfficeConvertThread. Per-page output gets title.xml inside SavePath;
                        // single output gets OutPut plus .xml, so an OutPut of a.swf gives
                        // a.swf.xml.
                        StreamWriter writer = File.CreateText(file.AccordingToPage ? (file.SavePath + @"\title.xml") : (file.OutPut + ".xml"));
                        writer.WriteLine(file.Content);
                        writer.Close();
                    }
                    return true;
                }
                // The path in this message is OutPut even in the per-page case, where the SavePath
                // folder was the thing checked.
                this.errorLog.WriteLog("File2Swf==>>失败==>>未找到" + (file.AccordingToPage ? "文件夹" : "文件") + "[" + file.OutPut + "]");
                return false;
            }
            catch (Exception exception)
            {
                this.errorLog.WriteLog("File2Swf==>>失败 " + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Has no try block, so an exception from copying or starting mencoder propagates to Do,
        /// which logs it and returns false without making the error-folder backup.
        /// </summary>
        private bool FileToFlv(SourceFile file)
        {
            // Every video conversion waits Config.VideoDelayed before touching the file.
            Thread.Sleep(Config.VideoDelayed);
            if (!Directory.Exists(file.SavePath))
            {
                Directory.CreateDirectory(file.SavePath);
            }
            // Extensions listed in VideoNotConvert are copied to OutPut unchanged, overwriting any
            // file already there.
            if (Utils.Function.InString(file.Extension, Config.VideoNotConvert))
            {
                File.Copy(file.FullName, file.OutPut, true);
                return true;
            }
            // mencoder scales to VideoScale and encodes FLV video at VideoVbitrate and VideoFps
            // into an lavf container, with audio resampled to 22050 Hz and encoded as MP3 at 56
            // kbps.
            string arguments = "-vf scale=" + Config.VideoScale + " -ffourcc FLV1 -of lavf -lavfopts i_certify_that_my_video_stream_does_not_use_b_frames -ovc lavc -lavcopts vcodec=flv:vbitrate=" + Config.VideoVbitrate + ":vhq -srate 22050 -oac lavc -lavcopts acodec=mp3:abitrate=56 -ofps " + Config.VideoFps + " \"" + file.FullName + "\" -o \"" + file.OutPut + "\"";
            string fileName = Config.WorkRoot + @"Tools\mencoder\mencoder.exe";
            Process process = new Process();
            process.StartInfo.FileName = fileName;
            process.StartInfo.Arguments = arguments;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.Start();
            // TimeOutForVideo is in seconds; an encoder still running when the wait ends is killed
            // and the conversion fails.
            process.WaitForExit(Config.TimeOutForVideo * 1000);
            if (!process.HasExited)
            {
                process.Kill();
                process.Close();
                this.errorLog.WriteLog("FileToFlv==>>失败==>>转换超时");
                return false;
            }
            process.Close();
            // Success is judged only by whether the output file exists, not by mencoder's exit
            // code.
            if (File.Exists(file.OutPut))
            {
                return true;
            }
            this.errorLog.WriteLog("FileToFlv==>>失败==>>未找到文件[" + file.OutPut + "]");
            return false;
        }

        /// <summary>
        /// Runs on the worker thread started by FileToPdf. It exports the source to a PDF at
        /// TempOutPut with the Office application whose extension list matches, reporting 0 or 1
        /// through ReturnValue. The lists are checked in the order PowerPoint, Word, Visio, Excel,
        /// so the first list containing the extension wins.
        /// </summary>
        private void OfficeConvertThread(object obj)
        {
            try
            {
                SourceFile file = obj as SourceFile;
                string extension = file.Extension.ToLower();

                if (Utils.Function.InString(extension, Config.PowerPoint))
                {
                    PpSaveAsFileType pdfFormat = PpSaveAsFileType.ppSaveAsPDF;
                    Microsoft.Office.Interop.PowerPoint.ApplicationClass application = null;
                    Microsoft.Office.Interop.PowerPoint.Presentation presentation = null;
                    try
                    {
                        application = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
                        // Opens the presentation with ReadOnly true, Untitled false and WithWindow
                        // false, so no window is shown.
                        presentation = application.Presentations.Open(file.FullName, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoFalse);
                        // Builds one XML document of slide titles, which FileToSwf later writes as
                        // the sidecar. For two slides where only the first has the title Intro,
                        // the body is <Root><Page
                        // Id="1"><Title>Intro</Title><Content></Content></Page><Page
                        // Id="2"><Title></Title><Content></Content></Page></Root>. The Content
                        // element is always left empty.
                        string titles = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Root>";
                        foreach (Slide slide in presentation.Slides)
                        {
                            titles = titles + "<Page Id=\"" + slide.SlideIndex + "\"><Title>";
                            if (slide.Shapes.HasTitle == MsoTriState.msoTrue)
                            {
                                if (slide.Shapes.Title.TextFrame.HasText == MsoTriState.msoTrue)
                                {
                                    titles = titles + Function.XmlEscape(slide.Shapes.Title.TextFrame.TextRange.Text);
                                }
                            }
                            titles = titles + "</Title><Content>";
                            titles = titles + "</Content></Page>";
                        }
                        titles = titles + "</Root>";
                        file.Content = titles;
                        // The third argument embeds TrueType fonts in the saved PDF.
                        presentation.SaveAs(file.TempOutPut, pdfFormat, MsoTriState.msoTrue);
                        file.ReturnValue = 0;
                    }
                    catch (Exception)
                    {
                        // Any failure in opening, reading titles or saving is reported as 1 and
                        // logged with the same add-in hint, whatever the actual cause.
                        file.ReturnValue = 1;
                        errorLog.WriteLineLog("OfficeConvertThread", @"您需要安装SaveAsPDFandXPS(OFFICE2007插件)，否者无法完成文档转换");
                    }
                    finally
                    {
                        if (presentation != null)
                        {
                            presentation.Close();
                            presentation = null;
                        }
                        if (application != null)
                        {
                            application.Quit();
                            application = null;
                        }
                        // Collecting and waiting for finalizers twice lets the runtime release the
                        // COM wrappers of the presentation and the application, so they do not
                        // hold the PowerPoint process open.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
                else if (Utils.Function.InString(extension, Config.Word))
                {
                    Microsoft.Office.Interop.Word.Application application = new Microsoft.Office.Interop.Word.ApplicationClass();
                    application.Visible = false;
                    object fileName = file.FullName;
                    object ConfirmConversions = true;
                    object ReadOnly = true;
                    object missing = System.Reflection.Missing.Value;
                    // The arguments are positional: the value named ConfirmConversions fills the
                    // third parameter, ReadOnly, and the value named ReadOnly fills the twelfth,
                    // Visible. Every other option gets Missing, so Word uses its default.
                    application.Documents.Open(ref fileName, ref missing, ref ConfirmConversions, 
                    ref missing, ref missing,ref missing, 
                    ref missing,ref missing,ref missing, 
                    ref missing, ref missing, 
                    ref ReadOnly,ref missing,ref missing, 
                    ref missing, ref missing);

                    object FileFormatPdf;
                    object Outpath = file.TempOutPut;
                    try
                    {
                        FileFormatPdf = WdSaveFormat.wdFormatPDF;
                    }
                    catch (Exception)
                    {
                        errorLog.WriteLineLog("OfficeConvertThread", @"您需要安装SaveAsPDFandXPS(OFFICE2007插件)，否者无法完成文档转换");
                        file.ReturnValue = 1;
                        return;
                    }
                    // Saves the document opened above, reached as ActiveDocument, in PDF format at
                    // TempOutPut.
                    application.ActiveDocument.SaveAs(ref Outpath, ref FileFormatPdf,
                            ref missing, ref missing, ref missing,
                            ref missing, ref missing, ref missing,
                            ref missing, ref missing, ref missing,
                            ref missing, ref missing, ref missing,
                            ref missing, ref missing);

                    // No explicit Close comes before Quit, and ReturnValue is set only after Quit
                    // returns.
                    application.Quit(ref missing, ref missing, ref missing);
                    application = null;
                    file.ReturnValue = 0;
                }
                else if (Utils.Function.InString(extension, Config.Visio))
                {
                    Microsoft.Office.Interop.Visio.Application application = new Microsoft.Office.Interop.Visio.ApplicationClass();
                    application.Visible = false;
                    application.Documents.Open(file.FullName);
                    VisFixedFormatTypes visFixedFormatPDF;
                    try
                    {
                        visFixedFormatPDF = VisFixedFormatTypes.visFixedFormatPDF;
                    }
                    catch (Exception)
                    {
                        errorLog.WriteLineLog("OfficeConvertThread", @"您需要安装SaveAsPDFandXPS(OFFICE2007插件)，否者无法完成文档转换");
                        file.ReturnValue = 1;
                        return;
                    }
                    // Exports every page, from 0 up to the document's page count, with screen
                    // intent to TempOutPut.
                    application.ActiveDocument.ExportAsFixedFormat(visFixedFormatPDF, file.TempOutPut, VisDocExIntent.visDocExIntentScreen, VisPrintOutRange.visPrintAll, 0, application.ActiveDocument.Pages.Count, false, true, true, true, true, System.Reflection.Missing.Value);
                    application.ActiveDocument.Close();
                    application.Quit();
                    application = null;
                    file.ReturnValue = 0;
                }
                else if (Utils.Function.InString(extension, Config.Excel))
                {
                    Microsoft.Office.Interop.Excel.ApplicationClass application = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    application.Visible = false;
                    object missing = System.Reflection.Missing.Value;
                    // Every optional Open argument is Missing, so Excel's defaults apply.
                    application.Workbooks.Open(file.FullName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                    XlFixedFormatType type;

                    try
                    {
                        type = XlFixedFormatType.xlTypePDF;
                    }
                    catch (Exception)
                    {
                        errorLog.WriteLineLog("OfficeConvertThread", @"您需要安装SaveAsPDFandXPS(OFFICE2007插件)，否者无法完成文档转换");
                        file.ReturnValue = 1;
                        return;
                    }
                    
                    // Exports the active workbook, which is the one just opened, as PDF to
                    // TempOutPut.
                    application.ActiveWorkbook.ExportAsFixedFormat(type, file.TempOutPut, missing, missing, missing, missing, missing, missing, missing);
                    application.Workbooks.Close();
                    application.Quit();
                    application = null;
                    file.ReturnValue = 0;
                }
                else
                {
                    // An extension found in none of the four lists fails with 1 without starting
                    // any application.
                    file.ReturnValue = 1;
                }
            }
            catch (Exception exception)
            {
                this.errorLog.WriteLineLog("OfficeConvertThread", exception.Message);
            }
            finally
            {
                // Runs on success, on failure and on thread abort. It ends the Office instance
                // started here, along with any other Office or converter process that was not in
                // the snapshot.
                KillProcess();
                GC.Collect();
            }
        }

        /// <summary>
        /// This is the lock object for Do. String literals are interned, so every lock on the same
        /// literal text anywhere in the process shares this monitor.
        /// </summary>
        private static string mLock = "AlnoMex.ConvertFile";
    }
}
