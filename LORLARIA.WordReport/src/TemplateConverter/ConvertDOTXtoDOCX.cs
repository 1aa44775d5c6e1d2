/*
 * Turns a Word template into an ordinary Word document at a new path. The template bytes are
 * copied into a memory stream through CopyStream, and the package in that stream is opened for
 * editing. It is switched to the document type and given a relationship that points back to the
 * template. Once the package is disposed, the changed bytes are written to the destination.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System;
using System.IO;

namespace TemplateConverter
{
    public class ConvertDOTXtoDOCX
    {
        public static void Convert(string templatePath, string destinationPath)
        {
            // Copy the template to memory
            MemoryStream documentStream;
            using (Stream templateStream = File.OpenRead(templatePath))
            {
                documentStream = new MemoryStream((int)templateStream.Length);
                CopyStream(templateStream, documentStream);
                // CopyStream leaves the position at the end, so it is reset to let the package be
                // read from its first byte.
                documentStream.Position = 0;
            }

            // Open and change the document type to a word document.
            using (var wordDocument = WordprocessingDocument.Open(documentStream, true))
            {
                // Change the type from WordprocessingDocumentType.Template to WordprocessingDocumentType.Document
                wordDocument.ChangeDocumentType(WordprocessingDocumentType.Document);                
                var mainPart = wordDocument.MainDocumentPart;
                // templatePath has to be absolute, because a relative path makes the Uri
                // constructor throw, and the template must already have a settings part.
                mainPart.DocumentSettingsPart.AddExternalRelationship(
                    // Missing from DocumentFormat.OpenXml for some reason
                    "http://schemas.openxmlformats.org/officeDocument/2006/relationships/attachedTemplate", 
                    new Uri(templatePath, UriKind.Absolute));
                mainPart.Document.Save();
            }

            if (File.Exists(destinationPath))
            {
                File.Delete(destinationPath);
            }

            // ToArray runs after the using block so that the bytes include everything disposal
            // flushed, and a MemoryStream still returns its contents once closed.
            File.WriteAllBytes(destinationPath, documentStream.ToArray());
        }

        public static void CopyStream(Stream source, Stream target)
        {
            if (source != null)
            {
                // WriteTo copies the whole buffer whatever its Position, while the loop below
                // reads from the current position; a null source copies nothing.
                if (source is MemoryStream)
                {
                    ((MemoryStream)source).WriteTo(target);
                }
                else
                {
                    byte[] buffer = new byte[2048];
                    int length = buffer.Length;
                    int bytesRead;
                    while ((bytesRead = source.Read(buffer, 0, length)) != 0)
                    {
                        target.Write(buffer, 0, bytesRead);
                    }
                }
            }
        }
    }
}
