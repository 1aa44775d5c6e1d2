/*
 * Reads, pages, saves and deletes risk scales by mapping between data-layer PI_TblMastScale rows
 * and RiskScale entities through one shared IDLRiskScale field. Each public method passes
 * WebFaultException<ExceptionContainer> faults up unchanged and wraps any other exception with
 * ExceptionContainer.PIException under a method label. Saving runs in a fixed order: it validates
 * the description, checks for duplicates, loads or creates the row, copies the fields, and then
 * inserts or updates depending on ScaleId. Deleting looks the row up first and removes it only if
 * it is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using LORLARIA.Data;
using PI.Utilities;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business operations for risk scales, which are scoped by client ID.
    /// </summary>
    public class BLRiskScale
    {
        /// <summary>
        /// Only the constructor assigns this field, and every method in the class goes through it.
        /// </summary>
        private readonly IDLRiskScale _IDLRiskScale;

        public BLRiskScale()
        {
            _IDLRiskScale = new DLRiskScale();
        }

        public List<LORLARIA.Entity.RiskScale> GetAllRiskScalePaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // The data layer does the filtering, sorting and paging, and it sets RecordCount
                // through the ref argument. List rows carry only ScaleId, Description and Scale,
                // so ColorCode and the two report display texts are left unset here.
                return _IDLRiskScale.GetAllRiskScalePaging(clientId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new LORLARIA.Entity.RiskScale
                {
                    ScaleId = a.ScaleId,
                    Description = a.Description,
                    Scale = a.Scale
                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // A fault that already has its ExceptionContainer passes up as it is, so the
                // general catch below does not wrap it a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllRiskScalePaging");
            }
        }

        public LORLARIA.Entity.RiskScale GetRiskScalebyID(int ID)
        {
            try
            {
                // IDs of zero or below never reach the data layer.
                if (ID > 0)
                {
                    // Only ScaleId, Description, Scale and ColorCode are copied from the fetched
                    // row. ReportDisplayText and ReportShortDisplayText are not returned.
                    var objRiskScale = _IDLRiskScale.GetRiskScalebyID(ID);
                    // A missing row raises a translated "not available" fault instead of returning
                    // null.
                    if (objRiskScale != null)
                    { return new LORLARIA.Entity.RiskScale { ScaleId = objRiskScale.ScaleId, Description = objRiskScale.Description, Scale = objRiskScale.Scale, ColorCode = objRiskScale.ColorCode }; }
                    else
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("msg_RecordNotAvailable", "Record is not available!"), "GetRiskScalebyID");
                    }
                }
                else
                {
                    // This message is not translated, unlike the not-found case above.
                    throw ExceptionContainer.PIException("Invalid RiskScale ID", "GetRiskScalebyID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetRiskScalebyID");
            }

        }
        /// <summary>
        /// Inserts when ScaleId is 0 and updates otherwise. Returns the ScaleId after saving.
        /// </summary>
        public long SaveRiskScale(LORLARIA.Entity.RiskScale objRiskScale)
        {
            // Both validation faults are thrown before any lookup or write, so a rejected save
            // leaves the store untouched.
            try
            {
                // A null Description throws NullReferenceException here, which is wrapped as a
                // general failure rather than the mandatory-field message. Descriptions made only
                // of whitespace get the mandatory-field message.
                if (objRiskScale.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveRiskScale");
                }
                // A missing client ID is checked as 0. ScaleId is cast to int for this check.
                if (_IDLRiskScale.CheckDuplicateRecords(objRiskScale.ClientID_CH_tblClientBasic.GetValueOrDefault(), objRiskScale.ScaleId, objRiskScale.Description) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveRiskScale");
                }

                // A ScaleId of 0, or one that matches no row, gives a fresh entity. The branch
                // below still decides insert or update from the ScaleId copied onto it.
                var objRiskScaleEntity = _IDLRiskScale.GetRiskScalebyID(objRiskScale.ScaleId);

                if (objRiskScaleEntity == null)
                {
                    objRiskScaleEntity = new LORLARIA.Data.PI_TblMastScale();
                }
                // Every field, including the client ID, is taken from the input and written over
                // what the fetched row held.
                objRiskScaleEntity.ScaleId = objRiskScale.ScaleId;
                objRiskScaleEntity.Description = objRiskScale.Description;
                objRiskScaleEntity.Scale = objRiskScale.Scale;
                objRiskScaleEntity.ColorCode = objRiskScale.ColorCode;
                objRiskScaleEntity.ReportDisplayText = objRiskScale.ReportDisplayText;
                objRiskScaleEntity.ReportShortDisplayText = objRiskScale.ReportShortDisplayText;
                objRiskScaleEntity.ClientID_CH_tblClientBasic = objRiskScale.ClientID_CH_tblClientBasic;

                // Unlike templates and seals, no creation or modification stamps are set for
                // scales.
                if (objRiskScaleEntity.ScaleId > 0)
                {
                    // For example, ScaleId 12 takes this branch and updates row 12 in place.
                    _IDLRiskScale.Update(objRiskScaleEntity);
                }
                else
                {
                    // A ScaleId of 0 reaches this branch and adds a new row.
                    _IDLRiskScale.InsertData(objRiskScaleEntity);
                }
                // After an insert, this returns the ScaleId read back from the entity, so it
                // depends on InsertData writing the new key into it.
                return objRiskScaleEntity.ScaleId;
            }
            
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveRiskScale");
            }
        }


        /// <summary>
        /// Unlike DeleteSeals, no dependency count is checked before removal; only the lookup by ID
        /// decides whether Remove is called.
        /// </summary>
        public bool DeleteRiskScale(int ID)
        {
            try
            {
                // This new object is replaced straight away by the lookup result, so a missing row
                // yields null and takes the not-found branch.
                LORLARIA.Data.PI_TblMastScale objRiskScale = new LORLARIA.Data.PI_TblMastScale();

                objRiskScale = _IDLRiskScale.GetRiskScalebyID(ID);

                if (objRiskScale != null)
                {
                    _IDLRiskScale.Remove(objRiskScale);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteRiskScale");
                }
            }
            
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception)
            {
                // A failed remove is reported as the dependency message, whatever the cause.
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteRiskScale");
            }

        }
    }
}
