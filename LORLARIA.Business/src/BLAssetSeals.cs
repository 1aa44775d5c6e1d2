/*
 * Reads, checks, saves and deletes the links between asset masters and seals through the
 * data-access layer, copying fields between the AssetSeals model and the PI_AssetSeals entity.
 * Each public method uses the same error handling: a WebFaultException<ExceptionContainer> is
 * rethrown as it is, and any other exception becomes a PIException tagged with the method name.
 * DeleteAssetSeals instead reports other failures with a dependency message. SaveAssetSeals and
 * DeleteAssetSeals write a sync entry for the PI_AssetMaster table after changing data.
 * CheckAndInsertSeal inserts or updates the row for an asset and seal pair when no row with that
 * publish date exists, and works out the candidature and signature dates from configured day
 * counts.
 */
using System;
using System.Linq;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;
using System.Collections.Generic;
using CH.Business;
using CH.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using PI.Utilities;

namespace LORLARIA.Business
{
    public class BLAssetSeals : LORLARIA.Business.BaseBusiness
    {
        /// <summary>
        /// Data-access object for asset-seal rows, used by every method here.
        /// </summary>
        private readonly IDLAssetSeals _idlAssetSeals;
        /// <summary>
        /// Gives the candidature and signature day counts that CheckAndInsertSeal adds to a publish
        /// date.
        /// </summary>
        private readonly IDLBMConfiguration _idlConfig;
        /// <summary>
        /// Used only to get the client-specific current time in CheckAndInsertSeal.
        /// </summary>
        BaseBusiness objBase = new BaseBusiness();
        public BLAssetSeals()
        {
            _idlAssetSeals = new DLAssetSeals();
            _idlConfig = new DLBMConfiguration();
        }

        /// <summary>
        /// Passes the paging and sorting arguments straight to the data layer, which can set
        /// RecordCount through the ref parameter.
        /// </summary>
        public List<AssetSeals> GetAllAssetSealsPaging(long AssetMasterId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
               return _idlAssetSeals.GetAllAssetSealsPaging(AssetMasterId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllAssetSealsPaging");
            }
        }

