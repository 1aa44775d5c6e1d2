/*
 * Wraps the KPI data layer for checklist KPIs: lookups by code or ID, a paged list, a single
 * fetch, and save and delete. The list methods first turn the client and vertical pair into a
 * business-vertical ID through BLBusinessVerticals, then query by that ID. The action methods map
 * data rows to Entity.ChecklistKPI and handle errors the same way: a WebFaultException carrying an
 * ExceptionContainer is rethrown as is, and any other exception is wrapped by PIException with the
 * method name. Saving validates the input, checks code and description for duplicates, then
 * updates or inserts one data row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Business
{
    public class BLChecklistKPI : BaseBusiness
    {
        #region Declaration

        /// <summary>
        /// Data-layer handle created once in the constructor; every read and write in this class
        /// goes through it.
        /// </summary>
        private readonly Data.IDLCheckListKPI _IDLCheckListKPI;

        public BLChecklistKPI()
        {
            _IDLCheckListKPI = new Data.DLCheckListKPI();
        }

        #endregion Declaration

        #region Methods

        public List<Entity.ChecklistKPI> GetAllKPIDetails(int clientID, int verticalID)
        {
            // The caller's client and vertical numbers are not the stored key, so they are first
            // resolved to the business-vertical ID that the data layer filters by.
            long vertId = new BLBusinessVerticals().GetBusinessVerticalId(clientID, verticalID);
            return _IDLCheckListKPI.GetAllKPIDetails(vertId);
        }

        public bool isExistsKPICode(string KPICode)
        {
            return _IDLCheckListKPI.isExistsKPICode(KPICode);
        }

        public long GetIdbyKPICode(string KPICode)
        {
            return _IDLCheckListKPI.GetIdbyKPICode(KPICode);
        }

        public string GetKPICodebyId(long Id)
        {
            return _IDLCheckListKPI.GetKPICodebyId(Id);
        }

        #endregion Methods

        #region Action Methods

        /// <summary>
        /// Returns one page of KPIs for the resolved vertical. RecordCount is passed by ref to the
        /// data layer, so the caller also gets the total row count for paging.
        /// </summary>
        public List<Entity.ChecklistKPI> GetAllChecklistKPIPaging(int ClientID, long VerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                long vertId = new BLBusinessVerticals().GetBusinessVerticalId(ClientID, VerticalId);
                // Each data row is copied into a new Entity.ChecklistKPI. ToList builds the page
                // inside the try block, so mapping errors are caught and wrapped here.
                return _IDLCheckListKPI.GetAllChecklistKPIPaging(vertId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new Entity.ChecklistKPI
                {
                    ID = a.ID,
                    Code = a.Code,
                    Description = a.Description,
                    Usage = a.Usage,
                    SortOrder = a.SortOrder,
                    CreationDate = a.CreationDate,
                    CreatorUserId = a.CreatorUserId,
                    ModifiedDate = a.ModifiedDate,
                    ModifiedUserId = a.ModifiedUserId

                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                // Faults that are already wrapped pass through unchanged, so the general handler
                // below does not wrap them a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllChecklistKPIPaging");
            }
        }

        public Entity.ChecklistKPI GetChecklistKPIbyID(int ID)
        {
            try
            {
                // IDs of zero or below are rejected before any data call; for example, ID 0 goes
                // straight to the 'Invalid ChecklistKPI ID' exception.
                if (ID > 0)
                {
                    Data.PI_ChecklistKPI a = _IDLCheckListKPI.GetChecklistKPIbyID(ID);
                    return new Entity.ChecklistKPI
                    {
                        ID = a.ID,
                        Code = a.Code,
                        Description = a.Description,
                        Usage = a.Usage,
                        SortOrder = a.SortOrder,
                        CreatorUserId = a.CreatorUserId,
                        CreationDate = a.CreationDate,
                        ModifiedUserId = a.ModifiedUserId,
                        ModifiedDate = a.ModifiedDate
                    };
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException("Invalid ChecklistKPI ID", "GetChecklistKPIbyID");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetChecklistKPIbyID");
            }
        }

        /// <summary>
        /// Validation runs in a fixed order: mandatory fields, then duplicate code, then duplicate
        /// description. The first failure stops the save before any row is loaded.
        /// </summary>
        public long SaveChecklistKPI(Entity.ChecklistKPI objChecklistKPI)
        {
            try
            {
                if (objChecklistKPI.Code.Trim() == string.Empty && objChecklistKPI.Description.Trim() == string.Empty)
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveChecklistKPI");
                }
                else if (_IDLCheckListKPI.CheckDuplicateCode(objChecklistKPI.ID, objChecklistKPI.Code) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(string.Format(TranslationLayer.Translation.GetString("Msg_DuplicateKPI", "{0} already exists.. Please try another value"), objChecklistKPI.Code), "SaveChecklistKPI");
                }
                else if (_IDLCheckListKPI.CheckDuplicateDescription(objChecklistKPI.ID, objChecklistKPI.Description) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(string.Format(TranslationLayer.Translation.GetString("Msg_DuplicateKPI", "{0} already exists.. Please try another value"), objChecklistKPI.Description), "SaveChecklistKPI");
                }

                // Loads the stored row for an edit. When none comes back, for example for a new
                // KPI, a fresh data object is created and filled instead.
                Data.PI_ChecklistKPI a = _IDLCheckListKPI.GetChecklistKPIbyID(objChecklistKPI.ID);
                if (a == null)
                {
                    a = new Data.PI_ChecklistKPI();
                }
                a.ID_BusinessVerticals = objChecklistKPI.ID_BusinessVerticals;
                a.ID = objChecklistKPI.ID;
                a.Description = objChecklistKPI.Description;
                a.Code = objChecklistKPI.Code;
                a.Usage = objChecklistKPI.Usage;
                a.SortOrder = objChecklistKPI.SortOrder;
                // The incoming ID picks the path: above zero stamps modified date and user and
                // calls Update; otherwise creation date and user are stamped and the row is
                // inserted. The other pair of audit fields is left as it was.
                if (a.ID > 0)
                {
                    a.ModifiedDate = System.DateTime.Now;
                    a.ModifiedUserId = objChecklistKPI.ModifiedUserId;
                    _IDLCheckListKPI.Update(a);
                }
                else
                {
                    a.CreationDate = System.DateTime.Now;
                    a.CreatorUserId = objChecklistKPI.CreatorUserId;
                    _IDLCheckListKPI.InsertData(a);
                }
                // a.ID is read after the data-layer call, so any key assigned during insert is
                // what the caller receives.
                return a.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveChecklistKPI");
            }
        }

        /// <summary>
        /// Deletion is allowed only when the dependency count for this ID is zero; otherwise the
        /// dependency message is thrown and nothing is removed.
        /// </summary>
        public bool DeleteChecklistKPI(int ID)
        {
            try
            {
                if (_IDLCheckListKPI.CheckDependencyRecords(ID) == 0)
                {
                    Data.PI_ChecklistKPI a = new Data.PI_ChecklistKPI();
                    a = _IDLCheckListKPI.GetChecklistKPIbyID(ID);
                    // A missing row after a passing dependency check raises 'Record not Found'
                    // instead of returning false, so true is the only value this method returns.
                    if (a != null)
                    {
                        _IDLCheckListKPI.Remove(a);
                        return true;
                    }
                    else
                    {
                        throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteChecklistKPI");
                    }
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteChecklistKPI");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteChecklistKPI");
            }
        }

        #endregion Action Methods
    }
}
