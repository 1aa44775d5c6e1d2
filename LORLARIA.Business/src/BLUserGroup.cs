/*
 * Handles user groups and the products linked to them. Group rows are read, listed, saved and
 * removed through the data layer interface held in the one field. Product links go through a new
 * DLADOConnection on each call: reads come back as a DataTable, and saves happen item by item.
 * Every method rethrows a WebFaultException<ExceptionContainer> as it is and wraps any other
 * exception in a PIException. DeleteUserGroup removes the group row first and its product links
 * second.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ServiceModel.Web;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business rules for user groups and the products linked to each group.
    /// </summary>
    public class BLUserGroup
    {
        /// <summary>
        /// Set once in the constructor and used by every group-row operation. The product methods
        /// never touch it.
        /// </summary>
        private readonly IDLUserGroup _IDLUserGroup;

        public BLUserGroup()
        {
            _IDLUserGroup = new DLUserGroup();
        }

        public UserGroup GetUserGroupbyID(long ID)
        {
            try
            {
                // A zero or negative ID fails with "Invalid User Group Id" before any data access
                // is made.
                if (ID > 0)
                {
                    var item = _IDLUserGroup.GetUserGroupbyID(ID);
                    // Only the description and the audit fields are copied. The client and the
                    // vertical are not, so a caller that passes this object to SaveUserGroup must
                    // set them first.
                    return new UserGroup()
                    {
                        ID = item.ID,
                        Description = item.Description,
                        CreationDate = item.CreationDate,
                        CreatorUserId = item.CreatorUserId,
                        ModifiedDate = item.ModifiedDate,
                        ModifierUserId = item.ModifierUserId
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_InvalidUserGroupId", "Invalid User Group Id"), "GetUserGroupbyID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // This also catches a positive ID that has no row. In that case item is null, and
                // the first member access throws here.
                throw ExceptionContainer.PIException(ex, "GetUserGroupbyID");
            }
        }

        public List<UserGroup> GetAllUserGroupPaging(long BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // RecordCount is an out argument on this call, so the data layer's total replaces
                // whatever value the caller passed in. BusinessVerticalId goes through unchanged.
                return _IDLUserGroup.GetAllUserGroupPaging(BusinessVerticalId, Search, jtStartIndex, jtPageSize, jtSorting, out RecordCount).Select(a => new UserGroup
                {
                    ID = a.ID,
                    Description = a.Description,
                    CreationDate = a.CreationDate,
                    CreatorUserId = a.CreatorUserId,
                    ModifiedDate = a.ModifiedDate,
                    ModifierUserId = a.ModifierUserId
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllUserGroupPaging");
            }
        }

        public long SaveUserGroup(UserGroup objUserGorup)
        {
            try
            {
                // Description must not be null, because Trim is called on it; a value of only
                // spaces is rejected.
                if (objUserGorup.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveUserGroup");
                }

                //Duplicate Check
                if (this._IDLUserGroup.CheckDuplicateRecord(objUserGorup.ID, objUserGorup.Description, objUserGorup.ID_BusinessVerticals) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveUserGroup");
                }

                // This returns null both for ID 0 and for a positive ID with no row. For example,
                // ID 42 with no row gives a new entity whose ID is set to 42 below. Because 42 is
                // greater than 0, it then takes the Update path, not Add.
                PI_UserGroup objugrp = _IDLUserGroup.GetUserGroupbyID(objUserGorup.ID);
                if (objugrp == null)
                {
                    objugrp = new PI_UserGroup();
                }

                // On update the client and vertical are overwritten from the request as well as
                // the description.
                objugrp.ID = objUserGorup.ID;
                objugrp.Description = objUserGorup.Description;
                objugrp.ClientID_CH_tblClientBasic = objUserGorup.ClientId;
                objugrp.ID_BusinessVerticals = objUserGorup.ID_BusinessVerticals;
                // The ID alone picks update or insert. An ID of 0 or a negative value such as -1
                // goes to Add.
                if (objugrp.ID > 0)
                {
                    // The server's local clock is used, not a time sent by the caller.
                    objugrp.ModifiedDate = DateTime.Now;
                    objugrp.ModifierUserId = objUserGorup.ModifierUserId;
                    _IDLUserGroup.Update(objugrp);
                }
                else
                {
                    objugrp.CreationDate = DateTime.Now;
                    objugrp.CreatorUserId = objUserGorup.CreatorUserId;
                    // A new group starts with no modifier data, even if the caller sent some.
                    objugrp.ModifiedDate = null;
                    objugrp.ModifierUserId = null;
                    _IDLUserGroup.Add(objugrp);
                }

                // On insert this relies on Add filling in the generated ID.
                return objugrp.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserGroup");
            }
        }

        public bool DeleteUserGroup(long ID)
        {
            try
            {
                //Check Dependency records before Delete
                if (_IDLUserGroup.CheckDependencyRecord(ID) > 0)
                {
                    // The dependency count is checked before the row lookup. A group that still
                    // has dependents therefore gets this message, whether or not its row is found.
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency Records found.. Unable to Delete"), "DeleteUserGroup");
                }

                PI_UserGroup objUGroup = new PI_UserGroup();
                // The lookup result replaces the instance created on the line above, so only a
                // null result leads to "Record not Found".
                objUGroup = _IDLUserGroup.GetUserGroupbyID(ID);
                if (objUGroup != null)
                {
                    _IDLUserGroup.Remove(objUGroup);
                    // Linked products are removed after the group itself; if this step fails, the
                    // group is already gone but the links remain.
                    DeleteUserGroupProduct(ID);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteUserGroup"); ;
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteUserGroup");
            }
        }

        /// <summary>
        /// All four arguments go straight to the ADO query. This method applies no filtering of its
        /// own.
        /// </summary>
        public List<UserGroupProduct> GetUserGroupProduct(long UserGroupId, int clientId, int languageId, int verticalId)
        {
            try
            {
                // Returns an empty list, not null, when the query yields no rows.
                DataTable dt = new DLADOConnection().GetUserGroupProduct(UserGroupId, clientId, languageId, verticalId);
                List<UserGroupProduct> UserGroupProduct = new List<UserGroupProduct>();
                if (dt.Rows.Count > 0)
                {
                    // ID is converted with no DBNull guard, so a null ID fails the conversion, and
                    // the general handler wraps that failure. Every other nullable column falls
                    // back to 0 or to default(DateTime). The audit users are read from the
                    // CreatedUserId and ModifiedUserId columns.
                    UserGroupProduct = dt.AsEnumerable().Select(row => new UserGroupProduct
                    {
                        ID = Convert.ToInt64(row["ID"]),
                        CreationDate = row["CreationDate"] != System.DBNull.Value ? Convert.ToDateTime(row["CreationDate"]) : default(DateTime),
                        CreatorUserId = row["CreatedUserId"] != System.DBNull.Value ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                        ID_PI_UserGroup = row["ID_PI_UserGroup"] != System.DBNull.Value ? Convert.ToInt32(row["ID_PI_UserGroup"]) : 0,
                        ModifiedDate = row["ModifiedDate"] != System.DBNull.Value ? Convert.ToDateTime(row["ModifiedDate"]) : default(DateTime),
                        ModifierUserId = row["ModifiedUserId"] != System.DBNull.Value ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                        PIServiceTypeId_PI_TblMasterServiceType = row["PIServiceTypeId_PI_TblMasterServiceType"] != System.DBNull.Value ? Convert.ToInt32(row["PIServiceTypeId_PI_TblMasterServiceType"]) : 0
                    }).ToList();
                }

                return UserGroupProduct;

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetOrgHierarchyDetailsbyId");
            }
        }

        /// <summary>
        /// Saves each product one by one with no transaction here, so a failure part way leaves the
        /// earlier items saved. Always returns 0.
        /// </summary>
        public long SaveUserGroupProduct(List<UserGroupProduct> lstuserGroupProduct, int clientId, int languageId, int verticalId)
        {
            try
            {
                // One connection object serves every item in the list. An empty list makes no
                // calls and returns 0.
                DLADOConnection objDlAdoConnection = new DLADOConnection();
                foreach (UserGroupProduct item in lstuserGroupProduct)
                {
                    // Every item is saved with the same client, language and vertical, whatever it
                    // holds itself.
                    objDlAdoConnection.SaveUserGroupProduct(item, clientId, languageId, verticalId);
                }
                return 0;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetOrgHierarchyDetailsbyId");
            }
        }

        /// <summary>
        /// The result of the delete is ignored, and the method returns false even when the delete
        /// succeeds.
        /// </summary>
        public bool DeleteUserGroupProduct(long ID)
        {
            try
            {
                DLADOConnection objDlAdoConnection = new DLADOConnection();
                // The group ID is passed as the key for the delete, and the value it returns is
                // not read.
                var result = objDlAdoConnection.DeleteUserGroupProduct(ID);
                return false;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetOrgHierarchyDetailsbyId");
            }
        }
    }
}
