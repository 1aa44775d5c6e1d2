/*
 * Saves, deletes and reads corrective action groups through a single data-access object. Saving
 * checks for duplicates, then updates an existing group or adds a new one, keeping Code equal to
 * the group's ID. Deleting refuses groups that still have dependent records. None of these methods
 * has a try/catch, so any exception reaches the caller unwrapped.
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
    public class BLCorrectiveActionsGroup
    {
        #region Declarations

        private readonly IDLPICorrectiveActionsGroup _IDLPICorrectiveActionsGroup;
        #endregion Declarations

        #region Constructor

        public BLCorrectiveActionsGroup()
        {
            _IDLPICorrectiveActionsGroup = new DLCorrectiveActionsGroup();
        }
        #endregion Constructor

        #region CRUD Operations
        /// <summary>
        /// Method to insert or Update Existing or New CorrectiveActionGroup Details.
        /// </summary>
        /// <param name="objData">CorrectiveActionGroup object</param>
        /// <returns></returns>
        public long SaveCorrectiveActionGroup(CorrectiveActionsGroup objCorrectiveGroup)
        {
            // A null product is checked as 0. The group's own ID, description and type are also
            // passed, and any count above zero rejects the save.
            if (_IDLPICorrectiveActionsGroup.CheckDuplicationCorrectiveActionGroup(objCorrectiveGroup.Id_Product ?? default(int), objCorrectiveGroup.ID, objCorrectiveGroup.Description, objCorrectiveGroup.GroupType) > 0)
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCorrectiveActionGroup");

            PI_CorrectiveActionsGroup objCorrectiveActionsGroup = _IDLPICorrectiveActionsGroup.GetCorrectiveActionsGroupByID(objCorrectiveGroup.ID);
            if (objCorrectiveActionsGroup == null)
                objCorrectiveActionsGroup = new PI_CorrectiveActionsGroup();
            objCorrectiveActionsGroup.ID = objCorrectiveGroup.ID;
            // Code mirrors ID; for an existing group, this value is already final.
            objCorrectiveActionsGroup.Code = objCorrectiveGroup.ID;
            objCorrectiveActionsGroup.Description = objCorrectiveGroup.Description;
            objCorrectiveActionsGroup.GroupType = objCorrectiveGroup.GroupType;
            objCorrectiveActionsGroup.Id_Product = objCorrectiveGroup.Id_Product;
            if (objCorrectiveActionsGroup.ID > 0)
            {
                _IDLPICorrectiveActionsGroup.Update(new PI_CorrectiveActionsGroup[] { objCorrectiveActionsGroup });
            }
            else
            {
                _IDLPICorrectiveActionsGroup.Add(new PI_CorrectiveActionsGroup[] { objCorrectiveActionsGroup });

                // A new group has no usable ID until Add runs, so Code is copied from the ID held
                // after Add and written with a second Update.
                objCorrectiveActionsGroup.Code = objCorrectiveActionsGroup.ID;

                _IDLPICorrectiveActionsGroup.Update(new PI_CorrectiveActionsGroup[] { objCorrectiveActionsGroup });
            }
            return objCorrectiveActionsGroup.ID;
        }

        /// <summary>
        /// Method to delete CorrectiveActionGroup after checking proper function.
        /// </summary>
        /// <param name="ID">CorrectiveActionGroup ID need to be deleted.</param>
        /// <returns></returns>
        public Boolean DeleteCorrectiveActionGroup(int id)
        {
            // A missing group is not treated as an error: the method skips the delete and still
            // returns true.
            if (_IDLPICorrectiveActionsGroup.GetCorrectiveActionsGroupByID(id) != null)
            {
                if (_IDLPICorrectiveActionsGroup.CheckDependencyCorrectiveActionGroup(id) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecordsforCorrectiveAction", "Dependency Record avaliable. Can't able to delete"), "DeleteCorrectiveActionGroup");

                // The group is read again here for the removal, so it is fetched twice per delete.
                _IDLPICorrectiveActionsGroup.Remove(new PI_CorrectiveActionsGroup[] { _IDLPICorrectiveActionsGroup.GetCorrectiveActionsGroupByID(id) });
            }
            return true;
        }

        /// <summary>
        /// Method to get CorrectiveActionsGroup detail by ID
        /// </summary>
        /// <param name="ID">CorrectiveActionsGroup ID to get Details</param>
        /// <returns>CorrectiveActionsGroup Details</returns>
        public CorrectiveActionsGroup GetCorrectiveActionGroup(int Id)
        {
            PI_CorrectiveActionsGroup objData = _IDLPICorrectiveActionsGroup.GetCorrectiveActionsGroupByID(Id);
            // Returns an empty object when nothing matches. Only ID, Description and Id_Product
            // are copied, so GroupType and Code stay at their defaults.
            CorrectiveActionsGroup objCorrectiveAction = new CorrectiveActionsGroup();
            if (objData != null)
            {
                objCorrectiveAction.ID = objData.ID;
                objCorrectiveAction.Description = objData.Description;
                objCorrectiveAction.Id_Product = objData.Id_Product;
            }
            return objCorrectiveAction;
        }
        #endregion CRUD Operations
    }
}
