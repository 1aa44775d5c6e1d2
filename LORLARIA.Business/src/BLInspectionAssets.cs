/*
 * Manages the inspection assets of a schedule through one IDLInspectionAssets instance that the
 * constructor creates and every method shares. Reads return the data layer's lists or a detail
 * model. Writes load the stored PI_InspectionAssets entity by id, change it, and hand it back
 * through Update, Add or Remove. A save runs in a fixed order: duplicate check, lookup by the
 * incoming ID, field copy, audit stamps, then Add or Update. Most methods pass already-wrapped
 * faults on unchanged and wrap any other exception with ExceptionContainer.PIException under their
 * own name; the lookup by asset master and the two targeted update methods let exceptions through
 * as raised.
 */
using System;
using PI.TranslationLayer;
using CH.Entity;
using System.Transactions;
using System.Collections.Generic;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;

namespace LORLARIA.Business
{
    public class BLInspectionAssets : BaseBusiness
    {
        private readonly IDLInspectionAssets _dlInspAsset;

        public BLInspectionAssets()
        {
            _dlInspAsset = new DLInspectionAssets();
        }

        /// <summary>
        /// To get all the inspection assets by Schedule Id
        /// </summary>
        /// <param name="ClientId"></param>
        /// <param name="LanguageId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="UserId"></param>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public List<InspectionAssets> GetInspectionAssetsbyScheduleId(int clientId, int languageId, int verticalId, int userId, int scheduleId)
        {
            try
            {
                return _dlInspAsset.GetInspectionAssetsbyScheduleId(scheduleId);
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                // A WebFaultException<ExceptionContainer> is rethrown as it is. Without this
                // clause the general catch below would wrap it a second time under this method's
                // name. The same pair of catch clauses recurs in the other wrapped methods.
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetInspectionAssetsbyScheduleId");
            }
        }

        /// <summary>
        /// Get the inspection asset id by inspection master id
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <param name="assetMasterId"></param>
        /// <returns></returns>
        public long? GetInspectionAssetIdbyAssetMasterId(int scheduleId, long assetMasterId)
        {
            // There is no try/catch here, so a data-layer exception reaches the caller unwrapped,
            // and the nullable result is returned exactly as the data layer gives it.
            return _dlInspAsset.GetInspectionAssetIdbyAssetMasterId(scheduleId, assetMasterId);
        }

        /// <summary>
        /// To Save/New Inspection Asset
        /// </summary>
        /// <param name="ClientId"></param>
        /// <param name="LanguageId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="UserId"></param>
        /// <param name="objInspAssets"></param>
        /// <returns></returns>
        public long SaveInspectionAsset(int clientId, int languageId, int verticalId, int userId, InspectionAssets loData)
        {
            try
            {
                // The validator either returns true or throws, so a duplicate ends the save with
                // its translated fault. It sees the contract asset id as sent, before the
                // 0-to-null step below.
                if (ValidateInspectionAsset(clientId, languageId, verticalId, loData))
                {
                    var lodata = new PI_InspectionAssets();
                    // Looks up the stored record by the incoming ID; for a new asset that ID is 0.
                    // A null result is replaced by a fresh entity with ID 0, so the code below
                    // never handles null.
                    lodata = _dlInspAsset.GetInspectionAssetbyId(loData.ID);

                    if (lodata == null)
                    {
                        lodata = new PI_InspectionAssets();
                        lodata.ID = 0;
                    }

                    // A contract asset id of 0 is treated as no contract asset and becomes null
                    // before it is copied. For example, 0 becomes null, 15 stays 15 and null stays
                    // null.
                    if (loData.ID_PI_ContractAssets == 0 && loData.ID_PI_ContractAssets != null)
                    {
                        loData.ID_PI_ContractAssets = null;
                    }

                    // Every data field is overwritten from the request without a check. Any field
                    // the caller leaves at its default on update replaces the stored value.
                    lodata.AgendamentorId_CH_tblAgendamentor = loData.AgendamentorId_CH_tblAgendamentor;
                    lodata.ID_PI_AssetMaster = loData.ID_PI_AssetMaster;
                    lodata.ID_PI_ContractAssets = loData.ID_PI_ContractAssets;

                    lodata.StartDate = loData.StartDate;
                    lodata.EndDate = loData.EndDate;
                    lodata.InspectionDate = loData.InspectionDate;
                    lodata.SystemResult = loData.SystemResult;
                    lodata.Result = loData.Result;
                    lodata.ResultDisplayText = loData.ResultDisplayText;

                    // The branch follows the incoming ID. On update the stored created user and
                    // date are kept; they are taken from the request only when no stored record
                    // was found.
                    if (loData.ID > 0)
                    {
                        if (lodata.ID == 0)
                        {
                            lodata.CreatedUserId = loData.CreatedUserId;
                            lodata.CreatedDate = loData.CreatedDate;
                        }
                        // Modified stamps always come from the calling userId and from the
                        // client's time via GetCurrentDateTime(clientId), never from the request
                        // model.
                        lodata.ModifiedUserId = userId;
                        lodata.ModifiedDate = GetCurrentDateTime(clientId);
                        _dlInspAsset.Update(lodata);
                    }
                    else
                    {
                        // A new record takes the calling user and the client time as its creator;
                        // any CreatedUserId or CreatedDate in the request is ignored.
                        lodata.CreatedUserId = userId;
                        lodata.CreatedDate = GetCurrentDateTime(clientId);
                        _dlInspAsset.Add(lodata);
                    }
                    // Returns the ID the entity carries after Add or Update. On an update where
                    // the stored record was found, this is the incoming ID.
                    return lodata.ID;
                }
                else
                {
                    return 0;
                }
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveInspectionAsset");
            }
        }

