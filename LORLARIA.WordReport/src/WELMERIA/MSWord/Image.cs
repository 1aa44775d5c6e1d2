/*
 * Builds inline Open XML picture elements for Word documents and lays image files out as table
 * cells. Image parts are added to the main document part with a JPEG content type, and their
 * relationship id becomes the Blip's Embed value. GenerateImagePart copies a file's bytes into a
 * part and reports the bitmap's pixel size through its two ref arguments. The sizing overload of
 * DrawingElement lets a caller keep pictures in one row the same size by passing the first
 * column's extents back in for later columns. ImagePrinting groups a dictionary of file names and
 * labels into two-column tables inserted before the parent of a given element, and ImagePrint
 * scales one image into a fixed box for a single cell.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Configuration;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using DocumentFormat.OpenXml.Wordprocessing;
using PI.TranslationLayer;
using LORLARIA.WordReport;
using System.Drawing;


namespace WELMERIA.MSWord
{
    /// <summary>
    /// Has no fields, so every method works only on its arguments and the document it is given.
    /// </summary>
    public class Image
    {
        #region ImagePartRun
        /// <summary>
        /// Writes the file into the given part and wraps an inline picture in a run with proofing
        /// turned off. Both the extent and the shape transform take cxHeight as Cx, the horizontal
        /// extent in DrawingML, and cyWidth as Cy, the vertical extent, in EMUs.
        /// </summary>
        Run ImagePartRun(ImagePart imagePart, string imagePartID, string imagePath, string imageDescription, Int64 cxHeight, Int64 cyWidth)
        {
            Int64 intheight = 100, intwidth = 100;
            // Fills the part with the file's bytes, so the relationship id used below refers to
            // real image data.
            GenerateImagePart(imagePart, imagePath, ref intheight, ref intwidth);
            return new Run(
                new RunProperties(new NoProof()),
                new Drawing(
                 new DW.Inline(
                new DW.Extent() { Cx = cxHeight, Cy = cyWidth },
                new DW.EffectExtent()
                {
                    LeftEdge = 19050L,
                    TopEdge = 0L,
                    RightEdge = 0L,
                    BottomEdge = 0L
                },
                new DW.DocProperties()
                { Id = (UInt32Value)1U, Name = "Picture 0", Description = imageDescription },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
                new A.Graphic(
                new A.GraphicData(
                new PIC.Picture(
                new PIC.NonVisualPictureProperties(
                new PIC.NonVisualDrawingProperties()
                { Id = (UInt32Value)0U, Name = imageDescription },
                new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(
                new A.Blip(
                new A.BlipExtensionList(new A.BlipExtension() { Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}" })
                )
                {
                    // Embed must be the relationship id of the same part that GenerateImagePart
                    // filled; an id from any other part would show that part's picture instead.
                    Embed = imagePartID,
                    CompressionState =
                A.BlipCompressionValues.Print
                },
                new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(
                new A.Transform2D(
                new A.Offset() { X = 0L, Y = 0L },
                new A.Extents()
                { Cx = cxHeight, Cy = cyWidth }),
                new A.PresetGeometry(
                new A.AdjustValueList()
                ) { Preset = A.ShapeTypeValues.Rectangle }))
                ) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                )
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U })
                );
        }
        /// <summary>
        /// Builds an inline picture for a table cell and settles its size against the row's first
        /// column. Images narrower or shorter than 50 pixels are drawn at 10500 EMU per pixel on
        /// that axis and flagged as actual size. A first-column call stores its extents in
        /// intprevheight and intprevWeight. Later columns reuse those stored extents unless they
        /// were drawn at actual size or nothing was stored yet.
        /// </summary>
        public Drawing DrawingElement(ImagePart imagePart, string imagePartID, string imagePath, string imageDescription, Int64 cxHeight, Int64 cyWidth, bool booFirstCol, ref Int64 intprevheight, ref Int64 intprevWeight)
        {
            Int64 intheight = 100, intwidth = 100;
            bool booactual = false;

            GenerateImagePart(imagePart, imagePath, ref intwidth, ref intheight);
            // For example, a 40 × 300 pixel image has width 40 < 50, so Cx becomes 40 × 10500 =
            // 420000 EMU. Its height of 300 keeps the passed cyWidth, and booactual stops the
            // stored first-column size from replacing either value.
            if (intwidth < 50)
            {
                booactual = true;
                cxHeight = intwidth * 10500;
            }
            if (intheight < 50)
            {
                booactual = true;
                cyWidth = intheight * 10500;
            }
            // The caller must pass the same ref variables to each call in a row, because the first
            // column's chosen extents, including any small-image override, become the reference
            // for the columns after it.
            if (booFirstCol)
            {
                intprevheight = cxHeight;
                intprevWeight = cyWidth;
            }
            else
            {
                // A stored value above 0 means a first-column call has already run; with 0 the
                // passed extents are kept unchanged.
                if (intprevheight > 0 && booactual == false)
                {
                    cxHeight = intprevheight;
                    cyWidth = intprevWeight;
                }
            }
            return new Drawing(
                 new DW.Inline(
                new DW.Extent() { Cx = cxHeight, Cy = cyWidth },
                new DW.EffectExtent()
                {
                    LeftEdge = 19050L,
                    TopEdge = 0L,
                    RightEdge = 0L,
                    BottomEdge = 0L
                },
                new DW.DocProperties()
                { Id = (UInt32Value)1U, Name = "Picture 0", Description = imageDescription },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
                new A.Graphic(
                new A.GraphicData(
                new PIC.Picture(
                new PIC.NonVisualPictureProperties(
                new PIC.NonVisualDrawingProperties()
                { Id = (UInt32Value)0U, Name = imageDescription },
                new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(
                new A.Blip(
                new A.BlipExtensionList(new A.BlipExtension() { Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}" })
                )
                {
                    Embed = imagePartID,
                    CompressionState =
                A.BlipCompressionValues.Print
                },
                new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(
                new A.Transform2D(
                new A.Offset() { X = 0L, Y = 0L },
                new A.Extents()
                { Cx = cxHeight, Cy = cyWidth }),
                new A.PresetGeometry(
                new A.AdjustValueList()
                ) { Preset = A.ShapeTypeValues.Rectangle }))
                ) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                )
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }
        /// <summary>
        /// Adds its own JPEG-typed image part on every call and fills it from imagePath.
        /// imageHeight is written as Cx, the horizontal extent, and imageWidth as Cy. The picture
        /// name and description are the fixed text "imageDescription", and unlike the other
        /// builders the Blip has no extension list.
        /// </summary>
        public Drawing DrawingElement(WordprocessingDocument document, string imagePath, Int64 imageHeight, Int64 imageWidth)
        {
            ImagePart imagePart = document.MainDocumentPart.AddImagePart("image/jpeg");
            String imagePartID = document.MainDocumentPart.GetIdOfPart(imagePart);
            Int64 intheight = 100, intwidth = 100;
            GenerateImagePart(imagePart, imagePath, ref intheight, ref intwidth);
            return new Drawing(
                 new DW.Inline(
                new DW.Extent() { Cx = imageHeight, Cy = imageWidth },
                new DW.EffectExtent()
                {
                    LeftEdge = 19050L,
                    TopEdge = 0L,
                    RightEdge = 0L,
                    BottomEdge = 0L
                },
                new DW.DocProperties()
                { Id = (UInt32Value)1U, Name = "Picture 0", Description = "imageDescription" },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
                new A.Graphic(
                new A.GraphicData(
                new PIC.Picture(
                new PIC.NonVisualPictureProperties(
                new PIC.NonVisualDrawingProperties()
                { Id = (UInt32Value)0U, Name = "imageDescription" },
                new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(
                new A.Blip()
                {
                    Embed = imagePartID,
                    CompressionState =
                A.BlipCompressionValues.Print
                },
                new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(
                new A.Transform2D(
                new A.Offset() { X = 0L, Y = 0L },
                new A.Extents()
                { Cx = imageHeight, Cy = imageWidth }),
                new A.PresetGeometry(
                new A.AdjustValueList()
                ) { Preset = A.ShapeTypeValues.Rectangle }))
                ) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                )
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U
                });
        }

        /// <summary>
        /// Reads the whole file into memory, then decodes the same stream as a Bitmap to get its
        /// dimensions. It writes the bytes unchanged into the part's stream. The first ref receives
        /// the pixel width and the second the pixel height, whatever the variables are called at
        /// the call site. A missing file or an undecodable image throws before anything is written
        /// to the part.
        /// </summary>
        void GenerateImagePart(OpenXmlPart part, string imageFilePath, ref Int64 imageWidthEMU, ref Int64 imageHeightEMU)
        {
            byte[] imageBytes;
            Bitmap img;
            using (FileStream fileStream = System.IO.File.OpenRead(imageFilePath))
            {
                imageBytes = new byte[fileStream.Length];
                fileStream.Read(imageBytes, 0, imageBytes.Length);
                // Rewinding is needed because the read above left the position at the end, where
                // Bitmap would find no data to decode.
                fileStream.Position = 0;
                img = new Bitmap(fileStream);
            }
            // These are pixel counts, not EMUs; DrawingElement turns them into EMUs with its 10500
            // factor only when they are under 50.
            imageWidthEMU = img.Width;
            imageHeightEMU = img.Height;
            // Write the image bytes to the image part stream
            using (BinaryWriter sw = new BinaryWriter(part.GetStream()))
            {
                sw.Write(imageBytes);
                sw.Flush();
            }
        }
        #endregion

        #region Images in table rows

        /// <summary>
        /// Lays images out two per row in tables, each wrapped in a new paragraph and placed before
        /// the parent of xElement. Keys are file names under the Images\Execution folder of the
        /// configured DocumentFileLocation, and values are optional labels. When any label in a row
        /// is non-blank, a second row of label cells follows the image row. A cell is produced only
        /// for an allowed extension whose file exists and is non-empty.
        /// </summary>
        public void ImagePrinting(
                    WordprocessingDocument oDocument, OpenXmlElement xElement,
                    Dictionary<string, string> images)
        {
            List<string> answerLables = new List<string>();

            Table oTable;
            int noOfcol = 2;
            TableRow oRow = new TableRow();
            String extension;
            int index;
            int imageCount = 0;
            long actualWidth1, actualHeight1;
            String imageFolder, FilePath1;
            int k = 0;
            Paragraph qParagraph1 = new Paragraph();
            // With a single entry the first table gets the narrower "4500" width; any other count
            // starts with "9000".
            if (images.Count == 1)
            {
                oTable = new Table("4500", 2);
            }
            else
            {
                oTable = new Table("9000", 2);
            }

            // The setting is concatenated directly, so it must already end with a path separator
            // for the folder path to be valid.
            imageFolder = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
            int imagekeycount = 0;
            // Get the each image path                  
            foreach (KeyValuePair<string, string> answerItemImage in images)
            {
                ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                String imagePartID = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                // Get the file extension 
                index = answerItemImage.Key.LastIndexOf(".");
                // An index of 0, meaning a leading dot, is treated like no dot at all, so the key
                // gets ".jpg" as its extension.
                if (index <= 0)
                    extension = ".jpg";
                else
                    extension = answerItemImage.Key.Remove(0, index);
                // Only allowed image extensions
                if (LORLARIA.WordReport.Utilities.GetExtension().Contains(extension.ToLower().ToString()))
                {
                    // This first pass only counts keys with an allowed extension and does not
                    // check the files. The count therefore also includes files that the second
                    // pass skips.
                    imagekeycount++;
                }
            }
            // With fewer than two allowed images, the row width drops to that count, so a lone
            // image closes its row after one cell.
            if (imagekeycount < noOfcol)
                noOfcol = imagekeycount;

            // imageremain counts the allowed images not yet placed and goes down only when a file
            // exists and is non-empty.
            int imageremain = imagekeycount;
            foreach (KeyValuePair<string, string> answerItemImage in images)
            {
                ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                String imagePartID = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                // Get the file extension 
                index = answerItemImage.Key.LastIndexOf(".");
                if (index <= 0)
                    extension = ".jpg";
                else
                    extension = answerItemImage.Key.Remove(0, index);
                // k counts every dictionary entry, allowed or not, and is compared with
                // imagekeycount further down.
                k++;
                // Only allowed image extensions
                if (LORLARIA.WordReport.Utilities.GetExtension().Contains(extension.ToLower().ToString()))
                {
                    if (index <= 0)
                        FilePath1 = imageFolder + answerItemImage.Key + extension;
                    else
                        FilePath1 = imageFolder + answerItemImage.Key;

                    // Check whether the file exists                                
                    if (File.Exists(FilePath1))
                    {
                        // Zero-length files are skipped along with missing ones, so they add
                        // neither a cell nor a label.
                        if (new FileInfo(FilePath1).Length > 0)
                        {
                            imageremain--;
                            // Add the image                                                
                            actualWidth1 = 0;
                            actualHeight1 = 0;


                            TableCell entrycell = new TableCell(imagePart, imagePartID, FilePath1,
                            answerItemImage.Key, true, ref actualWidth1, ref actualHeight1);
                            oRow.Append(entrycell);

                            // Print the label text                                      
                            answerLables.Add(
                                string.IsNullOrEmpty(answerItemImage.Value)
                                ? "" : answerItemImage.Value.PadLeft(10));

                            // Once imageCount reaches noOfcol the row is full, and the table is
                            // emitted together with its label row.
                            imageCount++;
                            if (noOfcol == imageCount)
                            {
                                oTable.Append(oRow);
                                //Print the label text 

                                if (answerLables.Where(a => a.Trim().Length > 0).Count() > 0)
                                {
                                    // The label row has one cell per image in the same order.
                                    // Labels are padded on the left to 10 characters, and a row
                                    // whose labels are all blank is left out.
                                    oRow = new TableRow();
                                    foreach (String answerLabel in answerLables)
                                    {
                                        entrycell = new TableCell(answerLabel, false);
                                        oRow.Append(entrycell);
                                    }
                                    oTable.Append(oRow);
                                }
                                answerLables = new List<String>();
                                qParagraph1.AppendWithoutRun(oTable);
                                // Each table goes into its own paragraph directly before
                                // xElement's parent. Every later insertion lands after the earlier
                                // ones, so the tables keep dictionary order.
                                xElement.Parent.InsertBeforeSelf(qParagraph1);

                                imageCount = 0;
                                // For example, with five entries that are all allowed and present,
                                // entries 1–2 and 3–4 fill rows. After the second row k is 4,
                                // which equals 5 − 1, so the next table uses the "4500" width for
                                // the lone fifth image.
                                if (imagekeycount > 2 && imagekeycount % 2 == 1 && k == (imagekeycount - 1))
                                {
                                    oTable = new Table("4500", 2);
                                }
                                else
                                {
                                    oTable = new Table("9000", 2);
                                }
                                qParagraph1 = new Paragraph();
                                oRow = new TableRow();
                            }
                            // Continuing that example, after the fourth image imageremain is 1 and
                            // 5 is odd, so noOfcol becomes 1 and the fifth image is emitted as a
                            // one-cell row.
                            if (imageremain == 1 && imagekeycount % 2 == 1)
                                noOfcol = 1;
                        }
                    }
                }
            }
            // Emits a partly filled row, which happens when skipped files leave fewer images than
            // the row width after the last entry.
            if (imageCount > 0)
            {
                oTable.Append(oRow);
                if (answerLables.Where(a => a.Trim().Length > 0).Count() > 0)
                {
                    oRow = new TableRow();
                    foreach (String answerLabel in answerLables)
                    {
                        oRow.Append(new TableCell(answerLabel, false));
                    }
                    oTable.Append(oRow);
                }
                qParagraph1.AppendWithoutRun(oTable);
                xElement.Parent.InsertBeforeSelf(qParagraph1);
            }
        }
        /// <summary>
        /// Builds one cell holding the image named by the key under path, scaled to fit a fixed
        /// 1999531 × 2332784 box while keeping its aspect ratio. The same extension rules as
        /// ImagePrinting apply. A bare TableCell is returned when the extension is not allowed or
        /// the file is missing or empty.
        /// </summary>
        public TableCell ImagePrint(WordprocessingDocument document, KeyValuePair<string, string> answerItemImage, String path)
        {
            TableCell entrycell = new TableCell();
            int index;
            String extension = String.Empty;
            String FilePath1 = String.Empty;
            long actualWidth1, actualHeight1;
            ImagePart imagePart = document.MainDocumentPart.AddImagePart("image/jpeg");
            String imagePartID = document.MainDocumentPart.GetIdOfPart(imagePart);
            // Get the file extension 
            index = answerItemImage.Key.LastIndexOf(".");
            if (index <= 0)
                extension = ".jpg";
            else
                extension = answerItemImage.Key.Remove(0, index);
            // Only allowed image extensions
            if (LORLARIA.WordReport.Utilities.GetExtension().Contains(extension.ToLower().ToString()))
            {
                // path is concatenated directly, so it must end with a separator; a key with no
                // dot gets ".jpg" appended here.
                if (index <= 0)
                    FilePath1 = path + answerItemImage.Key + extension;
                else
                    FilePath1 = path + answerItemImage.Key;

                // Check whether the file exists                                
                if (File.Exists(FilePath1))
                {
                    if (new FileInfo(FilePath1).Length > 0)
                    {
                        Bitmap bm = (Bitmap)Bitmap.FromFile(FilePath1);
                        long width = 1999531; long height = 2332784;
                        // For example, a 1000 × 500 pixel image gives ratioX = 1999.531 and ratioY
                        // = 4665.568. The smaller ratio yields 1999531 × 999765, so the width
                        // fills the box and the height stays inside it.
                        double ratioX = (double)(width) / bm.Width;
                        double ratioY = (double)(height) / bm.Height;
                        double ratioUsed = Math.Min(ratioX, ratioY); // to get th smaller ratio so that the image remains inside Rectangle's area

                        // The casts truncate toward zero. Both results are at most the box sizes,
                        // so they fit in int.
                        width = (int)(bm.Width * ratioUsed);
                        height = (int)(bm.Height * ratioUsed);
                        actualWidth1 = 50;
                        actualHeight1 = 50;

                        // Add the image  
                        entrycell = new TableCell(imagePart, imagePartID, FilePath1, answerItemImage.Key, true, width, height, ref actualWidth1, ref actualHeight1);
                    }

                }
            }
            return entrycell;
        }
        #endregion
    }
}
