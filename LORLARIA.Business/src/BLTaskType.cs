/*
 * Business layer for task types. It checks that a type's code and description are unique within
 * its business vertical. Before a type is saved as default, it asks the data layer to clear that
 * vertical's current default. It copies between the TaskType model and the PI_TaskType data
 * entity, whose TaskType property holds the model's TaskDesc. Data access goes through the
 * IDLTaskType field set in the constructor, except for the dependency count used before a delete.
 * Only DeleteTaskType has a try/catch, around the delete call, so other data-layer exceptions
 * reach the caller unwrapped.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLTaskType
    {
        private readonly IDLTaskType _IDLTaskType;

        public BLTaskType()
        {
            _IDLTaskType = new DLTaskType();
        }

        /// <summary>
        /// Always inserts: ID becomes 0 and the modification fields are cleared whatever the caller
        /// sent, and both uniqueness checks then run with ID 0. The code check runs first, so a
        /// type clashing on both code and description reports the code. CreationDate and
        /// CreateUserId come from the caller unchanged.
        /// </summary>
        public long CreateTaskType(TaskType TaskType)
        {
            TaskType.ID = 0;
            TaskType.ModifiedDate = null;
            TaskType.ModifiedUserId = null;

            if (IsTaskCodeExists(TaskType.ID, TaskType.Code, TaskType.ID_BusinessVerticals))
            {
                throw ExceptionContainer.PIException(string.Format(Translation.GetString("Msg_CodeAlreadyExists", "{0} Code already exists"), TaskType.Code), "CreateTaskType");
            }
            if (IsTaskTypeExists(TaskType.ID, TaskType.TaskDesc, TaskType.ID_BusinessVerticals))
            {
                throw ExceptionContainer.PIException(string.Format(Translation.GetString("Msg_TaskTypeAlreadyExists", "{0} Task Type already exists"), TaskType.TaskDesc), "CreateTaskType");
            }

            if (TaskType.IsDefault.GetValueOrDefault(false))
            {
                // Clearing the old default is limited to this type's business vertical.
                _IDLTaskType.UpdateExistingDefaultStatus(TaskType.ID_BusinessVerticals);
            }

            PI_TaskType objTaskType = new PI_TaskType();
            objTaskType.ID = TaskType.ID;
            objTaskType.Code = TaskType.Code;
            objTaskType.IsNonConformity = TaskType.IsNonConformity;
            objTaskType.IsDefault = TaskType.IsDefault;
            // The model's TaskDesc is stored in the entity's TaskType property.
            objTaskType.TaskType = TaskType.TaskDesc;
            objTaskType.CreateUserId = TaskType.CreateUserId;
            objTaskType.CreationDate = TaskType.CreationDate;
            objTaskType.ID_BusinessVerticals = TaskType.ID_BusinessVerticals;
            _IDLTaskType.InsertData(objTaskType);
            return objTaskType.ID;
        }

        /// <summary>
        /// ID is passed through unchanged: 0 from CreateTaskType, or the edited type's own ID from
        /// EditTaskType.
        /// </summary>
        public bool IsTaskTypeExists(long ID, string TaskType, Nullable<long> ID_BusinessVerticals)
        {
            return _IDLTaskType.IsTaskTypeExists(ID, TaskType, ID_BusinessVerticals);
        }

        /// <summary>
        /// Same as the description check but on Code, with the same ID handling.
        /// </summary>
        public bool IsTaskCodeExists(long ID, string Code, Nullable<long> ID_BusinessVerticals)
        {
            return _IDLTaskType.IsTaskCodeExists(ID, Code, ID_BusinessVerticals);
        }

        /// <summary>
        /// IDs of 0 or less and IDs the data layer cannot find both end in the same Record Not
        /// Exists message. The checks run in the same order as on create, but with the type's own
        /// ID. Returns whatever UpdateData returns.
        /// </summary>
        public long EditTaskType(TaskType TaskType)
        {
            if (TaskType.ID > 0)
            {
                if (IsTaskCodeExists(TaskType.ID, TaskType.Code, TaskType.ID_BusinessVerticals))
                {
                    throw ExceptionContainer.PIException(string.Format(Translation.GetString("Msg_CodeAlreadyExists", "{0} Code already exists"), TaskType.Code), "EditTaskType");
                }
                if (IsTaskTypeExists(TaskType.ID, TaskType.TaskDesc, TaskType.ID_BusinessVerticals))
                {
                    throw ExceptionContainer.PIException(string.Format(Translation.GetString("Msg_TaskTypeAlreadyExists", "{0} Task Type already exists"), TaskType.TaskDesc), "EditTaskType");
                }

                // Null IsDefault counts as false, so only an explicit true clears the vertical's
                // current default.
                if (TaskType.IsDefault.GetValueOrDefault(false))
                {
                    _IDLTaskType.UpdateExistingDefaultStatus(TaskType.ID_BusinessVerticals);
                }

                PI_TaskType objTaskType = _IDLTaskType.GetTaskTypebyID(TaskType.ID);
                if (objTaskType != null)
                {
                    // Only these fields are overwritten, so creation fields on the loaded entity
                    // stay. ModifiedDate comes from the caller, not the clock.
                    objTaskType.TaskType = TaskType.TaskDesc;
                    objTaskType.IsDefault = TaskType.IsDefault;
                    objTaskType.Code = TaskType.Code;
                    objTaskType.IsNonConformity = TaskType.IsNonConformity;
                    objTaskType.ID_BusinessVerticals = TaskType.ID_BusinessVerticals;
                    objTaskType.ModifiedUserId = TaskType.ModifiedUserId;
                    objTaskType.ModifiedDate = TaskType.ModifiedDate;
                    return _IDLTaskType.UpdateData(objTaskType);
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotExists", "Record Not Exists"), "EditTaskType");
                }
            }
            else
            {
                throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotExists", "Record Not Exists"), "EditTaskType");
            }
        }

        /// <summary>
        /// Deletes only when CheckTaskTypeDependency reports zero dependent records; e.g. a count
        /// of 3 raises the in-use message and nothing is deleted. The count query sits outside the
        /// try, so its failures reach the caller unwrapped.
        /// </summary>
        public bool DeleteTaskType(long Id)
        {
            int TaskTypeDependencyRecords;
            DLADOConnection objDLAdoconnection = new DLADOConnection();
            TaskTypeDependencyRecords = objDLAdoconnection.CheckTaskTypeDependency(Id);

            if (TaskTypeDependencyRecords == 0)
            {
                try
                {
                    _IDLTaskType.DeleteData(Id);
                }
                catch (Exception ex)
                {
                    // Only the message text of a delete failure is carried into the PIException.
                    throw ExceptionContainer.PIException(ex.Message, "DeleteTaskType");
                }
            }
            else
            {
                throw ExceptionContainer.PIException(Translation.GetString("Msg_TaskTypeDependencyRecords", "Record used in Task Manager. Unable to delete"), "DeleteTaskType");
            }

            // Reached only after a successful delete; every failure path throws, so false is never
            // returned.
            return true;
        }

        /// <summary>
        /// RecordCount is overwritten through the out argument, and ID_BusinessVerticals is not
        /// copied into the returned items.
        /// </summary>
        public List<TaskType> GetAllTaskTypePaging(Nullable<long> BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            return _IDLTaskType.GetAllTaskTypePaging(BusinessVerticalId, Search, jtStartIndex, jtPageSize, jtSorting, out RecordCount).Select(a => new TaskType
            {
                Code = a.Code,
                TaskDesc = a.TaskType,
                IsDefault = a.IsDefault,
                IsNonConformity = a.IsNonConformity,
                ID = a.ID

            }).ToList();
        }

        /// <summary>
        /// Copies the stored entity onto a new model; creation and modification fields are not
        /// copied.
        /// </summary>
        public TaskType GetTaskTypebyID(long ID)
        {
            TaskType objTaskType = new TaskType();
            var result = _IDLTaskType.GetTaskTypebyID(ID);
            objTaskType.ID = result.ID;
            objTaskType.TaskDesc = result.TaskType;
            objTaskType.Code = result.Code;
            objTaskType.IsDefault = result.IsDefault;
            objTaskType.ID_BusinessVerticals = result.ID_BusinessVerticals;
            objTaskType.IsNonConformity = result.IsNonConformity;
            return objTaskType;
        }


    }
}
