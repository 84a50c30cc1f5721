// Stand-in for Microsoft Office's PowerPoint interop (a host program that can't be had here):
// only the members ConvertSourceFile uses. Open reads the slides of a .pptx and their title
// placeholders; SaveAs writes a PDF with one page per slide.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType { ppSaveAsPDF = 32 }

    public class ApplicationClass
    {
        public Presentations Presentations = new Presentations();

        /// <summary>
        /// Quit does nothing in this stub, whereas PowerPoint's Quit closes the application.
        /// </summary>
        public void Quit() { }
    }

    public class Presentations
    {
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            // ReadOnly, Untitled and WithWindow are ignored here.
            return new Presentation(FileName);
        }
    }

    public class Presentation
    {
        public List<Slide> Slides = new List<Slide>();

        internal Presentation(string fileName)
        {
            using (ZipArchive zip = ZipFile.OpenRead(fileName))
            {
                var slides = zip.Entries.Where(e => Regex.IsMatch(e.FullName, @"^ppt/slides/slide\d+\.xml$"))
                    .OrderBy(e => int.Parse(Regex.Match(e.FullName, @"\d+").Value));
                foreach (ZipArchiveEntry entry in slides)
                {
                    var xml = new XmlDocument();
                    using (Stream s = entry.Open()) xml.Load(s);
                    var ns = new XmlNamespaceManager(xml.NameTable);
                    ns.AddNamespace("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                    XmlNode title = xml.SelectSingleNode("//p:sp[p:nvSpPr/p:nvPr/p:ph[@type='title' or @type='ctrTitle']]", ns);
                    Slides.Add(new Slide(Slides.Count + 1, title == null ? null : string.Concat(title.SelectNodes(".//*[local-name()='t']").Cast<XmlNode>().Select(t => t.InnerText))));
                }
            }
        }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            // FileFormat and EmbedTrueTypeFonts are ignored: this stub always writes a PDF,
            // whereas PowerPoint saves in whatever format FileFormat names.
            PdfFile.Write(FileName, Slides.Select(s => s.Shapes.HasTitle == MsoTriState.msoTrue ? s.Shapes.Title.TextFrame.TextRange.Text : "").ToList());
        }

        public void Close() { }
    }

    public class Slide
    {
        public int SlideIndex;
        public Shapes Shapes = new Shapes();

        internal Slide(int index, string title)
        {
            SlideIndex = index;
            Shapes.HasTitle = title == null ? MsoTriState.msoFalse : MsoTriState.msoTrue;
            Shapes.Title.TextFrame.HasText = string.IsNullOrEmpty(title) ? MsoTriState.msoFalse : MsoTriState.msoTrue;
            Shapes.Title.TextFrame.TextRange.Text = title ?? "";
        }
    }

    public class Shapes
    {
        public MsoTriState HasTitle;
        public Shape Title = new Shape();
    }

    public class Shape
    {
        public TextFrame TextFrame = new TextFrame();
    }

    public class TextFrame
    {
        public MsoTriState HasText;
        public TextRange TextRange = new TextRange();
    }

    public class TextRange
    {
        public string Text;
    }
}
