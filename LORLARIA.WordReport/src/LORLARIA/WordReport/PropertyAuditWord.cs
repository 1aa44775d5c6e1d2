/*
 * Declares two plain data containers used in property audit reporting. InspectionAssetDetails
 * holds an inspected asset's identifiers, its descriptive texts, and its result, license and
 * certification values. DOCUMENTPRESENT pairs a document's ID and description with a flag saying
 * whether it is present.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfSharp;
using WELMERIA;
using WELMERIA.Utilities;
using System.Data.SqlClient;
using LORLARIA.TranslationLayer;

namespace LORLARIA.WordReport
{
    public class InspectionAssetDetails
    {
        public long InspectionAssetID { get; set; }
        public long AssetID { get; set; }
        public long BrandID { get; set; }
        public long AssetCategoryID { get; set; }
        public long ProducerID { get; set; }
        public string AssetCode { get; set; }
        public string AssetDescription { get; set; }
        public string AssetSealType { get; set; }
        public string ProducerDescription { get; set; }
        public string CategoryDescription { get; set; }
        public string BrandDescription { get; set; }

        public string Result { get; set; }

        public string AssetLicenseNumber { get; set; }

        public string CertificationLevel { get; set; }
    }

    /// <summary>
    /// The flag records presence alone; the ID and DESCRIPTION identify which document is meant.
    /// </summary>
    public class DOCUMENTPRESENT
    {
        public long ID { get; set; }
        public string DESCRIPTION { get; set; }
        public bool isDocumentPresent { get; set; }
    }
}
