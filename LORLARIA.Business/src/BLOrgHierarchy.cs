using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System.Data;

namespace LORLARIA.Business
{
    public class BLOrgHierarchy : BaseBusiness
    {
        /// <summary>
        /// Duplicate, parent, Id and list lookups go through this interface. Save, update, delete
        /// and detail reads create a new DLADOConnection for each call instead.
        /// </summary>
        private readonly IDLOrgHierarchy _idlOrgHierarchy;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BLOrgHierarchy()
        {
            _idlOrgHierarchy = new DLOrgHierarchy();
        }

        /// <summary>
        /// To get all OrgHierarchy By ID
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="languageId"></param>
        /// <param name="verticalId"></param>
        /// <param name="businessVerticalId"></param>
        /// /// <param name="userId"></param>
        /// <param name="orgHierarchyParentId"></param>
        /// <param name="filterCondition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="orgHierarchyParentId"></param>
        /// <param name="filterCondition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public OrgHierarchy GetOrgHierarchyDetailsbyId(int clientId, int languageId, int verticalId, long businessVerticalId, int userId, long? orgHierarchyParentId, string filterCondition, int pageSize, int pageIndex, int? orgHierarchyTypeId, long? orgHierarchyId, bool? isShowParentObject, string OrgHierarchyLookupType, ref long recordCount)
        {
            try
            {

                // The lookup uses only orgHierarchyId. orgHierarchyParentId, filterCondition, the
                // paging arguments, orgHierarchyTypeId, isShowParentObject and
                // OrgHierarchyLookupType are all ignored in favour of fixed values. recordCount is
                // still passed through by ref.
                DataTable datas = new LORLARIA.Data.DLADOConnection().GetOrgHierarchyLookup(clientId, languageId, verticalId, businessVerticalId, userId, 0, "", 0, 0, 0, orgHierarchyId, false, "All", false, true, ref recordCount);
                // When no row comes back, an empty OrgHierarchy with default values is returned
                // rather than null, so callers cannot test for null.
                OrgHierarchy objOrg = new OrgHierarchy();
                if (datas.Rows.Count > 0)
                {
                    #region DataTable To List
                    // Only the first row is mapped; any further rows are dropped. ID,
                    // ID_PI_OrgHierarchyTypes and ID_PI_OrgHierarchy_Parent are read as
                    // non-nullable types, so a null in any of them throws and is then rewrapped.
                    objOrg = datas.AsEnumerable().Select(item => new OrgHierarchy
                    {
                        ID = item.Field<long>("ID"),
                        OrgHierarchyTypeId = item.Field<int>("ID_PI_OrgHierarchyTypes"),
                        OrgHierarchyParentId = item.Field<long>("ID_PI_OrgHierarchy_Parent"),
                        OrgName = item.Field<string>("OrgName"),
                        OrgDesc = item.Field<string>("OrgDesc"),
                        OrgHierarchyType = item.Field<string>("OrgHierarchyName"),
                        OrgHierarchyParentName = item.Field<string>("ParentOrgName"),
                        IsMainAddress = item.Field<bool?>("IsMainAddress"),
                        Address = item.Field<string>("Address"),
                        Lattitude = item.Field<string>("Lattitude"),
                        Longitude = item.Field<string>("Longitude"),
                        Localidade = item.Field<string>("Localidade"),
                        Conselho = item.Field<string>("Conselho"),
                        Distrito = item.Field<string>("Distrito"),
                        CodigpoPostal = item.Field<string>("CodigpoPostal"),
                        CountryId = item.Field<int?>("CountryId"),
                        ID_PI_AddressType = item.Field<long?>("ID_PI_AddressType"),
                        Active = item.Field<bool?>("Active"),
                        ERP_Code = item.Field<string>("ERP_Code"),
                        ContractRefNo = item.Field<string>("ContractRefNo"),
                    }).FirstOrDefault();

                    #endregion
                }
                return objOrg;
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
        /// Method to validate for duplication
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="orgName"></param>
        /// <param name="orgHierarchyName"></param>
        /// <param name="orgId"></param>
        /// <returns></returns>
        public Tuple<int, string> CheckDuplicationForOrgHierarchy(int clientId, string orgName, int orgId, string orgCode, long businessVerticalId)
        {
            return _idlOrgHierarchy.CheckDuplicationForOrgHierarchy(clientId, orgName, orgId, orgCode,businessVerticalId);
        }

        /// <summary>
        /// Method to Check Parent Duplication
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="orgId"></param>
        /// <param name="businessVerticalId"></param>
        /// <returns></returns>
        public bool CheckParentDuplication(int clientId, int orgId, long businessVerticalId)
        {
            return _idlOrgHierarchy.CheckParentDuplication(clientId, orgId, businessVerticalId);
        }

        /// <summary>
        /// Method to save Org Hierarchy
        /// </summary>
        /// <param name="loData"></param>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="languageId"></param>
        /// <param name="businessverticalId"></param>
        /// <returns></returns>
        /// ----------------Documentation---------------
        /// Purpose                         : Obsolete this Method and replaced with Optimized DLADOConnection Class public SaveOrgHierarchy
        public long SaveOrgHierarchy(OrgHierarchy loData, int clientId, int verticalId, int languageId, long businessverticalId)
        {
            // Saving is delegated to DLADOConnection rather than to _idlOrgHierarchy. The returned
            // long is whatever that class's SaveOrgHierarchy returns.
            return new DLADOConnection().SaveOrgHierarchy(loData, clientId, verticalId, languageId, businessverticalId);
        }
        
        /// <summary>
        /// Method to check if the Id can be deleted.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="languageId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CheckOrgHierarchyDependencyRecords(int clientId, int verticalId, int languageId, int id)
        {
            try
            {
                // Item2 is a code for the kind of dependency. "P" means the unit is a parent of
                // another unit, and "U" means users are assigned to it. Any other value, including
                // null, lets deletion go ahead.
                Tuple<int, string> records = _idlOrgHierarchy.CheckOrgHierarchyDependencyRecordCount(id, "");

                // The parent dependency is checked before the user dependency. When both apply,
                // only the parent message is reported.
                if (records.Item2 == "P")
                {
                    // The message is looked up as a translated string for the client, vertical and
                    // language. The English text is the fallback. The resulting fault is rethrown
                    // unchanged by the first catch below.
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_OrgHierarchyDependency", "Record is set as Parent in other Organization Hierarchy. Unable to delete"), "CheckOrgHierarchyDependencyRecords");
                }
                else if (records.Item2 == "U")
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_OrgHierarchyDependency1", "Users are assigned to this Organization Hierarchy. Unable to delete"), "CheckOrgHierarchyDependencyRecords");
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }

            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckOrgHierarchyDependencyRecords");
            }
        }

        /// <summary>
        /// Delete Org Hierarchy
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteOrgHierarchy(int clientId, long id)
        {
            try
            {
                // An id of zero or less is skipped without touching the database, yet the method
                // still returns true. A true result therefore does not mean a row was deleted.
                if (id > 0)
                {
                    new DLADOConnection().DeleteOrgHierarchy(clientId, id);
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }

            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteOrgHierarchy");
            }
        }
        /// <summary>
        /// Method to Update Org Hierarchy
        /// </summary>
        /// <param name="loData"></param>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="languageId"></param>
        /// <returns></returns>
        /// ----------------Documentation---------------
        /// Purpose                        : Method obsoleted, Optimized this method in DLADOConnection class: UpdateOrgHierarchy
        public long UpdateOrgHierarchy(OrgHierarchy loData, int clientId, int verticalId, int languageId)
        {
            // Unlike SaveOrgHierarchy, this call takes no businessVerticalId.
            return new DLADOConnection().UpdateOrgHierarchy(loData, clientId, verticalId, languageId);
        }

        /// <summary>
        /// Method to get Id for Org Hierarchy
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="orgName"></param>
        /// <param name="orgHierarchyName"></param>
        /// <returns></returns>
        public long GetIdForOrgHierarchy(int clientId, string orgName, long businessVerticalId)
        {
            return _idlOrgHierarchy.GetIdForOrgHierarchy(clientId, orgName, businessVerticalId);
        }

        /// <summary>
        /// Method to get Org Id for Entity
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public long GetOrgIdForEntity(int clientId, int entityId)
        {
            return _idlOrgHierarchy.GetOrgIdForEntity(clientId, entityId);
        }


        /// <summary>
        /// Get the list of Org Hierarchy
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="businessVerticalId"></param>
        /// <returns></returns>
        public List<OrgHierarchy> GetAllOrganizationHierarchyList(int clientId, long businessVerticalId)
        {
            List<PI_OrgHierarchy> loList = new List<PI_OrgHierarchy>();
            List<OrgHierarchy> loOrgHierarchyList = new List<OrgHierarchy>();

            loList = _idlOrgHierarchy.GetAllOrganizationHierarchyList(clientId, businessVerticalId);

            foreach (var item in loList)
            {
                OrgHierarchy loObj = new OrgHierarchy();
                loObj.ID = item.ID;
                loObj.OrgName = item.OrgName;
                loObj.OrgHierarchyParentId = item.ID_PI_OrgHierarchy_Parent;
                loOrgHierarchyList.Add(loObj);
            }

            return loOrgHierarchyList;
        }


    }
}
