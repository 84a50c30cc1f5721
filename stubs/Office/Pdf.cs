// Part of the Office stand-in (see PowerPoint.cs): writes a plain PDF with one page per text,
// which stands in for the PDF that Office would export.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Only two values are defined here, unlike Office's MsoTriState, which also has msoCTrue,
    /// msoTriStateMixed and msoTriStateToggle.
    /// </summary>
    public enum MsoTriState { msoFalse = 0, msoTrue = -1 }

    public static class PdfFile
    {
        public static void Write(string path, IList<string> pages)
        {
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            var kids = new StringBuilder();
            foreach (string text in pages)
            {
                string line = Escape(text);
                string stream = "BT /F1 24 Tf 72 720 Td (" + line + ") Tj ET";
                objects.Add("<< /Length " + stream.Length + " >>\nstream\n" + stream + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count) + " 0 R >>");
                kids.Append(objects.Count + " 0 R ");
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }

        static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
                else sb.Append(c < 32 || c > 126 ? '?' : c);
            }
            return sb.ToString();
        }
    }
}