        /// <summary>
        /// Validation for the inspection asset
        /// </summary>
        /// <param name="ClientId"></param>
        /// <param name="LanguageId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="loData"></param>
        /// <returns></returns>
        private bool ValidateInspectionAsset(int clientId, int languageId, int verticalId, InspectionAssets loData)
        {
            try
            {
                if (!_dlInspAsset.ValidateInspectionAsset(loData.ID, loData.AgendamentorId_CH_tblAgendamentor, loData.ID_PI_AssetMaster, loData.ID_PI_ContractAssets))
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_InspectionAssetAlreadyExist", "Inspection asset already exist."), "ValidateInspectionAssets");
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ValidateInspectionAsset");
            }
        }

        /// <summary>
        /// delete inspection asset
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteInspectionAssets(long id)
        {
            try
            {
                PI_InspectionAssets lodata = _dlInspAsset.GetInspectionAssetbyId(id);
                // A missing record is not an error. True is returned whether or not anything was
                // removed, so the result cannot tell the two cases apart.
                if (lodata != null)
                {
                    _dlInspAsset.Remove(lodata);
                }

                return true;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteInspectionAssets");
            }
        }

        public bool DeleteInspectionAssetsbyBrandId(long scheduleId, long brandId)
        {
            try
            {

                // The removal for the schedule and brand pair is left entirely to the data layer.
                // True is returned once that call finishes without throwing.
                _dlInspAsset.DeleteInspectionAssetsbyBrandId(scheduleId, brandId);
                return true;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteInspectionAssetsbyBrandId");
            }
        }

        /// <summary>
        /// Get inspection assets by execution id
        /// </summary>
        /// <param name="executionId"></param>
        /// <returns></returns>
        public List<InspectionAssets> GetInspectionAssetsbyExecutionId(long executionId)
        {
            try
            {
                return _dlInspAsset.GetInspectionAssetsbyExecutionId(executionId);
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetInspectionAssetsbyExecutionId");
            }
        }

        /// <summary>
        /// Get inspection asset by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InspectionAssets GetInspectionAssetbyId(long id)
        {
            try
            {
                var loLstInspAsset = new InspectionAssets();
                // Uses the details query, which yields an InspectionAssets model. This differs
                // from the PI_InspectionAssets entity that the data layer's GetInspectionAssetbyId
                // returns to the save, delete and update methods.
                loLstInspAsset = _dlInspAsset.GetInspectionAssetDetailsbyId(id);
                return loLstInspAsset;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetInspectionAssetbyId");
            }
        }

        /// <summary>
        /// Update Inspection Asset end date
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public long UpdateInspectionAssetEndDate(long id)
        {
            var loLstInspAsset = new InspectionAssets();

            // Returns 0 when no record has this id. Otherwise only EndDate changes, taken from the
            // parameterless GetCurrentDateTime rather than the client-specific time used when
            // saving; the modified stamps stay as they were.
            PI_InspectionAssets lodata = _dlInspAsset.GetInspectionAssetbyId(id);

            if (lodata != null)
            {
                lodata.EndDate = GetCurrentDateTime();
                _dlInspAsset.Update(lodata);
            }
            else
            {
                return 0;
            }

            return lodata.ID;
        }

        /// <summary>
        /// Update Inspection Asset Result
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public long UpdateInspectionAssetResult(long id, string systemResult, string result, string resultDisplayText)
        {
            var loLstInspAsset = new InspectionAssets();

            // Overwrites the three result fields, with null too if null is passed, and stamps
            // ModifiedDate but leaves ModifiedUserId unchanged. Returns 0 when the id is not
            // found.
            PI_InspectionAssets lodata = _dlInspAsset.GetInspectionAssetbyId(id);

            if (lodata != null)
            {
                lodata.SystemResult = systemResult;
                lodata.Result = result;
                lodata.ResultDisplayText = resultDisplayText;
                lodata.ModifiedDate = GetCurrentDateTime();
                _dlInspAsset.Update(lodata);
            }
            else
            {
                return 0;
            }

            return lodata.ID;
        }
    }
}
