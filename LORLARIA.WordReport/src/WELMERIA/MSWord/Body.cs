/*
 * Builds a Word paragraph that holds a single inline picture. Each constructor copies an image
 * file's bytes into the given image part and reads its pixel size. It then wraps a drawing that
 * references the part by imagePartID in one run and appends that run to itself. The first
 * constructor can give a sequence of pictures the same size: it records the size of a first-column
 * image through its ref parameters and reuses that size for later images, while the second
 * constructor always uses the size it is given.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml;
using Drawing = DocumentFormat.OpenXml.Drawing;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;

namespace WELMERIA.MSWord
{
    public class Body : Paragraph
    {
        /// <summary>
        /// cxHeight is written to Cx, the horizontal extent, and cyWidth to Cy, the vertical one,
        /// both in EMU. intprevheight and intprevWeight carry the recorded size from one call to
        /// the next, so callers must pass the same variables for every picture in the sequence.
        /// </summary>
        public Body(ImagePart imagePart, string imagePartID, string imagePath, string imageDescription, long cxHeight,
            long cyWidth, bool booFirstCol, ref long intprevheight, ref long intprevWeight)
        {
            // These start at 100 so that an empty image file, for which GenerateImagePart changes
            // nothing, is not treated as small and keeps the size passed in.
            long imageWidthEMU = 100;
            long imageHeightEMU = 100;
            bool isSmall = false;
            GenerateImagePart(imagePart, imagePath, ref imageWidthEMU, ref imageHeightEMU);

            // A picture under 50 pixels wide gets its own width of pixels times 10500 EMU, for
            // example 40 pixels giving 420000.
            if (imageWidthEMU < 50)
            {
                isSmall = true;
                cxHeight = imageWidthEMU * 10500;
            }

            // The height check is separate, so a picture can be small in one direction only;
            // isSmall is still set and blocks reuse of the recorded size.
            if (imageHeightEMU < 50)
            {
                isSmall = true;
                cyWidth = imageHeightEMU * 10500;
            }

            //Fix the image size for the first col
            if (booFirstCol)
            {
                // A first-column call records its size, including any small-image scaling, so that
                // later calls can copy it.
                intprevheight = cxHeight;
                intprevWeight = cyWidth;
            }
            else if(intprevheight > 0 && !isSmall)
            {
                // A later picture takes the recorded size only when a size has been recorded and
                // the picture is not small. For example, after a first column of 2000000 by
                // 1500000, a normal picture gets 2000000 by 1500000 whatever it was passed, while
                // a 30-pixel-high one keeps its scaled height of 315000.
                cxHeight = intprevheight;
                cyWidth = intprevWeight;
            }

            #region add Image to Run
            // The same Cx and Cy go into both the inline Extent and the Transform2D Extents, and
            // the two must stay equal for the picture to fill its frame unscaled.
            Run run = new Run(
                      new RunProperties(new NoProof()),
                      new DocumentFormat.OpenXml.Wordprocessing.Drawing(
                        new DW.Inline(
                          new DW.Extent() { Cx = cxHeight, Cy = cyWidth },
                          new DW.EffectExtent()
                          {
                              LeftEdge = 0L,
                              TopEdge = 0L,
                              RightEdge = 0L,
                              BottomEdge = 0L
                          },
                          new DW.DocProperties()
                          {
                              Id = (UInt32Value)1U,
                              Name = "Picture 0",
                              Description = imageDescription
                          },
                          new DW.NonVisualGraphicFrameDrawingProperties(
                            new Drawing.GraphicFrameLocks() { NoChangeAspect = true }),
                          new Drawing.Graphic(
                            new Drawing.GraphicData(
                              new Pic.Picture(
                                new Pic.NonVisualPictureProperties(
                                  new Pic.NonVisualDrawingProperties()
                                  {
                                      Id = (UInt32Value)0U,
                                      Name = imageDescription
                                  },
                                  new Pic.NonVisualPictureDrawingProperties()),
                                new Pic.BlipFill(
                                  new Drawing.Blip(
                                    new Drawing.BlipExtensionList(
                                      new Drawing.BlipExtension()
                                      {
                                          Uri =
                                            "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                      })
                                 )
                                  {
                                      // imagePartID has to be the relationship id under which
                                      // imagePart is reached from the part holding this paragraph,
                                      // so that the picture resolves to the bytes written by
                                      // GenerateImagePart.
                                      Embed = imagePartID,
                                      CompressionState =
                                      Drawing.BlipCompressionValues.Print
                                  },
                                  new Drawing.Stretch(
                                    new Drawing.FillRectangle())),
                                new Pic.ShapeProperties(
                                  new Drawing.Transform2D(
                                    new Drawing.Offset() { X = 0L, Y = 0L },
                                        new Drawing.Extents() { Cx = cxHeight, Cy = cyWidth }),
                                  new Drawing.PresetGeometry(
                                    new Drawing.AdjustValueList()
                                  )
                                  { Preset = Drawing.ShapeTypeValues.Rectangle }))
                            )
                            { Uri =
                              "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                        )
                        {
                            // Zero distances on every side keep text flush against the inline
                            // picture.
                            DistanceFromTop = (UInt32Value)0U,
                            DistanceFromBottom = (UInt32Value)0U,
                            DistanceFromLeft = (UInt32Value)0U,
                            DistanceFromRight = (UInt32Value)0U,                            
                        }));

            #endregion
            // The run is the paragraph's only child added here, so each Body holds one picture.
            this.Append(run);            
        }

        /// <summary>
        /// This constructor places the picture at exactly cxHeight by cyWidth EMU, with no
        /// small-image scaling and no shared size.
        /// </summary>
        public Body(ImagePart imagePart, string imagePartID, string imagePath, string imageDescription, long cxHeight, long cyWidth)
        {
            long imageWidthEMU = 100;
            long imageHeightEMU = 100;

            // The call is still needed to write the file's bytes into imagePart.
            GenerateImagePart(imagePart, imagePath, ref imageWidthEMU, ref imageHeightEMU);

            #region add Image to Run
            // This drawing is the same as the first constructor's except for a left effect extent
            // of 19050 EMU.
            Run run = new Run(
                      new RunProperties(new NoProof()),
                      new DocumentFormat.OpenXml.Wordprocessing.Drawing(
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
                          {
                              Id = (UInt32Value)1U,
                              Name = "Picture 0",
                              Description = imageDescription
                          },
                          new DW.NonVisualGraphicFrameDrawingProperties(
                            new Drawing.GraphicFrameLocks() { NoChangeAspect = true }),
                          new Drawing.Graphic(
                            new Drawing.GraphicData(
                              new Pic.Picture(
                                new Pic.NonVisualPictureProperties(
                                  new Pic.NonVisualDrawingProperties()
                                  {
                                      Id = (UInt32Value)0U,
                                      Name = imageDescription
                                  },
                                  new Pic.NonVisualPictureDrawingProperties()),
                                new Pic.BlipFill(
                                  new Drawing.Blip(
                                    new Drawing.BlipExtensionList(
                                      new Drawing.BlipExtension()
                                      {
                                          Uri =
                                            "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                      })
                                 )
                                  {
                                      Embed = imagePartID,
                                      CompressionState =
                                      Drawing.BlipCompressionValues.Print
                                  },
                                  new Drawing.Stretch(
                                    new Drawing.FillRectangle())),
                                new Pic.ShapeProperties(
                                  new Drawing.Transform2D(
                                    new Drawing.Offset() { X = 0L, Y = 0L },
                                        new Drawing.Extents() { Cx = cxHeight, Cy = cyWidth }),
                                  new Drawing.PresetGeometry(
                                    new Drawing.AdjustValueList()
                                  )
                                  { Preset = Drawing.ShapeTypeValues.Rectangle }))
                            )
                            { Uri =
                              "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                        )
                        {
                            DistanceFromTop = (UInt32Value)0U,
                            DistanceFromBottom = (UInt32Value)0U,
                            DistanceFromLeft = (UInt32Value)0U,
                            DistanceFromRight = (UInt32Value)0U,
                        }));

            #endregion
            this.Append(run);
        }

        /// <summary>
        /// An empty file writes nothing and leaves both sizes unchanged; a missing file makes the
        /// FileInfo length lookup throw.
        /// </summary>
        private void GenerateImagePart(OpenXmlPart part, string imageFilePath, ref long imageWidthEMU, ref long imageHeightEMU)
        {
            if (new System.IO.FileInfo(imageFilePath).Length > 0)
            {
                byte[] ImgData;
                System.Drawing.Bitmap bitmap;
                using (System.IO.FileStream stream = System.IO.File.OpenRead(imageFilePath))
                {
                    // The read leaves the stream at the end, so it is rewound before the Bitmap
                    // reads it.
                    ImgData = new byte[stream.Length];
                    stream.Read(ImgData, 0, ImgData.Length);
                    stream.Position = 0;
                    bitmap = new System.Drawing.Bitmap(stream);
                    
                    stream.Dispose();
                }

                // These are pixel counts from the decoded bitmap, and the constructors compare
                // them with 50 and multiply them into EMU.
                imageWidthEMU = bitmap.Width;
                imageHeightEMU = bitmap.Height;

                // The raw file bytes are written unchanged, so the file must be of the image type
                // the part was created with.
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(part.GetStream()))
                {
                    writer.Write(ImgData);
                    // Flushing before the writer is disposed makes sure every byte reaches the
                    // part stream.
                    writer.Flush();
                }
            }
        }
    }
}