        public List<Lookup> GetAllSeals()
        {
            try
            {
                // Turns each seal into a Lookup whose Value is the seal ID and whose Description
                // is the seal description.
                return _idlAssetSeals.GetAllSeals().Select(a => new Lookup() { Value = a.ID, Description = a.Description }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllSeals");
            }
        }

        public AssetSeals GetAssetSealsbyID(int ID)
        {
            try
            {
                // Zero and negative IDs are rejected before the data layer is queried.
                if (ID <= 0)
                    throw ExceptionContainer.PIException("Invalid AssetSeals ID", "GetAssetSealsbyID");
                else
                {
                    // If no row is found, reading its properties below throws, and the general
                    // catch wraps that exception.
                    PI_AssetSeals objPIAssetSeals = _idlAssetSeals.GetAssetSealsbyID(ID);
                    // Copies the entity into the model, renaming fields such as ID_PI_Seals to
                    // ID_Seals and Seal_PublishDate to ProvidedDate.
                    return new AssetSeals()
                    {
                        ID = objPIAssetSeals.ID,
                        ID_Seals = objPIAssetSeals.ID_PI_Seals,
                        ID_AssetMaster = objPIAssetSeals.ID_PI_AssetMaster,
                        ProvidedDate = objPIAssetSeals.Seal_PublishDate,
                        CandidatureDate = objPIAssetSeals.Candidature_Possible_Date,
                        SignatureDate = objPIAssetSeals.Signature_Possible_Date,
                        Active = objPIAssetSeals.Active,
                        CreatorUserId = objPIAssetSeals.CreatedUserId,
                        CreationDate = objPIAssetSeals.CreatedDate,
                        ModifierUserId = objPIAssetSeals.ModifiedUserId,
                        ModifiedDate = objPIAssetSeals.ModifiedDate,
                        PriceFork = objPIAssetSeals.PriceFork,
                        Tested_Publication_Date = objPIAssetSeals.Tested_Publication_Date
                    };
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAssetSealsbyID");
            }
        }

        public long SaveAssetSeals(AssetSeals objAssetSeals)
        {
            long result = 0;
            try
            {
                // A seal ID of 0 means no seal was chosen, so the save stops before any database
                // work.
                if (objAssetSeals.ID_Seals == 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveAssetSeals");
                }
                // The duplicate check runs only for new records (ID 0), so an edit can keep its
                // own seal and asset pair without clashing with itself.
                if (objAssetSeals.ID == 0 && _idlAssetSeals.CheckDuplicateRecords(objAssetSeals.ID_Seals, objAssetSeals.ID_AssetMaster) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveAssetSeals");
                }
                // Loading the stored row first keeps fields the model does not carry, such as the
                // creation audit fields, when an existing record is updated. When nothing is
                // found, a new entity is used.
                PI_AssetSeals objPIAssetSeals = _idlAssetSeals.GetAssetSealsbyID(objAssetSeals.ID);

                if (objPIAssetSeals == null)
                {
                    objPIAssetSeals = new PI_AssetSeals();
                }

                objPIAssetSeals.ID = objAssetSeals.ID;
                objPIAssetSeals.ID_PI_Seals = objAssetSeals.ID_Seals;
                objPIAssetSeals.ID_PI_AssetMaster = objAssetSeals.ID_AssetMaster;
                objPIAssetSeals.Seal_PublishDate = objAssetSeals.ProvidedDate;
                objPIAssetSeals.Candidature_Possible_Date = objAssetSeals.CandidatureDate;
                objPIAssetSeals.Signature_Possible_Date = objAssetSeals.SignatureDate;
                objPIAssetSeals.Active = objAssetSeals.Active;
                objPIAssetSeals.Tested_Publication_Date = objAssetSeals.Tested_Publication_Date;
                objPIAssetSeals.PriceFork = objAssetSeals.PriceFork;

                // A positive ID means update, which stamps the modified fields with server local
                // time. Otherwise the record is inserted with creation fields.
                if (objPIAssetSeals.ID > 0)
                {
                    objPIAssetSeals.ModifiedDate = System.DateTime.Now;
                    objPIAssetSeals.ModifiedUserId = objAssetSeals.ModifierUserId;
                    _idlAssetSeals.Update(objPIAssetSeals);
                }
                else
                {
                    objPIAssetSeals.CreatedDate = System.DateTime.Now;
                    objPIAssetSeals.CreatedUserId = objAssetSeals.CreatorUserId;
                    _idlAssetSeals.InsertData(objPIAssetSeals);
                }
                
                // After either write, a sync entry is saved under the PI_AssetMaster table name
                // and code, with the enum's number as its reference ID.
                BLFOSyncTables objFOSyncTables = new BLFOSyncTables();
                objFOSyncTables.dbId = 0;
                objFOSyncTables.dbTableName = "PI_AssetMaster";
                objFOSyncTables.dbTableCode = BLFOSyncTables.enmSyncTables.PI_AssetMaster.ToString();
                objFOSyncTables.dbReferenceId = (long)BLFOSyncTables.enmSyncTables.PI_AssetMaster;
                objFOSyncTables.SaveFO_SyncTables(0, objFOSyncTables);

                // Returns the entity's ID as it stands after the write; for an update this is the
                // ID that was passed in.
                result = objPIAssetSeals.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveAssetSeals");
            }
            return result;
        }

        public Boolean DeleteAssetSeals(int ID)
        {
            try
            {
                PI_AssetSeals objPIAssetSeals = new PI_AssetSeals();
                // A missing record leads to the record-not-found message, and nothing is removed
                // or synced.
                objPIAssetSeals = _idlAssetSeals.GetAssetSealsbyID(ID);
                if (objPIAssetSeals != null)
                {
                    _idlAssetSeals.Remove(objPIAssetSeals);

                    BLFOSyncTables objFOSyncTables = new BLFOSyncTables();
                    objFOSyncTables.dbId = 0;
                    objFOSyncTables.dbTableName = "PI_AssetMaster";
                    objFOSyncTables.dbTableCode = BLFOSyncTables.enmSyncTables.PI_AssetMaster.ToString();
                    objFOSyncTables.dbReferenceId = (long)BLFOSyncTables.enmSyncTables.PI_AssetMaster;
                    objFOSyncTables.SaveFO_SyncTables(0, objFOSyncTables);

                    return true;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteAssetSeals");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception)
            {
                // Any failure other than a WebFaultException, whether from the lookup, the Remove
                // call or the sync write, is reported with this dependency message, and the
                // original exception is not passed on.
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteAssetSeals");
            }
        }

        /// <summary>
        /// Returns true after inserting or updating, and false when a row with this seal, asset and
        /// publish date already exists.
        /// </summary>
        public bool CheckAndInsertSeal(long assetMasterId, long sealId, DateTime publishDate, int clientId, int userId, DateTime? publicationDate, string priceFork)
        {
            try
            {
                int ID = _idlAssetSeals.CheckPublishedDateExists(sealId, assetMasterId, publishDate);
                // The configuration is read before the existence check, so it is loaded even when
                // nothing is written.
                LORLARIA.Data.BM_Configuration configurationObj = _idlConfig.GetConfigurationValues();

                if (ID == 0)
                {
                    // Reuses the existing row for the asset and seal pair, so a new publish date
                    // overwrites that row's dates rather than adding a second row. Without such a
                    // row, a new entity with ID 0 leads to an insert.
                    PI_AssetSeals objPIAssetSeals = _idlAssetSeals.GetAssetsSealsByAssetAndSealID(assetMasterId, sealId);
                    if (objPIAssetSeals == null)
                    {
                        objPIAssetSeals = new PI_AssetSeals();
                        objPIAssetSeals.ID = 0;
                    }
                    else
                    {
                        objPIAssetSeals.ID = objPIAssetSeals.ID;
                    }
                    objPIAssetSeals.ID_PI_AssetMaster = assetMasterId;
                    objPIAssetSeals.ID_PI_Seals = sealId;
                    objPIAssetSeals.Active = true;
                    objPIAssetSeals.Seal_PublishDate = publishDate;

                    if (configurationObj != null)
                    {
                        // Signature days are added on top of candidature days. For example, with
                        // publish day D, 10 candidature days and 5 signature days, candidature
                        // becomes D+10 and signature becomes D+15.
                        objPIAssetSeals.Candidature_Possible_Date = publishDate.AddDays(Convert.ToDouble(configurationObj.CandidaturePossibleDays));
                        objPIAssetSeals.Signature_Possible_Date = publishDate.AddDays(Convert.ToDouble(configurationObj.CandidaturePossibleDays + configurationObj.SignaturePossibleDays));
                    }
                    else
                    {
                        // Without configuration, both dates equal the publish date.
                        objPIAssetSeals.Candidature_Possible_Date = publishDate.AddDays(0);
                        objPIAssetSeals.Signature_Possible_Date = publishDate.AddDays(0);
                    }

                    // DateTime.MinValue is treated as "no publication date" and stored as null.
                    if (publicationDate == DateTime.MinValue)
                    {
                        publicationDate = null;
                    }                    
                    objPIAssetSeals.Tested_Publication_Date = publicationDate;
                    objPIAssetSeals.PriceFork = priceFork;

                    // Unlike SaveAssetSeals, the timestamps come from
                    // GetCurrentDateTime(clientId), updates go through UpdateData, and no sync
                    // entry is written.
                    if (objPIAssetSeals.ID > 0)
                    {
                        objPIAssetSeals.ModifiedDate = objBase.GetCurrentDateTime(clientId);
                        objPIAssetSeals.ModifiedUserId = userId;
                        _idlAssetSeals.UpdateData(objPIAssetSeals);
                    }
                    else
                    {
                        objPIAssetSeals.CreatedDate = objBase.GetCurrentDateTime(clientId);
                        objPIAssetSeals.CreatedUserId = userId;
                        _idlAssetSeals.InsertData(objPIAssetSeals);
                    }
                    return true;
                }
                // Reached only when CheckPublishedDateExists returned a non-zero ID, so nothing is
                // changed.
                return false;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckAndInsertSeal");
            }
        }
       
    }
}
