/*
 * Handles corrective actions and, for one group type, the groups they belong to, using one
 * data-access object for actions and one for groups. Listing, reading and deleting go straight to
 * the actions store, while saving splits on the group type. For 'CM', the group is found or
 * created from the product, and the action is written without a duplicate check. For every other
 * type, the caller supplies the group and a duplicate check runs first. Reading a missing action
 * returns an empty object rather than null, and non-fault exceptions are wrapped by
 * ExceptionContainer.PIException with the method name.
 */
#region NameSpaces Using
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.Text;
using LORLARIA.Entity;
using LORLARIA.Data;
using MasterB = LORLARIA.Business;
using System.Web;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
#endregion NameSpaces Using

namespace LORLARIA.Business
{
    public class BLCorrectiveActions
    {
        #region Declarations

        /// <summary>
        /// Both stores are public and built in the constructor; the group store is used only by the
        /// 'CM' save path.
        /// </summary>
        public readonly IDLPICorrectiveActions _IDLPICorrectiveActions;
        public readonly IDLPICorrectiveActionsGroup _IDLPICorrectiveActionGroup;
        #endregion Declarations

        #region Constructor

        public BLCorrectiveActions()
        {
            _IDLPICorrectiveActions = new DLCorrectiveActions();
            _IDLPICorrectiveActionGroup = new DLCorrectiveActionsGroup();
        }
        #endregion Constructor

        #region Paging and Search
        /// <summary>
        /// Gets all Corrective Actions Paging Functionality and Filter option are included.
        /// </summary>
        /// <param name="Search">Enter Phrase to search.</param>
        /// <param name="jtStartIndex">Paging start index.</param>
        /// <param name="jtPageSize">No. of records displayed in the grid on one single page on the grid.</param>
        /// <param name="jtSorting">Enter Column name and Sorting type (Decending or Accending) to sort</param>
        /// <param name="RecordCount">Enter the record count for Paging -- return the no. of record that matches the phrase.</param>
        /// <returns>List of Corrective Actions object.</returns>
        public List<CorrectiveActions> GetAllCorrectiveActionsPaging(int productId, int CorrectiveActionGroupId, string GroupType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // Pure pass-through: product, group ID, group type and search text go unchanged to
                // the data layer, which sets RecordCount to the total number of matches.
                return _IDLPICorrectiveActions.GetAllCorrectiveActionsPaging(productId, CorrectiveActionGroupId, GroupType, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllCorrectiveActionsPaging");
            }
        }
        #endregion Paging and Search
        /// <summary>
        /// Method to get CorrectiveActions detail by ID
        /// </summary>
        /// <param name="ID">Corrective Action ID to get Details</param>
        /// <returns>Corrective Action Details</returns>
        public CorrectiveActions GetCorrectiveActions(Int64 Id)
        {
            try
            {
                CorrectiveActions objCorrectiveActions = new CorrectiveActions();
                PI_TblCorrectiveActions objCorec = _IDLPICorrectiveActions.GetCorrectiveActions(Id);
                // When no row matches, the new object is returned with default values, so callers
                // must check Id rather than test for null.
                if (objCorec != null)
                {
                    objCorrectiveActions.Id = objCorec.Id;
                    objCorrectiveActions.Description = objCorec.Description;
                    objCorrectiveActions.ID_PI_CorrectiveActionsGroup = objCorec.ID_PI_CorrectiveActionsGroup;
                }
                return objCorrectiveActions;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetCorrectiveActions");
            }
        }

        /// <summary>
        /// Method to delete CorrectiveActions after checking proper function.
        /// </summary>
        /// <param name="ID">CorrectiveActions ID need to be deleted.</param>
        /// <returns></returns>
        public Boolean DeleteCorrectiveActions(Int64 Id)
        {
            try
            {
                PI_TblCorrectiveActions objData = _IDLPICorrectiveActions.GetCorrectiveActions(Id);
                if (objData != null)
                {
                    // Unlike the read method, a missing record here raises the record-not-found
                    // fault instead of returning quietly.
                    _IDLPICorrectiveActions.Remove(new PI_TblCorrectiveActions[] { objData });
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteCorrectiveActions");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteCorrectiveActions");
            }
        }

