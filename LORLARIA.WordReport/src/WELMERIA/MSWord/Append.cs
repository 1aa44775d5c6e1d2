using System.Collections.Generic;
using LORLARIA.WordReport.GeneratePDF;

namespace WELMERIA.MSWord
{
    /// <summary>
    /// Merges a Word file and already converted companions into a single PDF.
    /// </summary>
    public class Append
    {       
        /// <summary>
        /// To append Multiple Files to Source File
        /// </summary>
        /// <param name="sourceFile">source file name with Full path</param>
        /// <param name="filesList">Files to append to source file</param>
        /// <returns>PDF FileName</returns>
        public  string AppendDocument(string sourceFile, string[] filesList)
        {
            // Only the source file is converted here; each file in filesList is expected to
            // already exist as a PDF next to its docx.
            sourceFile = GeneratePDF.PrintFile(sourceFile);
            List<string> pdfFile = new List<string>();
            pdfFile.Add(sourceFile.Replace(".docx", ".pdf"));

            foreach (string file in filesList)
            {
                // Replace changes every occurrence of ".docx" in the path, not just the extension.
                string f = file.Replace(".docx", ".pdf");
                pdfFile.Add(f);
            }

            LORLARIA.WordReport.WelmeriaPDFGenerate pdf = new LORLARIA.WordReport.WelmeriaPDFGenerate();
            // The result is the file name returned by CombineMultiplePDFs.
            return pdf.CombineMultiplePDFs(pdfFile.ToArray(), "");
        }
    }
}
