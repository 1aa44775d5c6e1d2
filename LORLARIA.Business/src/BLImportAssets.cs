/*
 * Imports product assets from an uploaded Excel sheet and also lists and deletes past import runs.
 * SaveAssetsImport drives the import: it rejects a file name that was already used and then
 * rejects a sheet with no data rows. Next, ValidateTemplateXLData fills the public G_validate
 * fields from the header row, and any message stops the run. GetXLData then loads the data rows
 * into a DataTable. Each row finds or creates its category and asset, then stores best-buy and
 * best-of-test seal dates and writes a per-row status and description. The run's counts are saved
 * through the data layer and the annotated table goes to WriteXLDate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using LORLARIA.Entity;
using LORLARIA.Data;
using CH.Business;


using System.IO;
using OfficeOpenXml;
using System.Data;
using OfficeOpenXml.Drawing;


namespace LORLARIA.Business
{
    /// <summary>
    /// Header-check results and header labels live in public instance fields, so
    /// ValidateTemplateXLData must run on the same instance before SaveAssetsImport reads those
    /// fields. The class reads ImportColumn, the C_ header names and the Excel helpers together, so
    /// column order must stay in step across all three.
    /// </summary>
    public class BLImportAssets : InspectionImportPRIVATE
    {

        /// <summary>
        /// Data-layer object behind every lookup and save in this class: import records,
        /// categories, brands, asset codes, seal-date uniqueness and the file-name count.
        /// </summary>
        private readonly IDLImportAssets _IDLImportAssets;

        /// <summary>
        /// Builds the data-layer dependency itself, so each instance gets its own DLImportAssets.
        /// </summary>
        public BLImportAssets()
        {
            _IDLImportAssets = new DLImportAssets();
        }

        /// <summary>
        /// One-based column positions in the sheet, matching Excel's column numbering. Code that
        /// reads a DataRow subtracts 1 to get the zero-based ItemArray index. For example, Brand =
        /// 4 becomes index 3. The member count (11) also sizes the extra column in the helpers and
        /// is passed to WriteXLDate.
        /// </summary>
        private enum ImportColumn
        {
            CategoryName = 1,
            ICRTCode = 2,
            Model = 3,
            Brand = 4,
            DatePublicationTested = 5,
            BestBuy = 6,
            BestOfTest = 7,
            PriceFork = 8,
            Segment = 9,
            URLProductPicture = 10,
            URLProductSheet = 11
        }

        /// <summary>
        /// Expected header names, read from translation once when the object is built. They serve
        /// as DataTable column names and as the targets of the header check. The check lowercases
        /// the sheet header and removes its spaces, then compares it with these values exactly.
        /// With the default texts, a header such as "Category Name" becomes "categoryname" and
        /// matches.
        /// </summary>
        public string C_CategoryName = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSCategoryName", "categoryname");
        public string C_Code = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSIcrtCode", "icrtcode");
        public string C_Model = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSModel", "model");
        public string C_Brand = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSBrand", "brand");
        /// <summary>
        /// Its default is "datepublicationastested", so a header like "Date Publication As Tested"
        /// normalises to a match.
        /// </summary>
        public string C_PublicationDate = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSPublicationDate", "datepublicationastested");
        /// <summary>
        /// Labels placed in front of row messages about the best-buy and best-of-test columns. For
        /// example, "&lt;G_bestBuyDate&gt; is not a featured date…". They are not translation
        /// lookups like the C_ fields.
        /// </summary>
        public string G_bestBuyDate;
        public string G_bestOfTestDate;
        public string C_PriceFork = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSPriceFork", "pricefork");
        public string C_Segment = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSSegment", "segment");
        public string C_URLProductPicture = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSProductPicture", "urlproductpicture");
        public string C_URLProductSheet = LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSProductSheet", "urlproductsheet");
        /// <summary>
        /// Raw, un-normalised text of the fifth header cell, as ValidateTemplateXLData captured it.
        /// Row messages about an unparseable publication date quote it, so they show the user's own
        /// header wording.
        /// </summary>
        public string G_TestedPublicationDate;

        /// <summary>
        /// Per-header problem messages written by ValidateTemplateXLData. An empty string means
        /// that header passed. SaveAssetsImport treats any non-empty one among the nine it checks
        /// as a reason to reject the file.
        /// </summary>
        public string G_validateCategoryName = string.Empty;
        public string G_validateCode = string.Empty;
        public string G_validateModel = string.Empty;
        public string G_validateBrand = string.Empty;
        public string G_validatePublicationDate = string.Empty;
        public string G_validateBestBuy = string.Empty;
        public string G_validateBestTest = string.Empty;
        public string G_validatePriceFork = string.Empty;
        public string G_validateSegment = string.Empty;
        public string G_validateURLProductPicture = string.Empty;
        public string G_validateURLProductSheet = string.Empty;

        /// <summary>
        /// Used to get the current date-time for a client. The result stamps the import record, new
        /// categories and new asset masters.
        /// </summary>
        private BaseBusiness objBase = new BaseBusiness();

        /// <summary>
        /// Returns one page of past import runs. jtStartIndex and jtPageSize go straight to the
        /// data layer, which also sets recordcount through the ref parameter. Each entity is copied
        /// into an ImportAssets view model. Search and the date range filter in the data layer, not
        /// here.
        /// </summary>
        public List<ImportAssets> GetAllImportAssetsPaging(int clientId, int languageId, int verticalId, int jtStartIndex, int jtPageSize, ref long recordcount,
            string Search, DateTime ImportFromDate, DateTime ImportToDate)
        {
            try
            {
                pidevEntities dataContext = new pidevEntities();
                List<ImportAssets> lstImportAssets = new List<ImportAssets>();

                // ErrorMessage is the translation of FileStatus, which serves as both the key and
                // the fallback text. A status such as "-6000" that has no translation entry
                // therefore shows as the raw status string.
                lstImportAssets = _IDLImportAssets.GetAllImportAssetsPaging(clientId, Search, ImportFromDate, ImportToDate, jtStartIndex, jtPageSize, ref recordcount)
                    .Select(a => new ImportAssets
                    {
                        ID = a.ID,
                        FileName = a.FileName,
                        FileCode = a.FileCode,
                        SuccessCount = a.SuccessCount,
                        ErrorCount = a.ErrorCount,
                        FileStatus = a.FileStatus,
                        CreatedDate = a.CreatedDate,
                        CreatedUserId = a.CreatedUserId,
                        UserName = a.UserName,
                        ErrorMessage = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, a.FileStatus, a.FileStatus)
                    }).ToList();

                return lstImportAssets;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped through ExceptionContainer.PIException and tagged
                // with the method name, so callers get one error shape.
                throw ExceptionContainer.PIException(ex, "GetAllImportAssetsPaging");
            }
        }
        /// <summary>
        /// Deletes one import-run record by ID. It returns true only after Remove is called. An
        /// unknown ID raises a "Record not Found" error and returns nothing.
        /// </summary>
        public bool DeleteImportAssets(int ID)
        {
            try
            {
                PI_ImportAssets objImportAssets = new PI_ImportAssets();
                // The result is checked for null on the next line, which is how a missing ID is
                // detected.
                objImportAssets = _IDLImportAssets.GetImportAssetsbyID(ID);
                if (objImportAssets != null)
                {
                    // Removal goes through the data layer, and nothing here touches the imported
                    // assets or seals themselves.
                    _IDLImportAssets.Remove(objImportAssets);

                    return true;
                }
                else
                    throw ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteImportAssets");
                
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // The not-found error is raised inside the try block, so it reaches the caller
                // through one of these two catch blocks.
                throw ex;
            }
            catch (Exception ex)
            {
                // Wraps unexpected failures with the method name for the caller.
                throw ExceptionContainer.PIException(ex, "DeleteImportAssets");
            }
        }
        /// <summary>
        /// Imports one uploaded workbook. It returns false, with msgUpload set, when the file name
        /// was used before, when the sheet has no data rows, or when headers fail validation. In
        /// those cases nothing is saved. Otherwise it processes each row, saves an import record
        /// with the success and error counts, and returns true even if some rows failed. msgUpload
        /// then says whether errors occurred. The workbook is read three times: once for the
        /// dimension check, once for headers and once for data.
        /// </summary>
        public bool SaveAssetsImport(int ClientID, int verticalId, int languageId, string filepath, string filename, string fileExtn, string SourceFile, int userId, ref string msgUpload)
        {
            try
            {
                DataTable objdataTb = new DataTable();
                PI_ImportAssets objPIImportAssets = new PI_ImportAssets();

                // Row counters. success counts rows that finished without an error; danger counts
                // rows that ended with an error or threw a non-fault exception.
                int success = 0;
                int danger = 0;
                // Resolves the business-vertical key for this client and vertical. It is stored on
                // the import record saved at the end.
                long businessVerticalsId = new BLBusinessVerticals().GetBusinessVerticalId(ClientID, verticalId);

                // FileCode holds the name checked for duplicates below, and FileName holds the
                // source file name used to build the path.
                objPIImportAssets.FileCode = filename;
                objPIImportAssets.FileName = SourceFile;
                objPIImportAssets.SuccessCount = success;
                objPIImportAssets.ErrorCount = danger;
                objPIImportAssets.ID_BusinessVerticals = businessVerticalsId;
                objPIImportAssets.CreatedUserId = userId;
                // The record is filled now but saved only after every row has run. The zero counts
                // set here are replaced by the final totals.
                objPIImportAssets.CreatedDate = objBase.GetCurrentDateTime(ClientID);

                // Plain concatenation with no separator added, so filepath must already end with a
                // directory separator for the path to resolve.
                string strfilepath = filepath + SourceFile;

                // Any existing import with the same filename makes the whole call fail early,
                // before the workbook is opened.
                if (ImportUploadFileExistCount(filename) > 0)
                {
                    msgUpload = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportFileNameAlreadyExist", "Imported File name already exists. Please use another name");
                    return false;
                }

                string msgError = string.Empty;
                bool blnerror = false;
                FileInfo file = new FileInfo(strfilepath);
                DataTable dt = new DataTable();

                // Opens the package only to inspect the sheet's used range. The header check and
                // the data load each open the file again.
                ExcelWorksheet worksheet = new ExcelPackage(file).Workbook.Worksheets[1];
                // Dimension is null for an empty sheet. An End.Row of 1 means only the header row
                // exists. Either way there is nothing to import and the method returns false.
                if (worksheet.Dimension == null || worksheet.Dimension.End.Row < 2)
                {
                    msgUpload = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetsNoDataToImport", "No data to import!");
                    return false;
                }
               
                // Must run before the check below. It is what fills the G_validate fields and
                // G_TestedPublicationDate, which later row messages use.
                ValidateTemplateXLData(strfilepath);
                // Nine header messages are tested here. G_validateBestBuy and G_validateBestTest
                // are not part of this check.
                if (!string.IsNullOrEmpty(G_validateCategoryName) || !string.IsNullOrEmpty(G_validateCode) || !string.IsNullOrEmpty(G_validateModel) || !string.IsNullOrEmpty(G_validateBrand)
                    || !string.IsNullOrEmpty(G_validatePublicationDate) || !string.IsNullOrEmpty(G_validatePriceFork) || !string.IsNullOrEmpty(G_validateSegment)
                    || !string.IsNullOrEmpty(G_validateURLProductPicture) || !string.IsNullOrEmpty(G_validateURLProductSheet))
                {
                    // Builds one message: the translated "valid template" text, then each
                    // non-empty header problem, each followed by a blank line. For example, a
                    // wrong Brand header adds "<header> is not a valid column header… brand".
                    msgUpload = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_PleaseImportValidTemplate", "Please import valid template") + "\n\n"
                          + (!string.IsNullOrEmpty(G_validateCategoryName) ? G_validateCategoryName + "\n\n" : string.Empty)
                          + (!string.IsNullOrEmpty(G_validateCode) ? G_validateCode + "\n\n" : string.Empty)
                            + (!string.IsNullOrEmpty(G_validateModel) ? G_validateModel + "\n\n" : string.Empty)
                              + (!string.IsNullOrEmpty(G_validateBrand) ? G_validateBrand + "\n\n" : string.Empty)
                                + (!string.IsNullOrEmpty(G_validatePublicationDate) ? G_validatePublicationDate + "\n\n" : string.Empty)
                                  + (!string.IsNullOrEmpty(G_validatePriceFork) ? G_validatePriceFork + "\n\n" : string.Empty)
                                    + (!string.IsNullOrEmpty(G_validateSegment) ? G_validateSegment + "\n\n" : string.Empty)
                                      + (!string.IsNullOrEmpty(G_validateURLProductPicture) ? G_validateURLProductPicture + "\n\n" : string.Empty)
                                  + (!string.IsNullOrEmpty(G_validateURLProductSheet) ? G_validateURLProductSheet + "\n\n" : string.Empty);
                    return false;
                }

                // Produces one DataRow per sheet row from row 2 onward. It includes the "Upload
                // Status" and "Upload Description" columns that this loop fills for the result
                // file.
                objdataTb = GetXLData(strfilepath);

                // Each row either counts once toward success or danger, or throws a fault that
                // ends the whole import before any counts are saved.
                foreach (DataRow row in objdataTb.Rows)
                {
                    try
                    {
                        // Reset for every row, because the error flag is shared by all checks
                        // within one row.
                        blnerror = false;
                        // The enum is one-based and ItemArray zero-based. CategoryName = 1 reads
                        // index 0.
                        string strCategory = Convert.ToString(row.ItemArray[(int)ImportColumn.CategoryName - 1]);
                        long categoryId = 0;

                        // A category name is mandatory, and an empty one fails the row at once.
                        if (strCategory != string.Empty)
                        {
                            // Looks the category up by its text, where 0 means not found. A known
                            // name reuses the existing ID.
                            categoryId = _IDLImportAssets.CheckAssetCategoryExists(Convert.ToString(row.ItemArray[(int)ImportColumn.CategoryName - 1]));
                            if (categoryId == 0)
                            {
                                // An unknown category is created on the fly with an empty code,
                                // active and owned by this client, vertical and user. Its new ID
                                // is used for the asset below.
                                BLAssetCategory objBLAssetCategory = new BLAssetCategory();
                                AssetCategory objAssetCategory = new AssetCategory();

                                objAssetCategory.ID = 0;
                                objAssetCategory.Code = string.Empty;
                                objAssetCategory.Description = Convert.ToString(row.ItemArray[(int)ImportColumn.CategoryName - 1]);
                                objAssetCategory.Active = true;
                                objAssetCategory.ClientID = ClientID;
                                objAssetCategory.VerticalID = verticalId;
                                objAssetCategory.CreationDate = objBase.GetCurrentDateTime(ClientID);
                                objAssetCategory.CreatorUserId = userId;

                                // Returns the ID of the saved category, which becomes the asset's
                                // category key.
                                categoryId = objBLAssetCategory.SaveAssetCategoryForImport(ClientID, languageId, verticalId, userId, objAssetCategory);
                               
                            }
                        }
                        else
                        {
                            // Missing category: the row is marked as an error, counted, and
                            // skipped without touching brand, asset or seals.
                            blnerror = true;
                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                            row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportMandatoryFieldsMissing", "Mandatory Fields are missing!.The mandatory fields are Asset Category, Asset Number, Asset Description and Brand."); ;
                            danger++;
                            continue;
                        }

                        // Brand is mandatory and must already exist. Unlike a category, a brand is
                        // never created by this import.
                        string strBrand = Convert.ToString(row.ItemArray[(int)ImportColumn.Brand - 1]);
                        PI_Brand brandDetails = new PI_Brand();

                        if (strBrand != string.Empty)
                        {
                            // Null from this lookup means the brand is unknown, which fails the
                            // row with "Brand does not exists".
                            brandDetails = _IDLImportAssets.CheckBrandExists(strBrand);
                            if (brandDetails == null)
                            {
                                blnerror = true;
                                row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_BrandNotExists", "Brand does not exists, please create it before uploading"); ;
                                danger++;
                                continue;
                            }
                        }
                        else
                        {
                            // Empty brand cell: same mandatory-fields error and skip as a missing
                            // category.
                            blnerror = true;
                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                            row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportMandatoryFieldsMissing", "Mandatory Fields are missing!.The mandatory fields are Asset Category, Asset Number, Asset Description and Brand."); ;
                            danger++;
                            continue;
                        }

                        // Stays 0 unless an asset is found or created. When it is 0, the seal
                        // section further down is skipped entirely.
                        long assetMasterId = 0;
                        // If the brand was found but its ID is not positive, this block is
                        // skipped. assetMasterId then stays 0, and the row's outcome rests only on
                        // the publication-date check.
                        if (brandDetails != null && brandDetails.ID > 0)
                        {
                            string strcode = Convert.ToString(row.ItemArray[(int)ImportColumn.ICRTCode - 1]);
                            string strDesc = Convert.ToString(row.ItemArray[(int)ImportColumn.Model - 1]);
                            // Both the code column and the model column are required before any
                            // asset lookup.
                            if (strcode != string.Empty && strDesc != string.Empty)
                            {
                                // Looks an existing asset up by the code cell only. A match reuses
                                // that asset as it is, and this row's model, price fork, segment
                                // and URL values are not applied to it.
                                assetMasterId = _IDLImportAssets.CheckAssetDescriptionOrCodeExists(Convert.ToString(row.ItemArray[(int)ImportColumn.ICRTCode - 1]));
                                if (assetMasterId == 0)
                                {
                                    // No asset has this code, so a new master is built from the
                                    // row with the brand's entity and the category resolved above.
                                    BLAssets objBLAssets = new BLAssets();
                                    AssetMaster objAssetMaster = new AssetMaster();

                                    objAssetMaster.ID = 0;
                                    objAssetMaster.ID_PI_AssetCategory = categoryId;
                                    objAssetMaster.ID_PI_Brand = brandDetails.ID;
                                    objAssetMaster.ID_PI_Entity = brandDetails.ID_PI_Entity;
                                    objAssetMaster.Code = Convert.ToString(row.ItemArray[(int)ImportColumn.ICRTCode - 1]);
                                    objAssetMaster.Description = Convert.ToString(row.ItemArray[(int)ImportColumn.Model - 1]);
                                    objAssetMaster.Active = true;
                                    objAssetMaster.CreatedDate = objBase.GetCurrentDateTime(ClientID);
                                    objAssetMaster.CreatedUserId = userId;
                                    objAssetMaster.ClientID = ClientID;
                                    objAssetMaster.VerticalID = verticalId;
                                    // Copied as cell text. An empty cell here stores an empty
                                    // string.
                                    objAssetMaster.PriceFork = Convert.ToString(row.ItemArray[(int)ImportColumn.PriceFork - 1]);
                                    objAssetMaster.Segments = Convert.ToString(row.ItemArray[(int)ImportColumn.Segment - 1]);
                                    objAssetMaster.URLProductPicture = Convert.ToString(row.ItemArray[(int)ImportColumn.URLProductPicture - 1]);
                                    objAssetMaster.URLProductSheet = Convert.ToString(row.ItemArray[(int)ImportColumn.URLProductSheet - 1]);

                                    // The returned ID links the seal dates below to the new asset.
                                    assetMasterId = objBLAssets.SaveAssetMaster(objAssetMaster);
                                }
                            }
                            else
                            {
                                // Empty code or model: mandatory-fields error, counted, row
                                // skipped.
                                blnerror = true;
                                row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportMandatoryFieldsMissing", "Mandatory Fields are missing!.The mandatory fields are Asset Category, Asset Number, Asset Description and Brand."); ;
                                danger++;
                                continue;
                            }
                           
                        }
                       
                        // Text of the PriceFork cell, passed as the last argument to each seal
                        // insert below.
                        string firstDate = Convert.ToString(row.ItemArray[(int)ImportColumn.PriceFork - 1]);
                      
                        // The publication date is optional. An empty cell leaves publicationdate
                        // null, which later reaches the seal inserts as DateTime.MinValue through
                        // GetValueOrDefault.
                        string publicationDateTemp = Convert.ToString(row.ItemArray[(int)ImportColumn.DatePublicationTested - 1]);
                        DateTime publicationDateTime;
                        DateTime? publicationdate = null;
                        string publicationDateerror = string.Empty;

                        // Only a non-empty cell is parsed. TryParse follows the current culture,
                        // so a value such as "03/04/2024" can read differently on servers set to
                        // different cultures.
                        if (!string.IsNullOrEmpty(Convert.ToString(row.ItemArray[(int)ImportColumn.DatePublicationTested - 1])))
                        {
                            if (DateTime.TryParse(publicationDateTemp, out publicationDateTime))
                            {
                                // Runs only after TryParse succeeded on the same text, so this
                                // conversion sees a value already known to parse.
                                publicationdate = Convert.ToDateTime(row.ItemArray[(int)ImportColumn.DatePublicationTested - 1]);
                            }
                            else
                            {
                                // A bad publication date marks the row as an error but does not
                                // skip it. Seals are still processed, and this description stays
                                // unless a later branch replaces it.
                                blnerror = true;
                                row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_DateFormatValidationForPublicationDate", "Please enter valid date format for")+ " " + G_TestedPublicationDate;
                                // Suffix of the form " - Please enter valid date format for
                                // <header>". It is added to later seal messages so a later,
                                // replacing description still reports the bad publication date.
                                publicationDateerror = " - " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_DateFormatValidationForPublicationDate", "Please enter valid date format for") + " " + G_TestedPublicationDate;
                            }
                        }
                        else
                        {
                            publicationdate = null;
                        }

                         // The seal section needs an asset. Rows without one skip it and keep
                         // whatever flags and messages they have so far.
                         if (assetMasterId > 0)
                        {
                            BLSeals objBLSeals = new BLSeals();
                            string bestbuyDate = Convert.ToString(row.ItemArray[(int)ImportColumn.BestBuy - 1]);
                            DateTime bestbuyDateTime;   

                            // Outcome flags for the two seal columns, which drive the combined
                            // message chosen further down. For best buy they mean:
                            // bnotFeaturedBestBuy, the cell is empty;
                            // bnonOrvalidOrDuplicateBestBuy, the text did not parse as a date;
                            // bnonOrvalidBestBuy, the insert call returned false;
                            // bDuplicateBestBuy, a record for this asset, seal and date already
                            // exists; bDateUpdatedForBestBuy, the insert succeeded.
                            bool bnonOrvalidOrDuplicateBestBuy = false;
                            bool bDateUpdatedForBestBuy = false;
                            bool bnotFeaturedBestBuy = false;

                            bool bnonOrvalidBestBuy = false;
                            // Best-of-test counterparts. bnotFeaturedBestTest means empty.
                            // bnonOrvalidOrDuplicateBestTest means the text did not parse.
                            // bnonOrvalidBestTest means the insert returned false.
                            // bDateUpdatedForBestTest means the insert succeeded. The duplicate
                            // case for best of test is bnonOrvalidBestBuyTest, declared below.
                            bool bnonOrvalidOrDuplicateBestTest = false;
                            bool bnonOrvalidBestTest = false;
                            bool bDateUpdatedForBestTest = false;
                            bool bnotFeaturedBestTest = false;

                            bool bDuplicateBestBuy = false;
                            bool bnonOrvalidBestBuyTest = false;

                            // An empty best-buy cell is not an error on its own. It only sets
                            // bnotFeaturedBestBuy, and the row fails later only if best of test is
                            // empty too.
                            if (!string.IsNullOrEmpty(Convert.ToString(row.ItemArray[(int)ImportColumn.BestBuy - 1])))
                            {
                                if (DateTime.TryParse(bestbuyDate, out bestbuyDateTime))
                                {
                                    // Resolves the seal ID by its fixed code. The best-of-test
                                    // branch below uses a different code, so each column maps to
                                    // its own seal.
                                    long sealId = objBLSeals.GetSealIdByCode("EA");
                                    DateTime sealdate = Convert.ToDateTime(row.ItemArray[(int)ImportColumn.BestBuy - 1]);

                                    // A result of 0 means this asset has no record for this seal
                                    // on this date. Only then is an insert attempted, so
                                    // re-importing the same row reports a duplicate instead of
                                    // inserting twice.
                                    if (CheckAssetDescriptionUniqueBySealDate(assetMasterId, sealId, sealdate) == 0)
                                    {
                                        // Insert with the asset, seal, date, client, user,
                                        // publication date and price-fork text. A false result,
                                        // rather than an exception, marks the date as not
                                        // accepted.
                                        if (!objBLSeals.GetSealIdCheckAndInsertSeal(assetMasterId, sealId, sealdate, ClientID, userId, publicationdate.GetValueOrDefault(), firstDate))
                                        {
                                            // Rejected insert: the row gets a "not a featured
                                            // date" description with any publication-date suffix
                                            // added.
                                            bnonOrvalidBestBuy = true;

                                            blnerror = true;
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                        else
                                        {
                                            // Success is only recorded in the flag. The row's
                                            // final status comes from blnerror after both columns
                                            // are handled.
                                            bDateUpdatedForBestBuy = true;
                                        }
                                    }
                                    else
                                    {
                                        // This asset already has a seal record with this date, so
                                        // nothing is inserted and the duplicate message is set.
                                        bDuplicateBestBuy = true;

                                        blnerror = true;
                                        row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                        row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestBuy", "Duplicate Assets are not allowed!. Asset code and best buy date should have a unique record!");
                                    }
                                }
                                else
                                {
                                    // Text that does not parse as a date. The fallback text
                                    // includes G_bestBuyDate, and a translation entry for the key
                                    // replaces that fallback.
                                    bnonOrvalidOrDuplicateBestBuy = true;

                                    blnerror = true;
                                    row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                    row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_DateFormatValidation", "Please enter valid DateFormat for " + G_bestBuyDate); ; ;
                                }
                            }
                            else
                            {
                                // Cell empty. No call is made, and the flag feeds the empty-cell
                                // handling below.
                                bnotFeaturedBestBuy = true;
                            }

                            // Same flow as best buy for the best-of-test column, reusing the same
                            // out variable for TryParse.
                            string bestOfTestDate = Convert.ToString(row.ItemArray[(int)ImportColumn.BestOfTest - 1]);
                            if (!string.IsNullOrEmpty(Convert.ToString(row.ItemArray[(int)ImportColumn.BestOfTest - 1])))
                            {
                                if (DateTime.TryParse(bestOfTestDate, out bestbuyDateTime))
                                {
                                    long bestTestsealId = objBLSeals.GetSealIdByCode("MT");
                                    DateTime bestTestsealdate = Convert.ToDateTime(row.ItemArray[(int)ImportColumn.BestOfTest - 1]);

                                    // Uniqueness is checked per seal, so the same date may exist
                                    // for best buy and best of test on one asset.
                                    if (CheckAssetDescriptionUniqueBySealDate(assetMasterId, bestTestsealId, bestTestsealdate) == 0)
                                    {
                                        // Same insert call as best buy, with this column's seal ID
                                        // and date.
                                        if (!objBLSeals.GetSealIdCheckAndInsertSeal(assetMasterId, bestTestsealId, bestTestsealdate, ClientID, userId, publicationdate.GetValueOrDefault(), firstDate))
                                        {
                                            bnonOrvalidBestTest = true;

                                            blnerror = true;
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            // If best buy was also rejected, one message names
                                            // both column labels. Otherwise only the best-of-test
                                            // label is named.
                                            if (bnonOrvalidBestBuy)
                                            {
                                                string error = G_bestBuyDate + "," + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                                row["Upload Description"] = error;

                                            }
                                            else
                                            {
                                                string error = G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                                row["Upload Description"] = error;
                                            }
                                        }
                                        else
                                        {
                                            // Best-of-test insert succeeded, which can still sit
                                            // alongside a best-buy error from above.
                                            bDateUpdatedForBestTest = true;
                                        }
                                    }
                                    else
                                    {
                                        // Duplicate best-of-test date. If best buy was a duplicate
                                        // as well, a combined message names the code with both
                                        // dates. Otherwise the message names the best-test date
                                        // only.
                                        bnonOrvalidBestBuyTest = true;

                                        blnerror = true;
                                        row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                        if (bDuplicateBestBuy)
                                        {
                                            row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowed", "Duplicate Assets are not allowed!. Asset code, best buy date and best of test date should have a unique record!") + publicationDateerror;
                                        }
                                        else
                                        {
                                            row["Upload Description"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestTestDate", "Duplicate Assets are not allowed!. Asset code and best test date should have a unique record!") + publicationDateerror;
                                        }
                                    }
                                }
                                else
                                {
                                    // Unparseable best-of-test text. The publication-date suffix
                                    // is added to this message, unlike the best-buy case above.
                                    bnonOrvalidOrDuplicateBestTest = true;

                                    blnerror = true;
                                    row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                    string error = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_DateFormatValidation", "Please enter valid DateFormat for " + G_bestOfTestDate) + publicationDateerror;
                                    row["Upload Description"] = error;
                                }
                            }
                            else
                            {
                                // Empty best-of-test cell. It is an error only together with an
                                // empty best-buy cell.
                                bnotFeaturedBestTest = true;
                            }

                            // Both seal cells empty makes the row an error even when asset
                            // creation succeeded, because a row must carry at least one seal date.
                            bool isBothSealEmpty = false;
                            if (bnotFeaturedBestBuy && bnotFeaturedBestTest)
                            {
                                blnerror = true;
                                isBothSealEmpty = true;
                            }

                            // When the row has an error, this chain rewrites "Upload Description"
                            // into one combined message. The branches are tried in order and only
                            // the first match runs. Rows with no error skip the chain and keep the
                            // description they had.
                            if (blnerror)
                            {
                                // Both cells empty: the message names both column labels followed
                                // by "are empty!".
                                if (isBothSealEmpty)
                                {
                                    row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                    string error = G_bestBuyDate + ", " + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsEmpty", "are empty!") + publicationDateerror;
                                    row["Upload Description"] = error;
                                }
                                else if (bnotFeaturedBestBuy || bnotFeaturedBestTest)
                                {
                                    // Example: best buy empty and best of test "abc" gives
                                    // "<G_bestOfTestDate> is not an valid date format!" plus any
                                    // publication-date suffix.
                                    if (bnotFeaturedBestBuy)
                                    {
                                        if (bnonOrvalidOrDuplicateBestTest)
                                        {

                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }

                                    // Mirror case: best of test empty and best buy unparseable
                                    // names only the best-buy label.
                                    if (bnotFeaturedBestTest)
                                    {
                                        if (bnonOrvalidOrDuplicateBestBuy)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }
                                }
                                else if (bnonOrvalidOrDuplicateBestBuy && bnonOrvalidOrDuplicateBestTest)
                                {
                                    row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                    string error = G_bestBuyDate + ", " + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + publicationDateerror;
                                    row["Upload Description"] = error;
                                }
                                else if (bnonOrvalidOrDuplicateBestBuy || bnonOrvalidOrDuplicateBestTest)
                                {
                                    // Best buy unparseable. Each test below looks at one
                                    // best-of-test outcome, and at most one of those flags can be
                                    // true.
                                    if (bnonOrvalidOrDuplicateBestBuy)
                                    {
                                        if (bDateUpdatedForBestTest)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + "-" + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsUpdated", "is updated!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }

                                        if (bnonOrvalidBestTest)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + "-" + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }

                                        if (bnonOrvalidBestBuyTest)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + "-" + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestTestDate", "Duplicate Assets are not allowed!. Asset code and best test date should have a unique record!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }
                                    else
                                    {
                                        if (bDateUpdatedForBestBuy)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsUpdated", "is updated!") + "-" + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }

                                        if (bnonOrvalidBestBuy)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + "-" + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }

                                        if (bDuplicateBestBuy)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestBuy", "Duplicate Assets are not allowed!. Asset code and best buy date should have a unique record!")
                                                + "-" + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsDateFormatError", "is not an valid date format!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }
                                }
                                else if (bDuplicateBestBuy && bnonOrvalidBestBuyTest)
                                {
                                    row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                    string error = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowed", "Duplicate Assets are not allowed!. Asset code, best buy date and best of test date should have a unique record!") + publicationDateerror;
                                    row["Upload Description"] = error;
                                }
                                else if (bDuplicateBestBuy || bnonOrvalidBestBuyTest)
                                {
                                    if (bDuplicateBestBuy)
                                    {
                                        if (bnotFeaturedBestTest)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestBuy", "Duplicate Assets are not allowed!. Asset code and best buy date should have a unique record!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                        else if (bDateUpdatedForBestTest)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestBuy", "Duplicate Assets are not allowed!. Asset code and best buy date should have a unique record!")
                                                + "-" + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsUpdated", "is updated!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                        else
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestBuy", "Duplicate Assets are not allowed!. Asset code and best buy date should have a unique record!")
                                                + "-" + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }

                                    if (bnonOrvalidBestBuyTest)
                                    {
                                        if (bnotFeaturedBestBuy)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestTestDate", "Duplicate Assets are not allowed!. Asset code and best test date should have a unique record!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                        else if (bDateUpdatedForBestBuy)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsUpdated", "is updated!")
                                                + "-" + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestTestDate", "Duplicate Assets are not allowed!. Asset code and best test date should have a unique record!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                        else
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!")
                                                + "-" + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_AssetDuplicateNotAllowedForBestTestDate", "Duplicate Assets are not allowed!. Asset code and best test date should have a unique record!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }
                                }
                                else if (bnotFeaturedBestBuy || bnotFeaturedBestTest)
                                {
                                    if (bnotFeaturedBestBuy)
                                    {
                                        if (!bDateUpdatedForBestTest)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }

                                    if (bnotFeaturedBestTest)
                                    {
                                        if (!bDateUpdatedForBestBuy)
                                        {
                                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                            string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                            row["Upload Description"] = error;
                                        }
                                    }
                                }
                                else if (bnonOrvalidBestBuy)
                                {
                                    // Both inserts returned false: both labels get "not a featured
                                    // date", joined by " - ".
                                    if (bnonOrvalidBestTest)
                                    {
                                        row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                        string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + " - " + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                        row["Upload Description"] = error;
                                    }
                                    else if (bDateUpdatedForBestTest)
                                    {
                                        row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                        string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") +
                                            " - " + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsUpdated", "is updated.") + publicationDateerror;
                                        row["Upload Description"] = error;
                                    }
                                    else
                                    {
                                        row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                        string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsUpdated", "is updated.") + " - " + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                        row["Upload Description"] = error;
                                    }
                                }
                                else if (bnonOrvalidBestTest)
                                {
                                    row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                                    string error = G_bestBuyDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsUpdated", "is updated.") + " - " + G_bestOfTestDate + " " + LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportAssetsNoChangesForSeals", "is not a featured date. so record is not updated!") + publicationDateerror;
                                    row["Upload Description"] = error;
                                }
                            }
                        }
                        
                        // Each row that reaches here counts exactly once. Rows that hit a continue
                        // above were already counted in danger.
                        if (blnerror)
                        {
                            danger++;
                        }
                        else
                        {
                            success++;
                        }

                        // The final status follows blnerror. A row with only a publication-date
                        // error still ends as "Error", with its earlier description kept.
                        if (!blnerror)
                        {
                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Success", "Success");
                        }
                        else
                        {
                            row["Upload Status"] = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "lbl_Error", "Error");
                        }
                    }
                    catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> exc)
                    {
                        row["Upload Description"] = exc.Detail.Message;
                        throw exc;
                    }
                    catch (Exception ex)
                    {
                        danger++;
                        row["Upload Description"] = ex.Message;
                    }
                }

                // Any failed row marks the whole run with status "-6000", otherwise "6000".
                // GetAllImportAssetsPaging later uses this value as its translation key.
                if (danger > 0)
                {
                    objPIImportAssets.FileStatus = (-6000).ToString();
                }

                else
                {
                    objPIImportAssets.FileStatus = 6000.ToString();
                }

                // Replaces the zeros set at the start with the real totals before saving.
                objPIImportAssets.SuccessCount = success;
                objPIImportAssets.ErrorCount = danger;
                // The returned ID is stored back on the entity. The record is only created after
                // all rows were processed.
                objPIImportAssets.ID = _IDLImportAssets.SaveImportAssets(objPIImportAssets);



                // Number of data columns (11). It is passed with the annotated table and the same
                // file path to WriteXLDate.
                int IMPORTASSETSColumCOunts = Enum.GetNames(typeof(ImportColumn)).Length;
                WriteXLDate(strfilepath, objdataTb, IMPORTASSETSColumCOunts);

                // Row errors don't make the call return false. They only change the message, which
                // tells the user to download the file to see the errors.
                if (danger > 0)
                {
                    msgUpload = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportSuccessWithError", "Import process completed with errors. Please download the excel file to view the errors.");
                }
                else
                {
                    msgUpload = LORLARIA.TranslationLayer.Translation.GetString(ClientID, verticalId, languageId, "msg_ImportSuccess", "File Imported Successfully");
                }

                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // Same two-tier handling as the other public methods: existing faults pass through
                // unchanged, others are wrapped with the method name.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveAssetsImport");
            }
        }

        /// <summary>
        /// Reads every row after the header into a DataTable with 14 columns. Indexes 0 to 10 hold
        /// the eleven data fields in ImportColumn order, index 11 holds an extra column named
        /// "00012", index 12 holds "Upload Status" and index 13 holds "Upload Description". Empty
        /// or missing cells are stored as empty strings, so later checks can compare with
        /// string.Empty. A sheet with no used range yields an empty table with no columns.
        /// </summary>
        private DataTable GetXLData(string strfilepath)
        {
            FileInfo file = new FileInfo(strfilepath);
            DataTable dt = new DataTable();

            // Opens the file separately from the other readers in this class, so the file must
            // still be at strfilepath at this point.
            ExcelWorksheet worksheet = new ExcelPackage(file).Workbook.Worksheets[1];
            if (worksheet.Dimension != null)
            {
                // Rows are read up to the last used row, but only the first eleven columns are
                // read, whatever the sheet's width.
                int maxRow = worksheet.Dimension.End.Row;
                int maxCol = worksheet.Dimension.End.Column;
                int rowIndex = 0;
                int colIndex = 0;

                BLChecklistConfiguration obj = new BLChecklistConfiguration();

                // Column order here must match ImportColumn, because SaveAssetsImport reads values
                // by ItemArray position, not by name.
                dt.Columns.Add(C_CategoryName);
                dt.Columns.Add(C_Code);
                dt.Columns.Add(C_Model);
                dt.Columns.Add(C_Brand);
                dt.Columns.Add(C_PublicationDate);
                // The two seal columns use fixed names, while the other nine use the translated
                // header names.
                dt.Columns.Add("BestBuy");
                dt.Columns.Add("BestOfTest");
                dt.Columns.Add(C_PriceFork);
                dt.Columns.Add(C_Segment);
                dt.Columns.Add(C_URLProductPicture);
                dt.Columns.Add(C_URLProductSheet);

                // With 11 enum members the loop runs once, for colIndex 12, and adds a single
                // column named "00012".
                int IMPORTASSETSColumCOunts = Enum.GetNames(typeof(ImportColumn)).Length;
                for (colIndex = IMPORTASSETSColumCOunts + 1; colIndex <= IMPORTASSETSColumCOunts + 1; colIndex++)
                {
                    string colName = "000" + colIndex.ToString();
                    dt.Columns.Add(colName);
                }

                // The two status columns are appended at ordinals 12 and 13, after the "00012"
                // column at 11. SetOrdinal keeps them there. SaveAssetsImport writes into them by
                // name.
                dt.Columns.Add("Upload Status", System.Type.GetType("System.String")).SetOrdinal(12);
                dt.Columns.Add("Upload Description", System.Type.GetType("System.String")).SetOrdinal(13);


                // Skip Header Row: Row 1

                for (rowIndex = 2; rowIndex <= maxRow; rowIndex++)
                {
                    // One DataRow per sheet row from row 2 on. Fully blank rows inside the used
                    // range still become rows, and these fail later as missing mandatory fields.
                    DataRow dr = dt.NewRow();
                    // A cell counts as filled only if its Value is non-null and its text is
                    // non-empty. Otherwise the column gets an empty string instead of DBNull.
                    if (worksheet.Cells[rowIndex, 1].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 1].Value.ToString()))
                    {
                        // The raw cell value is stored, not its display text, so dates reach the
                        // row in whatever form the cell value has.
                        dr[C_CategoryName] = worksheet.Cells[rowIndex, 1].Value;
                    }
                    else
                    {
                        dr[C_CategoryName] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 2].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 2].Value.ToString()))
                    {
                        dr[C_Code] = worksheet.Cells[rowIndex, 2].Value;
                    }
                    else
                    {
                        dr[C_Code] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 3].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 3].Value.ToString()))
                    {
                        dr[C_Model] = worksheet.Cells[rowIndex, 3].Value;
                    }
                    else
                    {
                        dr[C_Model] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 4].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 4].Value.ToString()))
                    {
                        dr[C_Brand] = worksheet.Cells[rowIndex, 4].Value;
                    }
                    else
                    {
                        dr[C_Brand] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 5].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 5].Value.ToString()))
                    {
                        dr[C_PublicationDate] = worksheet.Cells[rowIndex, 5].Value;
                    }
                    else
                    {
                        dr[C_PublicationDate] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 6].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 6].Value.ToString()))
                    {
                        dr["BestBuy"] = worksheet.Cells[rowIndex, 6].Value;
                    }
                    else
                    {
                        dr["BestBuy"] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 7].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 7].Value.ToString()))
                    {
                        dr["BestOfTest"] = worksheet.Cells[rowIndex, 7].Value;
                    }
                    else
                    {
                        dr["BestOfTest"] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 8].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 8].Value.ToString()))
                    {
                        dr[C_PriceFork] = worksheet.Cells[rowIndex, 8].Value;
                    }
                    else
                    {
                        dr[C_PriceFork] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 9].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 9].Value.ToString()))
                    {
                        dr[C_Segment] = worksheet.Cells[rowIndex, 9].Value;
                    }
                    else
                    {
                        dr[C_Segment] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 10].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 10].Value.ToString()))
                    {
                        dr[C_URLProductPicture] = worksheet.Cells[rowIndex, 10].Value;
                    }
                    else
                    {
                        dr[C_URLProductPicture] = string.Empty;
                    }

                    if (worksheet.Cells[rowIndex, 11].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 11].Value.ToString()))
                    {
                        dr[C_URLProductSheet] = worksheet.Cells[rowIndex, 11].Value;
                    }
                    else
                    {
                        dr[C_URLProductSheet] = string.Empty;
                    }

                    // Rows are added in sheet order, so the written-back results line up with the
                    // original rows.
                    dt.Rows.Add(dr);
                }

            }

            // The table comes back with empty status columns, which SaveAssetsImport fills row by
            // row.
            return dt;
        }

        /// <summary>
        /// Checks only the header row and records problems in the G_validate fields instead of
        /// returning them. A missing header cell gives "&lt;name&gt; header is missing". A
        /// mismatching one gives "&lt;actual&gt; is not a valid column header… &lt;expected&gt;".
        /// It also saves the raw fifth header into G_TestedPublicationDate for later date messages.
        /// It builds a DataTable the same way as GetXLData, but that table is never returned.
        /// </summary>
        private void ValidateTemplateXLData(string strfilepath)
        {
            FileInfo file = new FileInfo(strfilepath);
            DataTable dt = new DataTable();

            // Opens the workbook on its own, so SaveAssetsImport must call this before relying on
            // the header fields.
            ExcelWorksheet worksheet = new ExcelPackage(file).Workbook.Worksheets[1];
            // With an empty sheet nothing is assigned and every G_validate field keeps its value.
            // SaveAssetsImport already returns before this call when there is no data.
            if (worksheet.Dimension != null)
            {
                int maxRow = worksheet.Dimension.End.Row;
                int maxCol = worksheet.Dimension.End.Column;
                int rowIndex = 0;
                int colIndex = 0;

                BLChecklistConfiguration obj = new BLChecklistConfiguration();

                dt.Columns.Add(C_CategoryName);
                dt.Columns.Add(C_Code);
                dt.Columns.Add(C_Model);
                dt.Columns.Add(C_Brand);
                dt.Columns.Add(C_PublicationDate);
                dt.Columns.Add("BestBuy");
                dt.Columns.Add("BestOfTest");
                dt.Columns.Add(C_PriceFork);
                dt.Columns.Add(C_Segment);
                dt.Columns.Add(C_URLProductPicture);
                dt.Columns.Add(C_URLProductSheet);

                int IMPORTASSETSColumCOunts = Enum.GetNames(typeof(ImportColumn)).Length;
                for (colIndex = IMPORTASSETSColumCOunts + 1; colIndex <= IMPORTASSETSColumCOunts + 1; colIndex++)
                {
                    string colName = "000" + colIndex.ToString();
                    dt.Columns.Add(colName);
                }

                dt.Columns.Add("Upload Status", System.Type.GetType("System.String")).SetOrdinal(12);
                dt.Columns.Add("Upload Description", System.Type.GetType("System.String")).SetOrdinal(13);

                // The loop runs once, for rowIndex 1, the header row.
                for (rowIndex = 1; rowIndex <= 1; rowIndex++)
                {
                    dt.NewRow();
                    // The same non-null, non-empty test as GetXLData decides between a "header is
                    // missing" message and a name comparison.
                    if (worksheet.Cells[rowIndex, 1].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 1].Value.ToString()))
                    {
                        // The header is lowercased, trimmed and has its inner spaces removed
                        // before comparing. " Category  Name" becomes "categoryname", which
                        // matches the default C_CategoryName. Case and spacing mistakes pass,
                        // while spelling differences fail.
                        if (Convert.ToString(worksheet.Cells[rowIndex, 1].Value).ToLower().Trim().Replace(" ", string.Empty) != C_CategoryName)
                        {
                            G_validateCategoryName = Convert.ToString(worksheet.Cells[rowIndex, 1].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_CategoryName;
                        }
                    }
                    else
                    {
                        // A blank header cell is reported with the expected name, not the cell
                        // text.
                        G_validateCategoryName = C_CategoryName + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    if (worksheet.Cells[rowIndex, 2].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 2].Value.ToString()))
                    {
                        if (Convert.ToString(worksheet.Cells[rowIndex, 2].Value).ToLower().Trim().Replace(" ", string.Empty) != C_Code)
                        {
                            G_validateCode = Convert.ToString(worksheet.Cells[rowIndex, 2].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_Code;
                        }
                    }
                    else
                    {
                        G_validateCode = C_Code + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    if (worksheet.Cells[rowIndex, 3].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 3].Value.ToString()))
                    {
                        if (Convert.ToString(worksheet.Cells[rowIndex, 3].Value).ToLower().Trim().Replace(" ", string.Empty) != C_Model)
                        {
                            G_validateModel = Convert.ToString(worksheet.Cells[rowIndex, 3].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_Model;
                        }
                    }
                    else
                    {
                        G_validateModel = C_Model + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    if (worksheet.Cells[rowIndex, 4].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 4].Value.ToString()))
                    {
                        if (Convert.ToString(worksheet.Cells[rowIndex, 4].Value).ToLower().Trim().Replace(" ", string.Empty) != C_Brand)
                        {
                            G_validateBrand = Convert.ToString(worksheet.Cells[rowIndex, 4].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_Brand;
                        }
                    }
                    else
                    {
                        G_validateBrand = C_Brand + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    // The fifth header is checked like the others, but its raw text is kept first
                    // so row errors can quote the user's own wording.
                    if (worksheet.Cells[rowIndex, 5].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 5].Value.ToString()))
                    {
                        G_TestedPublicationDate = Convert.ToString(worksheet.Cells[rowIndex, 5].Value);
                        if (Convert.ToString(worksheet.Cells[rowIndex, 5].Value).ToLower().Trim().Replace(" ", string.Empty) != C_PublicationDate)
                        {
                            G_validatePublicationDate = Convert.ToString(worksheet.Cells[rowIndex, 5].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_PublicationDate;
                        }
                    }
                    else
                    {
                        G_validatePublicationDate = C_PublicationDate + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    // Columns 6 and 7, the two seal-date columns, have no header check here, and
                    // validation resumes at column 8.
                    if (worksheet.Cells[rowIndex, 8].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 8].Value.ToString()))
                    {
                        if (Convert.ToString(worksheet.Cells[rowIndex, 8].Value).ToLower().Trim().Replace(" ", string.Empty) != C_PriceFork)
                        {
                            G_validatePriceFork = Convert.ToString(worksheet.Cells[rowIndex, 8].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_PriceFork;
                        }
                    }
                    else
                    {
                        G_validatePriceFork = C_PriceFork + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    if (worksheet.Cells[rowIndex, 9].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 9].Value.ToString()))
                    {
                        if (Convert.ToString(worksheet.Cells[rowIndex, 9].Value).ToLower().Trim().Replace(" ", string.Empty) != C_Segment)
                        {
                            G_validateSegment = Convert.ToString(worksheet.Cells[rowIndex, 9].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_Segment;
                        }
                    }
                    else
                    {
                        G_validateSegment = C_Segment + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }
                     
                    // The two URL columns are validated like the rest, so even optional data
                    // columns need correct headers for a file to be accepted.
                    if (worksheet.Cells[rowIndex, 10].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 10].Value.ToString()))
                    {
                        if (Convert.ToString(worksheet.Cells[rowIndex, 10].Value).ToLower().Trim().Replace(" ", string.Empty) != C_URLProductPicture)
                        {
                            G_validateURLProductPicture = Convert.ToString(worksheet.Cells[rowIndex, 10].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_URLProductPicture;
                        }
                    }
                    else
                    {
                        G_validateURLProductPicture = C_URLProductPicture + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    if (worksheet.Cells[rowIndex, 11].Value != null && !string.IsNullOrEmpty(worksheet.Cells[rowIndex, 11].Value.ToString()))
                    {
                        if (Convert.ToString(worksheet.Cells[rowIndex, 11].Value).ToLower().Trim().Replace(" ", string.Empty) != C_URLProductSheet)
                        {
                            G_validateURLProductSheet = Convert.ToString(worksheet.Cells[rowIndex, 11].Value) + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + C_URLProductSheet;
                        }
                    }
                    else
                    {
                        G_validateURLProductSheet = C_URLProductSheet + " " + LORLARIA.TranslationLayer.Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }
                }
            }
        }

        /// <summary>
        /// Returns how many past imports used this file name, as counted by the data layer.
        /// SaveAssetsImport refuses the upload when the count is above zero.
        /// </summary>
        public int ImportUploadFileExistCount(string filename)
        {
            try
            {
                return _IDLImportAssets.GetImportFileExistCount(filename);
            }
            catch (Exception ex)
            {
                // Rethrows without wrapping, unlike the public methods above, so callers see the
                // data layer's exception type directly.
                throw ex;
            }
        }

        /// <summary>
        /// Returns the data layer's count of existing records for this asset, seal and date.
        /// SaveAssetsImport inserts a seal only when the count is 0 and reports a duplicate
        /// otherwise.
        /// </summary>
        public long CheckAssetDescriptionUniqueBySealDate(long assetMasterId, long sealId, DateTime dateToCheck)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return _IDLImportAssets.CheckAssetDescriptionUniqueBySealDate(assetMasterId, sealId, dateToCheck);
            }
        }
    }
}
