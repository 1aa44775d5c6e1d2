/*
 * Holds the settings for one named placeholder's replacement content, which can be text, an image
 * file or a DataTable with a style name; the constructor starts it as a non-image with automatic
 * table width.
 */
using System.IO;
using WELMERIA.Utilities;
using System.Data;
using System.Drawing;
using Microsoft.Office.Interop.Word;

namespace WELMERIA.MSWord
{
    public class PlaceholdersParam
    {
        public PlaceholdersParam()
        {
            IsImage = false;
            Table_Width = TablesWidth.Auto;
        }

        public enum TablesWidth
        {
            Auto,
            Percent100,
            CustomWidth
        }

        public TablesWidth Table_Width { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public FileInfo Image { get; set; }
        public bool IsImage { get; set; }
        public bool IsQRCodeImage { get; set; }
        /// <summary>
        /// IsTable and IsQRCodeImage are not set in the constructor, so they start false.
        /// </summary>
        public bool IsTable { get; set; }
        public string StyleName { get; set; }
        public DataTable Table { get; set; }
    }
}
