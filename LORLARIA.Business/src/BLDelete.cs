/*
 * Deletes one record, chosen by a DeleteLevel, by handing the work to the matching business class.
 * Most levels first call a dependency-check method; only when it returns true are dependents
 * removed (user links, transfers, project services, attribute values) and then the record itself.
 * Every return path yields true, including when a check returns false and when a level has no
 * case, so callers learn of failure only through exceptions. Fault exceptions are rethrown
 * unchanged, and any other exception is wrapped under the name "Delete".
 */
using LORLARIA.Data;
using static LORLARIA.Data.BaseData;
using AttributeFamily = LORLARIA.Data.BaseData.AttributeFamily;
using LORLARIA.Entity;
using PI.Security;
using CH.Business;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using PI.TranslationLayer;

namespace LORLARIA.Business
{
    /// <summary>
    /// Holds no state; each call to Delete builds the business objects it needs.
    /// </summary>
    public class BLDelete
    {
        /// <summary>
        /// Deletion level enumeration
        /// </summary>
        public enum DeleteLevel
        {
            /// <summary>
            /// Callers pass these values. Product, Checklist and ChecklistConfiguration have no
            /// case in Delete, so they reach the default branch and return true without deleting
            /// anything.
            /// </summary>
            Entity = 1,
            Object = 2,
            Project = 3,
            ProjectObject = 4,
            Execution = 5,
            Product = 6,
            Checklist = 7,
            ChecklistConfiguration = 8,
            Assets = 9,
            Contract = 10,
            ContractAssets = 11,
            InspectionAssets = 12,
            InspectionBrands = 13,
            Inspection = 14,
            OrgHierarchy = 15,
            NotificationDefinition = 16
        }

