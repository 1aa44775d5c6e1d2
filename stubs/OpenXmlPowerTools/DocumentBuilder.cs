// Stand-in for OpenXmlPowerTools, a library that no package registry serves here: builds one Word
// document from several (DocumentBuilder with a list of Source, each a WmlDocument), handed on to
// DocumentFormat.OpenXml. The body of each source is appended to the first, with the images and
// hyperlinks it refers to; styles, numbering, headers and footers come from the first source.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Blip = DocumentFormat.OpenXml.Drawing.Blip;
using ImageData = DocumentFormat.OpenXml.Vml.ImageData;

namespace OpenXmlPowerTools
{
    /// <summary>
    /// A Word document held as bytes, with the name it was read from.
    /// </summary>
    public class WmlDocument
    {
        public WmlDocument(string fileName)
            : this(fileName, File.ReadAllBytes(fileName))
        {
        }

        public WmlDocument(string fileName, byte[] byteArray)
        {
            FileName = fileName;
            DocumentByteArray = byteArray;
        }

        public string FileName { get; private set; }

        public byte[] DocumentByteArray { get; private set; }

        public void SaveAs(string fileName)
        {
            File.WriteAllBytes(fileName, DocumentByteArray);
        }
    }

    /// <summary>
    /// One document to build from; with keepSections its own page setup stays with its part.
    /// </summary>
    public class Source
    {
        public Source(WmlDocument source)
            : this(source, false)
        {
        }

        public Source(WmlDocument source, bool keepSections)
        {
            WmlDocument = source;
            KeepSections = keepSections;
        }

        public WmlDocument WmlDocument { get; private set; }

        public bool KeepSections { get; private set; }
    }

    public static class DocumentBuilder
    {
        /// <summary>
        /// Writes to fileName the first source followed by the body of each of the others.
        /// </summary>
        public static void BuildDocument(List<Source> sources, string fileName)
        {
            BuildDocument(sources).SaveAs(fileName);
        }

        public static WmlDocument BuildDocument(List<Source> sources)
        {
            using (MemoryStream target = new MemoryStream())
            {
                byte[] first = sources[0].WmlDocument.DocumentByteArray;
                target.Write(first, 0, first.Length);
                using (WordprocessingDocument targetDocument = WordprocessingDocument.Open(target, true))
                {
                    MainDocumentPart targetPart = targetDocument.MainDocumentPart;
                    Body targetBody = targetPart.Document.Body;
                    foreach (Source source in sources.Skip(1))
                    {
                        using (MemoryStream stream = new MemoryStream(source.WmlDocument.DocumentByteArray, false))
                        using (WordprocessingDocument sourceDocument = WordprocessingDocument.Open(stream, false))
                        {
                            Append(targetPart, targetBody, sourceDocument.MainDocumentPart, source.KeepSections);
                        }
                    }
                    targetPart.Document.Save();
                }
                return new WmlDocument(null, target.ToArray());
            }
        }

        private static void Append(MainDocumentPart targetPart, Body targetBody, MainDocumentPart sourcePart, bool keepSections)
        {
            SectionProperties targetSection = targetBody.Elements<SectionProperties>().LastOrDefault();
            if (keepSections && targetSection != null)
            {
                // The part so far keeps its page setup: its section ends in a paragraph.
                targetBody.InsertBefore(new Paragraph(new ParagraphProperties((SectionProperties)targetSection.CloneNode(true))), targetSection);
            }
            foreach (OpenXmlElement element in sourcePart.Document.Body.Elements())
            {
                if (element is SectionProperties)
                {
                    if (keepSections && targetSection != null)
                    {
                        targetSection.Remove();
                        targetSection = (SectionProperties)element.CloneNode(true);
                        targetBody.Append(targetSection);
                    }
                    continue;
                }
                OpenXmlElement copy = element.CloneNode(true);
                CopyReferencedParts(copy, targetPart, sourcePart);
                if (targetSection != null)
                {
                    targetBody.InsertBefore(copy, targetSection);
                }
                else
                {
                    targetBody.Append(copy);
                }
            }
        }

        // Images and hyperlinks are referred to by relationship id: each gets a new id in the
        // target, pointing at a copy of the image or at the same address.
        private static void CopyReferencedParts(OpenXmlElement copy, MainDocumentPart targetPart, MainDocumentPart sourcePart)
        {
            foreach (Blip blip in copy.Descendants<Blip>().Where(b => b.Embed != null))
            {
                blip.Embed = CopyImage(blip.Embed.Value, targetPart, sourcePart) ?? blip.Embed.Value;
            }
            foreach (ImageData imageData in copy.Descendants<ImageData>().Where(d => d.RelationshipId != null))
            {
                imageData.RelationshipId = CopyImage(imageData.RelationshipId.Value, targetPart, sourcePart) ?? imageData.RelationshipId.Value;
            }
            foreach (Hyperlink hyperlink in copy.Descendants<Hyperlink>().Where(h => h.Id != null))
            {
                HyperlinkRelationship relationship = sourcePart.HyperlinkRelationships.FirstOrDefault(r => r.Id == hyperlink.Id.Value);
                if (relationship != null)
                {
                    hyperlink.Id = targetPart.AddHyperlinkRelationship(relationship.Uri, relationship.IsExternal).Id;
                }
            }
        }

        private static string CopyImage(string relationshipId, MainDocumentPart targetPart, MainDocumentPart sourcePart)
        {
            ImagePart sourceImage = sourcePart.Parts.Where(p => p.RelationshipId == relationshipId).Select(p => p.OpenXmlPart).OfType<ImagePart>().FirstOrDefault();
            if (sourceImage == null)
            {
                return null;
            }
            ImagePart targetImage = targetPart.AddImagePart(sourceImage.ContentType);
            using (Stream data = sourceImage.GetStream())
            {
                targetImage.FeedData(data);
            }
            return targetPart.GetIdOfPart(targetImage);
        }
    }
}
