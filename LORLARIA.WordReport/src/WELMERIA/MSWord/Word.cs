#region Namespace and Dependencies


using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PI.TranslationLayer;

#endregion

namespace WELMERIA.MSWord
{
    /// <summary>
    /// Helpers for combining Word documents.
    /// </summary>
    public class Word
    {
        private const string AltChunkStaticName = "AltChunkId_";


        /// <summary>
        /// Merge new word document to existing word document
        /// </summary>
        /// <param name="mainDoc">Main WordprocessingDocument</param>
        /// <param name="docPath">Path of the new document to be merged</param>
        /// <param name="oInsertPart">Reference of the element after which we want to import section</param>
        /// <param name="altChkId">Unique ID of this chunk</param>
        /// 
        public static void MergeDocument(WordprocessingDocument mainDoc, string docPath, OpenXmlElement oInsertPart, string altChkId)
        {
            // An empty path or chunk id is rejected the same way as a null.
            if (mainDoc == null || string.IsNullOrEmpty(docPath) || oInsertPart == null || string.IsNullOrEmpty(altChkId))
                throw new ArgumentNullException();

            // The part id and the altChunk id must be the same string, or the chunk will not
            // resolve to its content.
            string altChunkId = string.Concat(AltChunkStaticName, altChkId);

            MainDocumentPart mPart = mainDoc.MainDocumentPart;

            AltChunk altChunk = new AltChunk();

            // The file's bytes are stored as an import part; Word converts them into document
            // content when it opens the file.
            AlternativeFormatImportPart iPart = mPart.AddAlternativeFormatImportPart(AlternativeFormatImportPartType.WordprocessingML, altChunkId);

            Stream st = File.Open(docPath, FileMode.Open);
            using (st)
            {
                iPart.FeedData(st);
            }

            altChunk.Id = altChunkId;

            // Both inserts go directly after the parent element, so the later altChunk lands ahead
            // of the break. The final order is parent, merged document, then page break.
            oInsertPart.Parent.InsertAfterSelf(new Paragraph(new Run(new Break() { Type = BreakValues.Page })));

            oInsertPart.Parent.InsertAfterSelf(altChunk);

            // Saves the main part's XML; the package itself is written when mainDoc is saved or
            // disposed.
            mPart.Document.Save();
        }

    }


    public class WordProcessing : WordprocessingDocument
    {

    }
}
