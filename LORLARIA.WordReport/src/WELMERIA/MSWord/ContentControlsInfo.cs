/*
 * One tagged control found by GetContentControls: its tag value, a type string, and, for text
 * controls only, the SdtProperties whose parent receives fallback content.
 */
using DocumentFormat.OpenXml.Wordprocessing;

namespace WELMERIA.MSWord
{
    public class ContentControlsInfo
    {
        public string TagName
        {
            get;
            set;
        }
        public string ControlType
        {
            get;
            set;
        }
        public SdtProperties ControlProperties
        {
            get;
            set;
        }
    }
}
