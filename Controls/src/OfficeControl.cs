using Utils;
using ValueObject;

namespace Controls
{
    public class OfficeControl
    {
        /// <summary>
        /// False for a file type that none of Config's lists covers.
        /// </summary>
        public bool Check(SourceFile file)
        {
            string[] lists = { Config.Images, Config.Pdf, Config.Video, Config.Word, Config.PowerPoint, Config.Visio, Config.Excel };
            foreach (string list in lists)
            {
                if (Function.InString(file.Extension, list)) return true;
            }
            return false;
        }
    }
}
