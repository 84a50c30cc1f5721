using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AlnoMex.UI;
using Controls;
using ICSharpCode.SharpZipLib.Zip;
using Utils;
using Xunit;

namespace AlnoMex.Tests
{
    [Collection("app")]
    public class DocumentTests
    {
        private readonly AppFixture app;
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public DocumentTests(AppFixture app)
        {
            this.app = app;
            Directory.CreateDirectory(dir);
        }

        /// <summary>A .pptx holding only what PowerPoint reads for titles: one slide part per title.</summary>
        private string MakePptx(string name, params string[] titles)
        {
            string parts = Path.Combine(dir, name + "-parts", "ppt", "slides");
            Directory.CreateDirectory(parts);
            for (int i = 0; i < titles.Length; i++)
            {
                File.WriteAllText(Path.Combine(parts, "slide" + (i + 1) + ".xml"),
                    "<p:sld xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
                    "<p:cSld><p:spTree><p:sp><p:nvSpPr><p:nvPr><p:ph type=\"title\"/></p:nvPr></p:nvSpPr><p:txBody><a:p><a:r><a:t>" + titles[i] +
                    "</a:t></a:r></a:p></p:txBody></p:sp></p:spTree></p:cSld></p:sld>");
            }
            string pptx = Path.Combine(dir, name + ".pptx");
            // Zips the parts folder recursively with no filter, so the entries are named
            // ppt/slides/slideN.xml.
            new FastZip().CreateZip(pptx, Path.Combine(dir, name + "-parts"), true, null);
            return pptx;
        }

        private DocsManage OpenDocs(Main main)
        {
            app.Flash(main, "flTop", "ShowDocsManageForm");
            return app.OpenForm<DocsManage>();
        }

        /// <summary>Adds a file as the Add button does, and waits until the form has its result.</summary>
        private void Add(DocsManage docs, string file)
        {
            // AddFile hands back its thread, which is joined on the test thread; the empty Ui call
            // then lets anything that thread queued to the form run first.
            app.Ui(() => docs.AddFile(file)).Join();
            app.Ui(() => { });
        }

        private static XmlElement LastDoc()
        {
            var list = new XmlDocument();
            list.Load(FileControl.DocXml);
            // The newest entry is the last child.
            return (XmlElement)list.DocumentElement.LastChild;
        }

        private static string[] Swfs(string folder)
        {
            // SavePath may hold backslashes; sorting by name gives a stable order such as "1.swf",
            // "2.swf".
            return Directory.GetFiles(folder.Replace('\\', '/'), "*.swf").Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void AddingConvertsSlidesAndPdfPagesAndRefusesUnknownTypes()
        {
            Main main = app.NewMain();
            DocsManage docs = OpenDocs(main);
            ListView list = AppFixture.Field<ListView>(docs, "lvDocs");
            int listed = app.Ui(() => list.Items.Count);

            Add(docs, MakePptx("Talk", "Intro", "Summary"));
            XmlElement talk = LastDoc();
            Assert.Equal("Talk.pptx", talk.GetAttribute("Name"));
            Assert.Equal("slide", talk.GetAttribute("FileType"));
            // One .swf for each of the two slides.
            Assert.Equal(new[] { "1.swf", "2.swf" }, Swfs(talk.GetAttribute("SavePath")));
            var titles = new XmlDocument();
            titles.Load(talk.GetAttribute("SavePath").Replace('\\', '/') + "/title.xml");
            Assert.Equal(new[] { "Intro", "Summary" }, titles.SelectNodes("/Root/Page/Title").Cast<XmlNode>().Select(n => n.InnerText).ToArray());

            string pdf = Path.Combine(dir, "Pages.pdf");
            // Three strings give a three-page PDF, hence three .swf files.
            Microsoft.Office.Core.PdfFile.Write(pdf, new[] { "one", "two", "three" });
            Add(docs, pdf);
            Assert.Equal(new[] { "1.swf", "2.swf", "3.swf" }, Swfs(LastDoc().GetAttribute("SavePath")));
            // Two entries were added, for the deck and the PDF.
            Assert.Equal(listed + 2, app.Ui(() => list.Items.Count));

            File.WriteAllText(Path.Combine(dir, "notes.xyz"), "?");
            app.Ui(() => docs.AddFile(Path.Combine(dir, "notes.xyz")));
            Assert.Equal("不支持的文件类型：.xyz", app.AnswerMessageBox());
            // The refused file adds no entry.
            Assert.Equal(listed + 2, app.Ui(() => list.Items.Count));

            // The list is read again by the next start's form.
            Main again = app.NewMain();
            // The next start's manager reads the list from disk and shows the same count.
            Assert.Equal(listed + 2, app.Ui(() => AppFixture.Field<ListView>(OpenDocs(again), "lvDocs").Items.Count));
        }

        [Fact]
        public void UsedDocumentsFillTheFreeSlotsAndGiveTheirTitles()
        {
            Main main = app.NewMain();
            DocsManage docs = OpenDocs(main);
            Add(docs, MakePptx("Deck", "Only"));
            string folder = LastDoc().GetAttribute("SavePath");
            int mark = app.Mark();
            // Slots take any string in order; these two fill slots 0 and 1 and leave two empty.
            app.Ui(() => docs.UseDoc(folder));
            app.Ui(() => docs.UseDoc("second"));
            app.WaitFor(mark, FileControl.BuildXml("fileChangedByJs", new[] { folder, "second", "", "" }));
            app.Flash(main, "flashMain", "getTiltleXml", folder.Replace('\\', '/'));
            // The title XML arrives escaped because it travels inside the XML reply.
            app.WaitFor(mark, "&lt;Title&gt;Only&lt;/Title&gt;");
            app.Ui(() => docs.UseDoc("third"));
            app.Ui(() => docs.UseDoc("fourth"));
            // Posted because a fifth document, with all four slots full, shows a modal message.
            app.Post(() => docs.UseDoc("fifth"));
            Assert.Equal("最多只能使用四个文档", app.AnswerMessageBox());
        }
    }
}
