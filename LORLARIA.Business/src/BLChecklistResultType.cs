/*
 * Manages checklist result types, which are result descriptions tied to a service type. It passes
 * paging, lookup, save and delete requests to a data-layer object created in the constructor.
 * SaveResultType maps the incoming ChecklistResultType onto a PI_ResultDescription entity and
 * chooses update or add by ID. The wrapped methods rethrow WebFaultException<ExceptionContainer>
 * unchanged and wrap any other exception through ExceptionContainer.PIException with the method
 * name. The two result-description lookups let exceptions pass through untouched.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel.Web;
using CH.Business;
using CH.Data;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity.Validation;

namespace LORLARIA.Business
{
    public class BLChecklistResultType
    {
        #region Declarations
        /// <summary>
        /// Data-layer object that every method delegates to; it is created once per instance in the
        /// constructor and, being readonly, is never replaced.
        /// </summary>
        private readonly IDLChecklistResultType _dlChecklistResultType;
        #endregion Declarations

        #region Constructor
        public BLChecklistResultType()
        {
            _dlChecklistResultType = new DLChecklistResultType();
        }
        #endregion
        

        #region Checklist ResultType 
        /// <summary>
        /// Returns one page of result types for ServiceTypeId. jtStartIndex, jtPageSize and
        /// jtSorting go to the data layer as given, and RecordCount is passed by reference into
        /// that call so the total can come back to the caller.
        /// </summary>
        public List<ChecklistResultType> GetAllResultTypePaging(long ServiceTypeId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _dlChecklistResultType.GetAllResultTypePaging(ServiceTypeId, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already ExceptionContainer faults are rethrown as they are, so
                // the general handler below does not wrap them a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllResultTypePaging");
            }
        }

        public long SaveResultType(ChecklistResultType objData)
        {
            try
            {
                // The duplicate check runs only for new rows (ID 0). If the data layer counts any
                // row with the same ServiceTypeId and ResultType, the save stops with a translated
                // message before anything is read or written. Edits with an ID above 0 are not
                // checked.
                if (objData.ID == 0 && _dlChecklistResultType.GetDuplicateResultTypeForChecklist(objData.ServiceTypeId, objData.ResultType) > 0)
                {
                    throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_ResultTypeDuplicationForCheckList", "Result Type already used in the checklist. Can't be add"), "SaveResultType");
                }

                // Loads the stored row so that an update changes only the properties set below;
                // for a new item the lookup yields null and a fresh entity is built instead.
                PI_ResultDescription Data = _dlChecklistResultType.GetResultTypeById(objData.ID);
                if (Data == null) Data = new PI_ResultDescription();
                Data.ID = objData.ID;
                Data.ServiceTypeId_CH_tblMastServiceType = objData.ServiceTypeId;
                Data.ResultType = objData.ResultType;
                // The incoming ResultDescription is stored in the entity's DisplayValue column.
                Data.DisplayValue = objData.ResultDescription;
                Data.Color = objData.Color;
                Data.EnableValidityDate = objData.EnableValidityDate;
                Data.MandatoryValidityDate = objData.MandatoryValidityDate;
                Data.RemoveValidityDateFromObject = objData.RemoveValidityDateFromObject;
                Data.AllowToCloneInspection = objData.AllowToCloneInspection;
                // An ID above zero means update and records only the modifier fields. Otherwise
                // the row is added and records the creator fields, so creation data is not
                // overwritten on edit.
                if (Data.ID > 0)
                {
                    Data.ModifierUserId = objData.ModifiedUserId;
                    Data.ModifiedDate = objData.ModifiedDate;
                    _dlChecklistResultType.Update(Data);
                }
                else
                {
                    Data.CreatorUserId = objData.CreatedUserId;
                    Data.CreationDate = objData.CreatedDate;
                    _dlChecklistResultType.Add(Data);
                }
                // After an add, this returns whatever ID the entity holds once Add has run.
                return Data.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveResultType");
            }
        }

        /// <summary>
        /// Returns true whenever no exception occurs. That includes IDs of zero or below and IDs
        /// with no stored row, so true does not mean that a row was removed.
        /// </summary>
        public bool DeleteResultType(long resultTypeId)
        {
            try
            {
                if (resultTypeId > 0)
                {
                    PI_ResultDescription Data = new PI_ResultDescription();
                    Data = _dlChecklistResultType.GetResultTypeById(resultTypeId);

                    if (Data != null)
                    {
                        _dlChecklistResultType.Remove(Data);
                    }
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteResultType");
            }
        }

        /// <summary>
        /// Pass-through to the data layer with no exception wrapping.
        /// </summary>
        public List<PI_ResultDescription> GetResultDescriptionByChecklistId(int checklistId)
        {
            return _dlChecklistResultType.GetResultDescriptionByChecklistId(checklistId);
        }

        public PI_ResultDescription GetResultDescriptionDetails(int checklistId, string resultType)
        {
            // Picks the first description whose ResultType equals resultType under C# string ==,
            // which is case-sensitive, and returns null when none matches. For example, with rows
            // "OK" and "NOK", asking for "ok" returns null.
            return _dlChecklistResultType.GetResultDescriptionByChecklistId(checklistId).FirstOrDefault(a => a.ResultType == resultType);
        }

        #endregion Checklist ResultType

    }
}
