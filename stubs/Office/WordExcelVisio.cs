// Stand-ins for Microsoft Office's Word, Excel and Visio interop (host programs that can't be
// had here): only the members ConvertSourceFile uses. Saving or exporting as PDF writes a
// one-page PDF that names the opened file.
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatPDF = 17 }

    public class Application
    {
        public bool Visible;
        public Documents Documents = new Documents();

        public Document ActiveDocument { get { return Documents.Active; } }

        /// <summary>
        /// Quit does nothing in this stub, whereas Word's Quit closes the application.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class ApplicationClass : Application { }

    public class Documents
    {
        internal Document Active;

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            Active = new Document { FileName = (string)FileName };
            return Active;
        }
    }

    public class Document
    {
        internal string FileName;

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            // FileFormat and the other arguments are ignored: this stub always writes a one-page
            // PDF, whereas Word saves in the format FileFormat names.
            PdfFile.Write((string)FileName, new[] { Path.GetFileName(this.FileName) });
        }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFixedFormatType { xlTypePDF = 0 }

    public class ApplicationClass
    {
        public bool Visible;
        public Workbooks Workbooks = new Workbooks();

        public Workbook ActiveWorkbook { get { return Workbooks.Active; } }

        public void Quit() { }
    }

    public class Workbooks
    {
        internal Workbook Active;

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Active = new Workbook { FileName = Filename };
            return Active;
        }

        public void Close() { Active = null; }
    }

    public class Workbook
    {
        internal string FileName;

        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename, object Quality, object IncludeDocProperties,
            object IgnorePrintAreas, object From, object To, object OpenAfterPublish, object FixedFormatExtClassPtr)
        {
            // Type, Quality and the range arguments are ignored; the stub writes a one-page PDF
            // whatever the workbook holds.
            PdfFile.Write((string)Filename, new[] { Path.GetFileName(FileName) });
        }
    }
}

namespace Microsoft.Office.Interop.Visio
{
    public enum VisFixedFormatTypes { visFixedFormatPDF = 1 }

    public enum VisDocExIntent { visDocExIntentScreen = 0 }

    public enum VisPrintOutRange { visPrintAll = 0 }

    public class Application
    {
        public bool Visible;
        public Documents Documents = new Documents();

        public Document ActiveDocument { get { return Documents.Active; } }

        public void Quit() { }
    }

    public class ApplicationClass : Application { }

    public class Documents
    {
        internal Document Active;

        public Document Open(string FileName)
        {
            Active = new Document { FileName = FileName };
            return Active;
        }
    }

    public class Document
    {
        internal string FileName;
        public Pages Pages = new Pages();

        public void ExportAsFixedFormat(VisFixedFormatTypes FixedFormat, string OutputFileName, VisDocExIntent Intent,
            VisPrintOutRange PrintRange, int FromPage, int ToPage, bool ColorAsBlack, bool IncludeBackground,
            bool IncludeDocumentProperties, bool IncludeStructureTags, bool UseISO19005_1, object FixedFormatExtClass)
        {
            PdfFile.Write(OutputFileName, new[] { Path.GetFileName(FileName) });
        }

        public void Close() { }
    }

    public class Pages
    {
        /// <summary>
        /// Count is fixed at 1 in this stub whatever the opened drawing holds, whereas in Visio it
        /// is the number of pages.
        /// </summary>
        public int Count = 1;
    }
}