        /// <summary>
        /// Method to insert or Update Existing or New Corrective Action Details.
        /// </summary>
        /// <param name="objData">Corrective Action object</param>
        /// <returns></returns>
        public long SaveCorrectiveActions(CorrectiveActions objData, string groupType, int productId)
        {
            try
            {
                PI_TblCorrectiveActions objCorrectiveActions = new PI_TblCorrectiveActions();

                #region Insert or Update for CM functionality

                // The comparison is case-sensitive: only the exact text 'CM' takes this branch,
                // and any other value, including null, goes to the duplicate-checked branch below.
                if (groupType == "CM")
                {
                    objCorrectiveActions = _IDLPICorrectiveActions.GetCorrectiveActions(objData.Id);
                    // The group is chosen by product and group type, not by the group ID carried
                    // on objData.
                    PI_CorrectiveActionsGroup objCorrectiveGroup = _IDLPICorrectiveActionGroup.GetCorrectiveActionGroupbyProductId(productId, groupType);
                    if (objCorrectiveActions == null)
                    {
                        objCorrectiveActions = new PI_TblCorrectiveActions();
                        // A group is created only when the action itself is new and the product
                        // has no group of this type yet.
                        if (objCorrectiveGroup == null)
                        {
                            objCorrectiveGroup = new PI_CorrectiveActionsGroup();
                            objCorrectiveGroup.ID = 0;
                            // The group's description is the action description followed by the
                            // product ID; for example, 'Leak' and 12 give 'Leak12'.
                            objCorrectiveGroup.Description = objData.Description + productId.ToString();
                            objCorrectiveGroup.GroupType = groupType;
                            objCorrectiveGroup.Id_Product = productId;
                            _IDLPICorrectiveActionGroup.Add(new PI_CorrectiveActionsGroup[] { objCorrectiveGroup });
                            // Code is set from the ID the group holds after Add, which takes a
                            // second write through Update.
                            objCorrectiveGroup.Code = objCorrectiveGroup.ID;
                            _IDLPICorrectiveActionGroup.Update(new PI_CorrectiveActionsGroup[] { objCorrectiveGroup });
                            objData.ID_PI_CorrectiveActionsGroup = objCorrectiveGroup.ID;
                        }
                        else
                        {
                            objData.ID_PI_CorrectiveActionsGroup = objCorrectiveGroup.ID;
                        }
                    }
                    objCorrectiveActions.Id = objData.Id;
                    objCorrectiveActions.Description = objData.Description;
                    // The action is linked to the group found or created above. When the action is
                    // new, objData.ID_PI_CorrectiveActionsGroup has also been set, so the caller's
                    // object reflects that group.
                    objCorrectiveActions.ID_PI_CorrectiveActionsGroup = objCorrectiveGroup.ID;
                    // A positive Id updates the loaded row; zero or below adds a new one.
                    if (objCorrectiveActions.Id > 0)
                    {
                        _IDLPICorrectiveActions.Update(new PI_TblCorrectiveActions[] { objCorrectiveActions });
                    }
                    else
                    {
                        _IDLPICorrectiveActions.Add(new PI_TblCorrectiveActions[] { objCorrectiveActions });
                    }
                }
                #endregion Insert or Update for CM functionality

                #region Insert or Update for CC, CSR, COE functionality

                else
                {
                    // A null group ID is compared as 0 and the action's own Id is passed
                    // alongside. Any count above zero rejects the save before anything is written.
                    if (_IDLPICorrectiveActions.CheckDuplicationCorrectiveActions(objData.Description, objData.ID_PI_CorrectiveActionsGroup ?? default(int), objData.Id) > 0)
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCorrectiveActions");

                    objCorrectiveActions = _IDLPICorrectiveActions.GetCorrectiveActions(objData.Id);
                    if (objCorrectiveActions == null)
                        objCorrectiveActions = new PI_TblCorrectiveActions();

                    objCorrectiveActions.Id = objData.Id;
                    objCorrectiveActions.Description = objData.Description;
                    // Here the group link comes from the caller, unlike in the 'CM' branch.
                    objCorrectiveActions.ID_PI_CorrectiveActionsGroup = objData.ID_PI_CorrectiveActionsGroup;
                    if (objCorrectiveActions.Id > 0)
                    {
                        _IDLPICorrectiveActions.Update(new PI_TblCorrectiveActions[] { objCorrectiveActions });
                    }
                    else
                    {
                        _IDLPICorrectiveActions.Add(new PI_TblCorrectiveActions[] { objCorrectiveActions });
                    }
                }
                #endregion Insert or Update for CC, CSR, COE functionality
                // For an added action, this is the Id the entity holds after Add.
                return objCorrectiveActions.Id;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveCorrectiveActions");
            }
        }
    }
}