        /// <summary>
        /// Deletes a record at the given level
        /// </summary>
        /// <param name="level">level of the record to be deleted</param>
        /// <param name="ID">unique ID of row to be deleted </param>
        /// <returns>Success Msg</returns>
        public bool Delete(int ClientID, int VerticalID, int LanguageID, int UserID, DeleteLevel level, int ID, int parentId, long attributesFamilyId)
        {
            // ID is the target record. parentId is used only by InspectionBrands, and
            // attributesFamilyId only by the attribute-value deletions. UserID is used for user
            // links and the sync record.
            try
            {
                // These shared helpers are created on every call, whichever level is requested.
                BLCheckListExecutions blCheckListExecutions = new BLCheckListExecutions();
                BLSchedule blSchedule = new BLSchedule();
                BLProjectServices blProjectSevice = new BLProjectServices();
                BLProjectObjects blproj = new BLProjectObjects();
                BLProjectBasics bllprojbasic = new BLProjectBasics();
                BLObject blObject = new BLObject();
                BLADOConnection dba = new BLADOConnection();

                switch (level)
                {
                    // Entity: the user-entity link and attribute values are removed before the
                    // entity itself, so no dependent rows are left pointing at it.
                    case DeleteLevel.Entity:
                        BLEntity loEntity = new BLEntity();
                        if (loEntity.CheckEntityDependencyRecords(ClientID, VerticalID, LanguageID, ID))
                        {
                            BLUserEntity dd = new BLUserEntity();
                            dd.DeleteUserEntityByID(UserID, ID);
                            dba.DeleteAttributeValue(ClientID, LanguageID, VerticalID, AttributeFamily.Entity, attributesFamilyId, ID);
                            loEntity.DeleteEntity(ClientID, VerticalID, ID);
                            return true;
                        }
                        else { return true; }
                    case DeleteLevel.Object:

                        // Both checks must return true. Because of &&, isExistsSubObject is not
                        // called when the first check is false.
                        if (blproj.CheckObjectDependencyRecords(ClientID, VerticalID, LanguageID, ID) && blObject.isExistsSubObject(ClientID, VerticalID, LanguageID, ID))
                        {
                            BLUserEstablishment establishment = new BLUserEstablishment();
                            establishment.DeleteUserEstablishmentByID(UserID, ID);
                            // Transfers for this establishment are removed before the object
                            // itself is deleted.
                            BLTransfer blTransfer = new BLTransfer();//delete if any transfer exists while deleting user
                            blTransfer.DeleteAllTransferbyEstablishmentID(ID);
                            dba.DeleteAttributeValue(ClientID, LanguageID, VerticalID, AttributeFamily.Establishment, attributesFamilyId, ID);
                            blObject.DeleteObject(ID, ClientID);

                            //delete dynamic attributes based on Object ID and Vertical
                            BLDynamicAttributes _blDynamicAttributes = new BLDynamicAttributes();
                            _blDynamicAttributes.DeleteDynamicAttributes(ClientID, VerticalID, LanguageID, ID);

                            // Writes a sync-table entry for the PI_Establishment row with
                            // dbIsDeleted set, so the deletion is recorded under the Establishment
                            // sync code.
                            BLFOSyncTables fosynctable = new BLFOSyncTables();
                            fosynctable.dbId = 0;
                            fosynctable.dbTableName = "PI_Establishment";
                            fosynctable.dbTableCode = BLFOSyncTables.enmSyncTables.Establishment.ToString();
                            fosynctable.dbReferenceId = ID;
                            fosynctable.dbCreatedUserId = UserID;
                            fosynctable.dbModifiedUserId =UserID ;
                            fosynctable.dbClientID = ClientID;
                            fosynctable.dbIsDeleted = true;
                            fosynctable.SaveFO_SyncTables(UserID, fosynctable);

                            return true;
                        }
                        else
                        {
                            return true;
                        }
                    case DeleteLevel.Project:
                        // Project: services of each project object are deleted first, with the
                        // NoService type, then the project objects, then the attribute values, and
                        // last the project.
                        if (blSchedule.CheckDependencyRecordsByProjectID(ClientID, VerticalID, LanguageID, ID))
                        {

                            List<ProjectObjects> lobjproj = blproj.GetDataByProjectId(ID);
                            foreach (var item in lobjproj)
                            {
                                blProjectSevice.DeleteProjectServices(item.ProjectObjectId, (int)ProjectServiceType.NoService);
                            }
                            blproj.DeleteProjectObjectbyProjectID(ID);//deletion of objects in project
                            dba.DeleteAttributeValue(ClientID, LanguageID, VerticalID, AttributeFamily.Project, attributesFamilyId, ID);
                            bllprojbasic.DeleteProject(ID, ClientID);
                            return true;
                        }
                        else { return true; }
                    case DeleteLevel.ProjectObject:
                        // ProjectObject and Inspection behave alike. Each looks up the schedule by
                        // ID and client and deletes the inspection by the schedule's code. A
                        // missing schedule returns true with nothing deleted.
                        Schedule schedule = blSchedule.GetSchedulebyId(ID, ClientID);
                        if (schedule != null)
                        {
                            var _blDB = new DLADOConnection();
                            string Code = schedule.Code;
                            _blDB.DeleteInspection(Code);
                            return true;
                        }
                        else { return true; }
                    case DeleteLevel.Inspection:
                        Schedule __lobjSch = blSchedule.GetSchedulebyId(ID, ClientID);
                        if (__lobjSch != null)
                        {
                            var _blInspectionDB = new DLADOConnection();
                            string inspectionCode = __lobjSch.Code;
                            _blInspectionDB.DeleteInspection(inspectionCode);
                            return true;
                        }
                        else { return true; }
                    case DeleteLevel.Execution:
                        // Execution has no dependency check; the delete call runs directly.
                        blCheckListExecutions.DeleteChecklistExecution(ID);
                        return true;
                    case DeleteLevel.Assets:
                        BLAssets _blAssets = new BLAssets();
                        // Assets, Contract and ContractAssets share one pattern: attribute values
                        // are deleted with their own family, then the record.
                        if (_blAssets.CheckAssetsDependencyRecords(ClientID, VerticalID, LanguageID, ID))
                        {
                            dba.DeleteAttributeValue(ClientID, LanguageID, VerticalID, AttributeFamily.Assets, attributesFamilyId, ID);
                            _blAssets.DeleteAsset(ID);
                            return true;

                        }
                        else
                        {
                            return true;
                        }
                    case DeleteLevel.Contract:

                        BLContracts _blCont = new BLContracts();
                        if (_blCont.CheckContractDependencyRecords(ClientID, VerticalID, LanguageID, ID))
                        {
                            dba.DeleteAttributeValue(ClientID, LanguageID, VerticalID, AttributeFamily.Contracts, attributesFamilyId, ID);
                            _blCont.DeleteContract(ID);
                            return true;

                        }
                        else
                        {
                            return true;
                        }
                    case DeleteLevel.ContractAssets:
                        BLContractAssets _blContAsset = new BLContractAssets();
                        if (_blContAsset.CheckContractAssetsDependencyRecords(ClientID, VerticalID, LanguageID, ID))
                        {
                            dba.DeleteAttributeValue(ClientID, LanguageID, VerticalID, AttributeFamily.ContractAssets, attributesFamilyId, ID);
                            _blContAsset.DeleteContractAsset(ID);
                            return true;
                        }
                        else
                        {
                            return true;
                        }
                    case DeleteLevel.InspectionAssets:
                        // Here the execution-detail delete itself acts as the gate; the inspection
                        // assets are removed only when it returns true.
                        if (blCheckListExecutions.DeleteInspectionAssetExecutionDetails(ID))
                        {
                            BLInspectionAssets _blInspAsset = new BLInspectionAssets();
                            _blInspAsset.DeleteInspectionAssets(ID);
                            return true;

                        }
                        else
                        {
                            return true;
                        }
                    case DeleteLevel.InspectionBrands:
                        // Brands need both values: parentId plus ID select the execution details
                        // and the assets to remove.
                        if (blCheckListExecutions.DeleteInspectionBrandExecutionDetails(parentId, ID))
                        {
                            BLInspectionAssets _blBrandAsset = new BLInspectionAssets();
                            _blBrandAsset.DeleteInspectionAssetsbyBrandId(parentId, ID);
                            return true;

                        }
                        else
                        {
                            return true;
                        }
                    case DeleteLevel.OrgHierarchy:
                        BLOrgHierarchy _blOrgH = new BLOrgHierarchy();
                        // OrgHierarchy and NotificationDefinition delete no attribute values, only
                        // the record, scoped by client.
                        if (_blOrgH.CheckOrgHierarchyDependencyRecords(ClientID, VerticalID, LanguageID, ID))
                        {
                            _blOrgH.DeleteOrgHierarchy(ClientID, ID);
                            return true;

                        }
                        else
                        {
                            return true;
                        }
                    case DeleteLevel.NotificationDefinition:
                        BLNotificationDefinition _blNoti = new BLNotificationDefinition();
                        if (_blNoti.CheckNotificationDefinitionDependencyRecords(ClientID, VerticalID, LanguageID, ID))
                        {
                            _blNoti.DeleteNotificationDefinition(ClientID, ID);
                            return true;

                        }
                        else
                        {
                            return true;
                        }
                    // Any level without a case lands here and deletes nothing.
                    default: return true;
                }
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                // Rethrown as is, so the general catch does not wrap it again.
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "Delete");
            }
        }
    }
}
