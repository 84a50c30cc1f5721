/*
 * Lists converted documents from the XML index named by FileControl, converts a picked file on a
 * background thread, and puts a chosen document into one of Main's slots, which are then sent to
 * Flash. Results return to the UI thread through BeginInvoke. On success the index is updated and
 * the list reloaded. The form must be owned by Main.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Controls;
using ValueObject;

namespace AlnoMex.UI
{
    public partial class DocsManage : Form
    {
        public DocsManage()
        {
            InitializeComponent();
            // Each key gets a blank 16×16 bitmap, so items naming these keys find an image slot.
            foreach (string key in new[] { "ppt_ico", "txt_ico", "doc_ico", "image_ico", "flv_ico", "pdf_ico", "vsd_ico", "xls_ico" })
            {
                imgIcons.Images.Add(key, new Bitmap(16, 16));
            }
            LoadDocs();
        }

        private void LoadDocs()
        {
            lvDocs.Items.Clear();
            // Without an index file the list stays empty.
            if (!File.Exists(FileControl.DocXml)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(FileControl.DocXml);
            foreach (XmlElement node in doc.DocumentElement.ChildNodes)
            {
                // The FileIco attribute is used as the image key; a key not registered above shows
                // no icon.
                ListViewItem item = new ListViewItem(new[] { node.GetAttribute("Name"), node.GetAttribute("FileType") }, node.GetAttribute("FileIco"));
                // Tag holds the saved folder, which btnUse_Click passes to UseDoc.
                item.Tag = node.GetAttribute("SavePath");
                lvDocs.Items.Add(item);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                AddFile(dlgOpen.FileName);
            }
        }

        /// <summary>
        /// Converts the file off the UI thread; the list is refreshed when it is done.
        /// </summary>
        public Thread AddFile(string path)
        {
            FileInfo info = new FileInfo(path);
            SourceFile file = new SourceFile(info);
            file.NewSaveName = FileControl.GetNewFileName(info);
            // The add button stays disabled until Converted runs, so the button starts only one
            // conversion at a time.
            btnAdd.Enabled = false;
            Thread thread = new Thread(() =>
            {
                bool done = new ConvertSourceFile().Do(file);
                // The result is handed back to the UI thread, where controls and the index are
                // changed.
                BeginInvoke(new Action(() => Converted(file, done)));
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        private void Converted(SourceFile file, bool done)
        {
            btnAdd.Enabled = true;
            // Paged output is checked as a folder, other output as a single file. Success needs
            // all three: Do returned true, ReturnValue is 0, and the output exists.
            bool output = file.AccordingToPage ? Directory.Exists(file.SavePath) : File.Exists(file.OutPut);
            if (done && file.ReturnValue == 0 && output)
            {
                FileControl.WriteInDocXml(file);
                LoadDocs();
            }
            else if (file.ReturnValue == 2)
            {
                MessageBox.Show("不支持的文件类型：" + file.Extension);
            }
            else
            {
                MessageBox.Show("文档转换失败：" + file.Name);
            }
        }

        private void btnUse_Click(object sender, EventArgs e)
        {
            if (lvDocs.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择文档");
                return;
            }
            UseDoc((string)lvDocs.SelectedItems[0].Tag);
        }

        /// <summary>
        /// Puts the document's folder into the first free slot and sends the four slots to Flash.
        /// </summary>
        public void UseDoc(string folder)
        {
            Main main = (Main)Owner;
            // An empty string marks a free slot; with {"a", "", "", ""} the folder goes to index
            // 1.
            int slot = Array.IndexOf(main.loaddocsArr, "");
            if (slot < 0)
            {
                MessageBox.Show("最多只能使用四个文档");
                return;
            }
            main.loaddocsArr[slot] = folder;
            main.CallFlash("fileChangedByJs", main.loaddocsArr);
        }
    }
}
