/*
 * Business layer for task statuses. It maps data-layer status records to TM_TaskStatus objects for
 * paged lists and single reads. It writes TM_TaskStatus input back as inserts, updates or deletes
 * through the IDLTaskStatus field created in the constructor. Every public method follows one
 * error pattern: a WebFaultException<ExceptionContainer> is rethrown as is, and any other
 * exception is wrapped by ExceptionContainer.PIException with the method's name. Saving a status
 * marked as default first asks the data layer to clear the existing default for the same component
 * type and business vertical.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System.Web;


namespace LORLARIA.Business
{
    public class BLTaskStatus
    {
        /// <summary>
        /// Shared by all methods, created once per instance and never replaced.
        /// </summary>
        private readonly IDLTaskStatus _IDLTaskStatus;

        public BLTaskStatus()
        {
            _IDLTaskStatus = new DLTaskStatus();
        }

        /// <summary>
        /// ClientID and VerticalId are first turned into a business vertical ID by
        /// BLBusinessVerticals, and that ID, not VerticalId, filters the query. RecordCount is
        /// handed on as an out argument, so any value the caller put in it is overwritten with the
        /// data layer's count. The projection leaves ID_BusinessVertical unset on every returned
        /// item.
        /// </summary>
        public List<TM_TaskStatus> GetAllTaskStatusPaging(int ClientID, long VerticalId, string ComponentType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                BLBusinessVerticals objBusinessVerticals = new BLBusinessVerticals();
                long BusinessVerticalId = objBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);

                return _IDLTaskStatus.GetAllTaskStatusPaging(BusinessVerticalId, ComponentType, Search, jtStartIndex, jtPageSize, jtSorting, out RecordCount)
                    .Select(a => new TM_TaskStatus
                    {
                        ID = a.ID,
                        ComponentType = a.ComponentType,
                        Description = a.Description,
                        IsDefault = a.IsDefault,
                        StatusType = a.StatusType,
                        Color = a.Color,
                        CreateUserId = a.CreateUserId,
                        CreationDate = a.CreationDate,
                        ModifiedDate = a.ModifiedDate,
                        ModifiedUserId = a.ModifiedUserId
                    }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already in ExceptionContainer form pass through unchanged so they are not
                // wrapped a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with the method name as context.
                throw ExceptionContainer.PIException(ex, "GetAllTaskStatusPaging");
            }
        }

        /// <summary>
        /// Unlike the paged list, this result also carries the record's business vertical, copied
        /// from the data field ID_BusinessVerticals into ID_BusinessVertical.
        /// </summary>
        public TM_TaskStatus GetTaskStatusbyID(int ID)
        {
            try
            {
                // Zero or negative IDs are rejected before any data access.
                if (ID > 0)
                {
                    var objNew = _IDLTaskStatus.GetTaskStatusbyID(ID);
                    return new TM_TaskStatus()
                    {
                        ID = objNew.ID,
                        StatusType = objNew.StatusType,
                        ComponentType = objNew.ComponentType,
                        IsDefault = objNew.IsDefault,
                        Description = objNew.Description,
                        Color = objNew.Color,
                        CreateUserId = objNew.CreateUserId,
                        CreationDate = objNew.CreationDate,
                        ModifiedUserId = objNew.ModifiedUserId,
                        ModifiedDate = objNew.ModifiedDate,
                        ID_BusinessVertical = objNew.ID_BusinessVerticals
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid Task Status ID", "GetTaskStatusbyID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTaskStatusbyID");
            }
        }

        /// <summary>
        /// Chooses insert or update from objStatus.ID: 0 or less inserts, above 0 updates the
        /// loaded record in place.
        /// </summary>
        public long SaveTaskStatus(TM_TaskStatus objStatus)
        {
            try
            {
                // Whitespace-only descriptions count as empty, e.g. "  " trims to "" and is
                // rejected.
                if (objStatus.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveTaskStatus");
                }

                //Duplicate Check
                if (objStatus.ID == 0 && _IDLTaskStatus.CheckDuplicateRecords(objStatus.ID, objStatus.ComponentType, objStatus.StatusType, objStatus.ID_BusinessVertical) > 0)
                {
                    // Raised only for new records (ID 0) when the data layer counts a match on
                    // component type, status type and business vertical; edits skip this check.
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_TaskStatusAlreadyExists", "Selected Status Type already exists..."), "SaveTaskStatus");
                }

                // Loaded before any change so an existing record is updated in place; for a new
                // status a null result leads to a fresh TM_Status below.
                TM_Status objTaskStatus = _IDLTaskStatus.GetTaskStatusbyID(objStatus.ID);

                // Null IsDefault counts as false. The clearing runs before this record is written,
                // so the write that follows sets this record's own IsDefault last.
                if (objStatus.IsDefault.GetValueOrDefault(false))
                {
                    _IDLTaskStatus.UpdateExistingDefaultStatus(objStatus.ComponentType, objStatus.ID_BusinessVertical);
                }

                if (objTaskStatus == null)
                {
                    objTaskStatus = new TM_Status();
                }

                // Editable fields are copied on both paths; only the audit fields set next depend
                // on the branch.
                objTaskStatus.ID = objStatus.ID;
                objTaskStatus.ComponentType = objStatus.ComponentType;
                objTaskStatus.StatusType = objStatus.StatusType;
                objTaskStatus.Description = objStatus.Description;
                objTaskStatus.IsDefault = objStatus.IsDefault;
                objTaskStatus.Color = objStatus.Color;
                objTaskStatus.ID_BusinessVerticals = objStatus.ID_BusinessVertical;

                if (objTaskStatus.ID > 0)
                {
                    // Updates stamp local server time and the modifier; creation fields on the
                    // loaded record stay as they were.
                    objTaskStatus.ModifiedDate = DateTime.Now;
                    objTaskStatus.ModifiedUserId = objStatus.ModifiedUserId;
                    _IDLTaskStatus.Update(objTaskStatus);
                }
                else
                {
                    // Inserts stamp creation time and creator only.
                    objTaskStatus.CreationDate = DateTime.Now;
                    objTaskStatus.CreateUserId = objStatus.CreateUserId;
                    _IDLTaskStatus.InsertData(objTaskStatus);
                }

                // For an insert this is whatever ID the entity holds once InsertData returns.
                return objTaskStatus.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveTaskStatus");
            }
        }

        /// <summary>
        /// The record is loaded first and removed only if found; a missing record raises the
        /// not-found message, so success always returns true.
        /// </summary>
        public bool DeleteTaskStatus(int ID)
        {
            try
            {
                TM_Status objstatus = new TM_Status();
                objstatus = _IDLTaskStatus.GetTaskStatusbyID(ID);

                if (objstatus != null)
                {
                    _IDLTaskStatus.Remove(objstatus);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteTaskStatus");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteTaskStatus");
            }
        }
    }
}
