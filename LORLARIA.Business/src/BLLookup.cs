/*
 * Serves dropdown and lookup lists as lists of Lookup value and description pairs, plus a few
 * object, checklist and asset lists. A request takes one of three paths: through the IDLLookup
 * field set in the constructor, through a DLADOConnection created per call whose DataTable rows
 * are cast column by column into entities, or into a small fixed list whose labels come from the
 * translation layer. GetAllLookUpItems is the main router: it resolves the business vertical, then
 * switches on the lookup type to one of those paths, including fixed-list methods of this class.
 * Paged calls pass recordCount by ref, so the caller receives the total from whichever path ran.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static LORLARIA.Entity.Lookup;
using DS = System.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business-layer entry point for dropdown and lookup lists. Most members pass their arguments
    /// straight to the data layer. The rest build small fixed lists whose numeric values are stored
    /// elsewhere, so those values must stay stable.
    /// </summary>
    public class BLLookup : BaseBusiness
    {
        /// <summary>
        /// The only instance field and the only state the methods share. It is typed as the
        /// IDLLookup interface, and the constructor fills it with a DLLookup. Because it is
        /// readonly, it cannot be replaced after construction. The DataTable-based paths never use
        /// it; they create a new DLADOConnection inside the method each time instead.
        /// </summary>
        readonly IDLLookup _dlLookup;

        /// <summary>
        /// C# implicitly calls the BaseBusiness parameterless constructor before this body runs.
        /// The readonly field can be assigned only in a constructor, so this is the single place
        /// where the data-layer object is chosen.
        /// </summary>
        public BLLookup()
        {
            // Each BLLookup instance creates its own DLLookup data-layer object, so instances
            // share no data-layer state.
            _dlLookup = new DLLookup();
        }


        /// <summary>
        /// Filters and pages in memory over the whole item list for LookupID. The second argument
        /// of 0 is passed unchanged to BLLookupItems.GetLookUpDataItems.
        /// </summary>
        public List<Lookup> GetLookUpDataItemsPaging(string Search, int jtStartIndex, int jtPageSize, int LookupID, ref long RecordCount)
        {

            // Starting from an empty list means that a lookup with no items ends up with
            // RecordCount 0 and an empty page. Skip and Take on an empty list give an empty list,
            // not null.
            List<Lookup> lookUps = new List<Lookup>();
            // BLLookupItems serves both as the object that loads items and as the element type of
            // the loaded list. A new instance is created just to make the call, and only the Value
            // and Description of the returned items are read afterwards.
            BLLookupItems lup = new BLLookupItems();
            // The next statement replaces this empty list with the loaded one. The Count check
            // that follows reads the replacement, so the loaded list must not be null.
            List<BLLookupItems> lups = new List<BLLookupItems>();
            lups = lup.GetLookUpDataItems(LookupID, 0);

            // The count check only skips the projection for an empty list. Projecting an empty
            // list would also give an empty result, so lookUps stays empty in that case either
            // way.
            if (lups.Count > 0)
            {
                // The search is a case-insensitive substring match on Description only, done by
                // lowering both sides. An empty or null Search returns every item.
                if (!string.IsNullOrEmpty(Search))
                {
                    // ToLower is called on every Description, so each item needs a non-null
                    // Description for the filter to run. ToLower uses the current culture's casing
                    // rules. For example, the Search text "PUMP" becomes "pump" and matches the
                    // Description "Water pump" but not "Valve".
                    lookUps = lups
                    .Where(a => a.Description.ToLower().Contains(Search.ToLower()))
                    .Select(a => new Lookup
                    {
                        Value = a.Value,
                        Description = a.Description,

                    }).ToList();
                }
                else
                {
                    // With no search, every item is projected in the order the item list came
                    // back. The method applies no sorting, so each page follows that original
                    // order.
                    lookUps = lups.Select(a => new Lookup
                    {
                        Value = a.Value,
                        Description = a.Description,
                    }).ToList();
                }
            }

            // RecordCount is taken before Skip/Take, so it is the total number of matches and not
            // the page size. For example, 45 matches with jtStartIndex 20 and jtPageSize 10 return
            // items 21 to 30, and RecordCount is 45.
            RecordCount = lookUps.Count();

            // jtStartIndex is a row offset, not a page number. An offset past the end yields an
            // empty page while RecordCount still reports the total.
            lookUps = lookUps.Skip(jtStartIndex).Take(jtPageSize).ToList();

            // The result is a new list built by ToList from the sliced sequence. It holds at most
            // jtPageSize items, while RecordCount keeps the full match count taken before the
            // slice.
            return lookUps;
        }

        /// <summary>
        /// Unpaged variant of GetLookUpDataItemsPaging with no search. It returns an empty list,
        /// never null, when the lookup has no items.
        /// </summary>
        public List<Lookup> GetLookUpDataItems(int LookupID)
        {

            List<Lookup> lookUps = new List<Lookup>();
            BLLookupItems lup = new BLLookupItems();
            List<BLLookupItems> lups = new List<BLLookupItems>();
            // The full item list is fetched with no search or slicing, so every item of the lookup
            // comes back in the order it was loaded.
            lups = lup.GetLookUpDataItems(LookupID, 0);

            if (lups.Count > 0)
            {

                // Each item becomes a new Lookup that carries only Value and Description. Every
                // other Lookup field keeps its default, unlike the DataTable paths in
                // GetAllLookUpItems that also fill SubDescription or Attribute1.
                lookUps = lups.Select(a => new Lookup
                {
                    Value = a.Value,
                    Description = a.Description,
                }).ToList();

            }

            lookUps = lookUps.ToList();

            return lookUps;
        }

        /// <summary>
        /// Returns null when no item in the lookup has Value equal to ID. If several items share
        /// that value, the first one wins.
        /// </summary>
        public string GetLookUpDataDescription(int ID, int Lookup)
        {
            // A new BLLookupItems is created for each call, so nothing is cached between
            // description requests. Every call reloads the whole item list.
            BLLookupItems lup = new BLLookupItems();
            List<BLLookupItems> lups = new List<BLLookupItems>();
            lups = lup.GetLookUpDataItems(Lookup, 0);

            // The whole lookup is loaded and then searched in memory by Value. For example, with
            // items (1, "Open") and (2, "Closed"), an ID of 2 returns "Closed" and an ID of 5
            // matches nothing.
            string LookDesc = lups.Where(a => a.Value == ID)
                                    .Select(a => a.Description).FirstOrDefault();
            return LookDesc;

        }

        /// <summary>
        /// Central dispatcher for most dropdowns. Only the arguments each case forwards are used;
        /// the others are ignored for that lookup type. Paged cases fill recordCount. Non-paged
        /// cases leave it as the caller passed it.
        /// </summary>
        public List<Lookup> GetAllLookUpItems(
            int clientId,
            int languageId,
            int verticalId,
            int userId,
            LookupTypes lookUpType,
            long parentId,
            long parentId1,
            string filterCondition,
            int pageSize,
            int pageIndex,
            ref long recordCount, string entityIds = "", string ProductID = "")
        {
            // Two cases, ApproveResultType and ImportDate, append to this list instead of
            // replacing it. It therefore has to exist before the switch runs. Every other case
            // assigns a new list over it.
            List<Lookup> Lookups = new List<Lookup>();
            // Resolved once before the switch because several cases (Status, ReportList,
            // Statusinformation, TaskType, StatusGroup and others) key on the business vertical ID
            // rather than on clientId and verticalId.
            long businessVerticalID = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);

            // businessVerticalID has already been resolved at this point for every lookup type,
            // including the many cases that never read it. Each case stands alone and ends in
            // break, and the cases differ in which of the shared arguments they forward.
            switch (lookUpType)
            {
                // Employee lookup with the common paged argument set. parentId, filterCondition,
                // pageSize and pageIndex are forwarded unchanged, and the data layer may write the
                // total into recordCount through the ref.
                case LookupTypes.CHEMPToUser:
                    Lookups = _dlLookup.GetAllLookupEmployees(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                // One of six cases in this switch that forward parentId1 as a second key after
                // parentId. The others are ProjectCodes, ContractStatus, ProducerAsset, Brand and
                // ChildOrganizationHierarchy. For every other type, parentId1 is ignored.
                case LookupTypes.AuditorPAtoUser:
                    Lookups = _dlLookup.GetAllLookupAuditEmployees(clientId, languageId, verticalId, parentId, parentId1, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Type:
                    Lookups = _dlLookup.GetAllLookUpEntityType(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Entity:
                    // Entity rows come straight from a DataTable. The casts unbox, so each column
                    // must hold exactly the CLR type cast here: long for EntityId and int for
                    // EmployeeId. Otherwise the cast throws InvalidCastException.
                    LORLARIA.Data.DLADOConnection dLADOConnection = new LORLARIA.Data.DLADOConnection();

                    // This call forwards userId and parentId but not languageId. The literal 0
                    // before recordCount is passed as-is. In the mapping, IsDefault goes through
                    // Convert.ToBoolean rather than a direct cast, so a numeric column value such
                    // as 1 is accepted and becomes true.
                    DataTable dataTable = dLADOConnection.GetAllEntityLookup(clientId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, 0, ref recordCount);

                    // NIF goes into SubDescription and Address into Attribute1, so a caller reads
                    // them from those generic fields.
                    Lookups = dataTable.AsEnumerable().Select(x => new Entity.Lookup
                    {
                        Value = (long)x["EntityId"],
                        Description = (string)x["EntityName"] ?? "",
                        IsDefault = Convert.ToBoolean(x["IsDefault"]),
                        SubDescription = (string)x["NIF"] ?? "",
                        Attribute1 = (string)x["Address"] ?? "",
                        SubId = (int)x["EmployeeId"],
                        SubIdDescription = (string)x["EmployeeName"] ?? "",
                    }).ToList();

                    break;
                case LookupTypes.ProductEntity:
                    // ProductEntity, EntityNIF and ObjectNIF all use the same argument shape:
                    // client, language, vertical, userId and parentId, then filter, page size,
                    // page index and recordCount.
                    Lookups = _dlLookup.GetAllLookUpProductEntity(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.EntityNIF:
                    Lookups = _dlLookup.GetAllLookUpEntityNIF(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Object:
                    // dLADOConnection and dataTable are the variables declared in the Entity case.
                    // All switch sections share one scope in C#, so this case assigns to those
                    // same names, here with a new connection object.
                    dLADOConnection = new LORLARIA.Data.DLADOConnection();

                    // The "All" mode string selects every object. ProductID and entityIds narrow
                    // the result only for this case among the DataTable-based ones.
                    dataTable = dLADOConnection.GetAllObjectLookup(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, 0, 0, false, 0, "All", ref recordCount, ProductID, entityIds);

                    // Object rows put the parent object in ParentId, the address in Attribute1 and
                    // the asset number in SubDescription.
                    Lookups = dataTable.AsEnumerable().Select(x => new Entity.Lookup
                    {
                        Value = (long)x["ID"],
                        Description = (string)x["NameofEstablishment"] ?? "",
                        ParentId = (long)x["ParentId"],
                        Attribute1 = (string)x["Address"],
                        SubDescription = (string)x["AssetNumber"]
                    }).ToList();

                    break;
                case LookupTypes.ObjectNIF:
                    Lookups = _dlLookup.GetAllLookUpObjectNIF(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Country:
                    // Country and Region use the same paged argument set with parentId. They
                    // differ only in the data-layer method they call.
                    Lookups = _dlLookup.GetAllLookUpCountry(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Region:
                    Lookups = _dlLookup.GetAllLookUpRegion(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.GasType:
                    // GasType, Designations, AccessLevels, TechnicianType, UserGroups, Languages
                    // and EquipmentTypes forward only client, language and vertical. For these
                    // types, filterCondition, paging and recordCount are ignored.
                    Lookups = _dlLookup.GetAllLookupGasType(clientId, languageId, verticalId);
                    break;
                case LookupTypes.InstallationType:
                    // filterCondition is passed without any paging values here, and it comes
                    // before parentId. In the paged cases the order is the reverse, with parentId
                    // first.
                    Lookups = _dlLookup.GetAllLookupInstallationTypes(clientId, languageId, verticalId, filterCondition, parentId);
                    break;
                case LookupTypes.InspectionTyoe:
                    // InspectionTyoe and InspectionType are separate enum members that are routed
                    // to different data-layer calls. This one forwards parentId; InspectionType
                    // forwards userId to a product lookup instead.
                    Lookups = _dlLookup.GetAllLookupInspectionTypes(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.Location:
                    Lookups = _dlLookup.GetAllLookupLocation(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Rig:
                    Lookups = _dlLookup.GetAllLookupRig(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ProjectCodes:
                    // Besides parentId1, this is a paged call. Its recordCount is filled the same
                    // way as in the other paged cases.
                    Lookups = _dlLookup.GetAllProjectCodes(clientId, languageId, verticalId, parentId, parentId1, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ObjectsInProject:
                    Lookups = _dlLookup.GetAllObjectsinProject(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ObjectCategory:
                    Lookups = _dlLookup.GetAllLookupObjectCategory(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ObjectSubCategory:
                    Lookups = _dlLookup.GetAllLookupObjectSubCategory(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.RepeatQuestionsGroups:
                    Lookups = _dlLookup.GetAllLookupRepeatQuestionsGroup(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.PostalCode:
                    Lookups = _dlLookup.GetAllLookupPostalCodes(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Designations:
                    Lookups = _dlLookup.GetAllLookupDesignations(clientId, languageId, verticalId);
                    break;
                case LookupTypes.AccessLevels:
                    Lookups = _dlLookup.GetAllLookupAccessLevels(clientId, languageId, verticalId);
                    break;
                case LookupTypes.TechnicianType:
                    Lookups = _dlLookup.GetAllLookupTechnicoTypes(clientId, languageId, verticalId);
                    break;
                case LookupTypes.UserGroups:
                    Lookups = _dlLookup.GetAllLookupUserGroups(clientId, languageId, verticalId);
                    break;
                case LookupTypes.Languages:
                    Lookups = _dlLookup.GetAllLookupLanguages(clientId, languageId, verticalId);
                    break;
                case LookupTypes.EquipmentTypes:
                    Lookups = _dlLookup.GetAllLookupEquipmentTypes(clientId, languageId, verticalId);
                    break;
                case LookupTypes.EquipmentSerialNo:
                    // Among the equipment lookups, only this one narrows by parentId.
                    // EquipmentTypes forwards nothing beyond client, language and vertical.
                    Lookups = _dlLookup.GetAllLookupEquipmentSerialNo(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.Checklist:
                    // Checklist calls GetLookupActiveChecklist, while ActiveChecklist calls
                    // GetAllLookupChecklist. The enum member names and the data-layer method names
                    // do not line up one to one, so check the method before relying on a name.
                    Lookups = _dlLookup.GetLookupActiveChecklist(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.Cluster:
                    Lookups = _dlLookup.GetAllLookupCluster(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.ClusterObjects:
                    // This is the only cluster lookup that is paged and takes userId. Cluster
                    // forwards just parentId.
                    Lookups = _dlLookup.GetAllLookupClusterObjects(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.FunctionalUsersInEntity:
                    // The "ENT" and "EST" type codes make the same data-layer call return
                    // functional users of an entity or of an establishment respectively.
                    Lookups = _dlLookup.GetAllLookUpFunctionalUsers(clientId, languageId, verticalId, parentId, Type: "ENT", filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.FunctionalUsersInEstablishment:
                    Lookups = _dlLookup.GetAllLookUpFunctionalUsers(clientId, languageId, verticalId, parentId, Type: "EST", filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.TaskCategory:
                    // TaskCategory, TaskPriority and TaskSeverity go to methods of this class, not
                    // straight to the data layer. Category and priority are fixed translated
                    // lists, while severity is read from the data layer by client.
                    Lookups = GetAllCategories(clientId, languageId, verticalId, userId);
                    break;
                case LookupTypes.TaskPriority:
                    Lookups = GetAllPriorities(clientId, languageId, verticalId, userId);
                    break;
                case LookupTypes.TaskSeverity:
                    Lookups = GetAllSeverities(clientId, languageId, verticalId, userId);
                    break;
                case LookupTypes.chkInspectionType:
                    // Paged inspection-code lookup that takes the same argument set as the
                    // user-scoped product cases.
                    Lookups = _dlLookup.GetAllLookUpInspectionCodeBasedOnObject(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Status:
                    // Status is the one paged case here that takes businessVerticalID in place of
                    // clientId and verticalId.
                    Lookups = _dlLookup.GetAllStatus(businessVerticalID, languageId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.InspectionType:
                    // Non-paged product list scoped by userId. The filter, parentId and paging
                    // arguments are all ignored for this type.
                    Lookups = _dlLookup.GetAllLookupProducts(clientId, languageId, verticalId, userId);
                    break;
                case LookupTypes.UserInspection:
                    // UserInspection, EntityInspectionType and AddProductinNC forward identical
                    // paged argument lists, but each one reaches a different data-layer method.
                    Lookups = _dlLookup.GetAllLookupUsersProducts(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.EntityInspectionType:
                    Lookups = _dlLookup.GetAllLookupEntityProducts(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.AddProductinNC:
                    Lookups = _dlLookup.GetAllUsersProductswithoutNc(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ReportList:
                    // Report formats are requested by clientId and businessVerticalID only. No
                    // language, filter or paging is passed for this type.
                    Lookups = _dlLookup.GetAllLookupReportFormat(clientId, businessVerticalID);
                    break;
                case LookupTypes.QuestionResultType:
                    // No argument is forwarded, so this result cannot vary with the caller's
                    // client, vertical or language through this call.
                    Lookups = _dlLookup.GetAllComparsionType();
                    break;
                case LookupTypes.MailType:
                    // The cases from MailType to InspectionResultDisplayText mostly share one
                    // paged shape: client, language, vertical, userId, parentId, filter, page
                    // size, page index and recordCount. ContractStatus, ProducerAsset and Brand
                    // also add parentId1 right after parentId.
                    Lookups = _dlLookup.GetAllMailTypes(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ContractType:
                    Lookups = _dlLookup.GetAllContractTypes(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.AssetCategory:
                    Lookups = _dlLookup.GetAllAssetCategories(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ContractStatus:
                    Lookups = _dlLookup.GetAllContractStatus(clientId, languageId, verticalId, userId, parentId, parentId1, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ProducerAsset:
                    Lookups = _dlLookup.GetAllProducerAssets(clientId, languageId, verticalId, userId, parentId, parentId1, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Distributor:
                    Lookups = _dlLookup.GetAllLookUpDistributor(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ClientEntityType:
                    Lookups = _dlLookup.GetAllLookUpEntityTypeClient(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.ClientCommercial:
                    Lookups = _dlLookup.GetAllLookUpEntityCommercial(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.Brand:
                    Lookups = _dlLookup.GetAllBrands(clientId, languageId, verticalId, userId, parentId, parentId1, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.BrandEntity:
                    Lookups = _dlLookup.GetAllLookUpBrandEntity(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.CertificationLevel:
                    Lookups = _dlLookup.GetAllCertificationLevel(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.PortalCertificationLevel:
                    Lookups = _dlLookup.GetPortalCertificationLevel(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.InspectionResultDisplayText:
                    Lookups = _dlLookup.InspectionResultDisplayText(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.MailTemplate:
                    // MailTemplate, like ReportTemplate and several KPI and component cases
                    // further on, takes no arguments at all.
                    Lookups = _dlLookup.ServiceEmailTemplate();
                    break;
                case LookupTypes.ActiveChecklist:
                    Lookups = _dlLookup.GetAllLookupChecklist(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.ActiveChecklistProductional:
                    // Same data-layer name as ActiveChecklist, but this overload is chosen by the
                    // string ProductID rather than by parentId.
                    Lookups = _dlLookup.GetAllLookupChecklist(clientId, languageId, verticalId, ProductID);
                    break;
                case LookupTypes.ReportTemplate:
                    Lookups = _dlLookup.GetReportTemplate();
                    break;
                case LookupTypes.ReportResultType:
                    // parentId comes before clientId in this call, which is the reverse of the
                    // usual order. Keep that order exactly if the call is changed.
                    Lookups = _dlLookup.GetReportAnswerType(parentId, clientId);
                    break;
                case LookupTypes.Bookmarks:
                    // Bookmarks and DocumentType are selected by clientId alone.
                    Lookups = _dlLookup.GetAllLookupBookmarks(clientId);
                    break;
                case LookupTypes.Statusinformation:
                    // Statusinformation and ActivityStatusInformation both key only on
                    // businessVerticalID. They differ only in the data-layer method.
                    Lookups = _dlLookup.GetAllStatusInformation(businessVerticalID);
                    break;
                case LookupTypes.ActivityStatusInformation:
                    Lookups = _dlLookup.GetActivityStatusInformation(businessVerticalID);
                    break;
                case LookupTypes.DocumentType:
                    Lookups = _dlLookup.GetAllLookupDocumentType(clientId);
                    break;
                case LookupTypes.ApproveResultType:
                    // Result values 1, 2 and 3 are fixed codes. Only the labels are translated,
                    // with Portuguese fallbacks when no translation exists.
                    Lookups.Add(new Lookup()
                    {
                        Value = 1,
                        Description = Translation.GetString(clientId, verticalId, languageId, "lbl_ResultApproved", "Aprovado")
                    });

                    // Pending is appended after Approved, so the list order 1, 2, 3 matches the
                    // value order.
                    Lookups.Add(new Lookup()
                    {
                        Value = 2,
                        Description = Translation.GetString(clientId, verticalId, languageId, "lbl_ResultPending", "Pendente")
                    });

                    // Failed is added last with Value 3. The list holds exactly these three
                    // entries for this type.
                    Lookups.Add(new Lookup()
                    {
                        Value = 3,
                        Description = Translation.GetString(clientId, verticalId, languageId, "lbl_ResultFailed", "Reprovado")
                    });
                    break;
                case LookupTypes.CancelGroup:
                    // CancelGroup and CancelReason forward only parentId. No client or vertical
                    // goes with it, so parentId is the only thing that tells one call from
                    // another.
                    Lookups = _dlLookup.GetAllCancelInspectionGroup(parentId);
                    break;
                case LookupTypes.CancelReason:
                    Lookups = _dlLookup.GetAllCancelInspection(parentId);
                    break;
                case LookupTypes.KPIIndicators:
                    // The three KPI cases take no arguments, so their lists do not depend on any
                    // caller value passed to this method.
                    Lookups = _dlLookup.GetKPIIndicator();
                    break;
                case LookupTypes.KPITypes:
                    Lookups = _dlLookup.GetKPITypes();
                    break;
                case LookupTypes.KPIFileTypes:
                    Lookups = _dlLookup.GetKPIFileTypes();
                    break;
                case LookupTypes.CorrectiveActionsGroup:
                    // CorrectiveActionsGroup is a different enum member from CorrectiveActionGroup
                    // further on. This one calls the data layer with no arguments, while the later
                    // one pages a DataTable through DLADOConnection.
                    Lookups = _dlLookup.GetAllCorrectiveActionsGroup();
                    break;
                case LookupTypes.CorrectiveActions:
                    // Likewise, CorrectiveActions differs from CorrectiveActionsConfig. This one
                    // forwards only parentId, while CorrectiveActionsConfig pages and maps a
                    // DataTable.
                    Lookups = _dlLookup.GetAllCorrectiveActions(parentId);
                    break;
                case LookupTypes.Technician:
                    Lookups = _dlLookup.GetAllTechnician(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.PredefinedComments:
                    Lookups = _dlLookup.GetAllPredefinedComments();
                    break;
                case LookupTypes.CheckListTemplate:
                    Lookups = _dlLookup.GetCheckListTemplate(clientId);
                    break;
                case LookupTypes.ResponseType:
                    // ResponseType passes clientId and verticalId but no language.
                    Lookups = _dlLookup.GetAllResponseType(clientId, verticalId);
                    break;
                case LookupTypes.ScannerTypes:
                    Lookups = _dlLookup.GetAllScannerTypes();
                    break;
                case LookupTypes.ParentObjects:
                    // Parent objects are scoped by userId and parentId and are not paged.
                    Lookups = _dlLookup.GetParentObjects(clientId, languageId, verticalId, userId, parentId);
                    break;
                case LookupTypes.DynamicPanel:
                    // DynamicPanel passes client, vertical and parentId and leaves out the
                    // language.
                    Lookups = _dlLookup.GetDynamicPanel(clientId, verticalId, parentId);
                    break;
                case LookupTypes.GenericReports:
                    Lookups = _dlLookup.GetGenericReports(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.TaskType:
                    // TaskType forwards businessVerticalID with parentId. The separate TaskTypes
                    // case further on forwards businessVerticalID alone.
                    Lookups = _dlLookup.GetAllTaskType(businessVerticalID, parentId);
                    break;
                case LookupTypes.ActiveComponents:
                    // ActiveComponents and AllComponents both take no arguments and call different
                    // data-layer methods.
                    Lookups = _dlLookup.GetActiveComponentType();
                    break;
                case LookupTypes.AllComponents:
                    Lookups = _dlLookup.GetAllComponentTypes();
                    break;
                case LookupTypes.DynamicAttributesFamilies:
                    Lookups = _dlLookup.GetAllDynamicAttributesFamilies(clientId, languageId, verticalId, parentId);
                    break;
                case LookupTypes.AssetMaster:
                    // AssetMaster is a paged call with the common argument set and returns Lookup
                    // items. GetAllAssetMasterPaging returns AssetMaster entities instead.
                    Lookups = _dlLookup.GetAllAssetMaster(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.BPMTasks:
                    // BPMTasks takes no arguments. BPMDefinition, by contrast, reads a DataTable
                    // scoped by client and parentId.
                    Lookups = _dlLookup.GetAllBPMTask();
                    break;
                case LookupTypes.UserInspectionType:
                    // UserInspectionType and InspectionProduct forward the same paged arguments to
                    // two different data-layer methods.
                    Lookups = _dlLookup.GetAllLookUpInspectionProduct(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.InspectionProduct:
                    Lookups = _dlLookup.GetAllLookupInspectionProducts(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case LookupTypes.PeriodicType:
                    // PeriodicType and ObjectGroupAttribute call this class's own methods.
                    // PeriodicType builds the fixed list of day counts, while ObjectGroupAttribute
                    // forwards only client, vertical and user.
                    Lookups = this.GetAllPeriodicType(clientId, languageId, verticalId, userId);
                    break;
                case LookupTypes.ObjectGroupAttribute:
                    Lookups = this.GetObjectGroupAttributes(clientId, verticalId, userId);
                    break;
                case LookupTypes.Structure:
                    // Only filterCondition is forwarded; the organisation hierarchy types are not
                    // scoped by client or vertical in this call. ID is unboxed as int here but as
                    // long in the other hierarchy cases.
                    Lookups = new DLADOConnection().GetOrgHierarchyTypeLookup(filterCondition).AsEnumerable().Select(x => new Lookup
                    {
                        Value = (int)x["ID"],
                        Description = (string)x["OrgHierarchyName"] ?? "",
                        SubDescription = (string)x["OrgHierarchyDesc"] ?? ""
                    }).ToList();
                    break;
                case LookupTypes.ChildOrganizationHierarchy:
                     // "AllButThis" is the mode string this call passes with parentId1; parentId
                     // is not forwarded in this case. The literal 0, false and true arguments are
                     // passed as-is to the data layer.
                     Lookups = new DLADOConnection().GetOrgHierarchyLookup(clientId, languageId, verticalId, businessVerticalID,userId, 0, filterCondition, pageSize, pageIndex, 0, parentId1,false, "AllButThis", true, false, ref recordCount).AsEnumerable().Select(x => new Lookup
                    {
                        Value = (long)x["ID"],
                        Description = (string)x["OrgName"] ?? "",
                        SubDescription = (string)x["OrgDesc"] ?? ""
                    }).ToList();
                    break;
                case LookupTypes.BPMDefinition:
                    // parentId is narrowed to int for this call. A value above int.MaxValue would
                    // wrap in the default unchecked context.
                    Lookups = new DLADOConnection().GetBPMDefinitionLookup(clientId, (int)parentId).AsEnumerable().Select(x => new Lookup
                    {
                        Value = (long)x["ID"],
                        Description = (string)x["BPMName"] ?? "",
                        SubDescription = (string)x["BPMDescription"] ?? ""
                    }).ToList();
                    break;
                case LookupTypes.OrganizationHierarchy:
                    // The user's organisation is looked up for every call through BLUsers, so the
                    // hierarchy is relative to that user's organisation in this business vertical.
                    Lookups = new DLADOConnection().OrgHierarchyByType(clientId, languageId, verticalId, userId, new BLUsers().GetEmployeeOrganizationID(userId, businessVerticalID), filterCondition).AsEnumerable().Select(x => new Lookup
                    {
                        Value = (long)x["ID"],
                        Description = (string)x["OrgName"] ?? "",
                        SubDescription = (string)x["OrgDesc"] ?? ""
                    }).ToList();
                    break;
                case LookupTypes.ActiveStatusGroup:
                    // ActiveStatusGroup and StatusGroup both pass businessVerticalID alone but
                    // call different data-layer methods: GetStatusGroupInformation and
                    // GetStatusGroupInformationByID.
                    Lookups = _dlLookup.GetStatusGroupInformation(businessVerticalID);
                    break;
                case LookupTypes.UserGroupWiseUsers:
                    // The user list for a user group is selected by clientId and parentId only.
                    Lookups = _dlLookup.GetUserGroupUsersList(clientId, parentId);
                    break;
                case LookupTypes.StatusGroup:
                    Lookups = _dlLookup.GetStatusGroupInformationByID(businessVerticalID);
                    break;
                case LookupTypes.WorkflowTask:
                    // WorkflowTask and EscalationWorkflowTask map the same three columns the same
                    // way and differ only in the data-layer method. ID is unboxed directly to
                    // long, so the column must hold a long.
                    Lookups = new DLADOConnection().GetTaskWorkflowLookup(clientId).AsEnumerable().Select(x => new Lookup
                    {
                        Value = (long)x["ID"],
                        Description = (string)x["Name"] ?? "",
                        SubDescription = (string)x["Description"] ?? ""
                    }).ToList();
                    break;
                case LookupTypes.EscalationWorkflowTask:
                    Lookups = new DLADOConnection().GetEscalationWorkflowLookup(clientId).AsEnumerable().Select(x => new Lookup
                    {
                        Value = (long)x["ID"],
                        Description = (string)x["Name"] ?? "",
                        SubDescription = (string)x["Description"] ?? ""
                    }).ToList();
                    break;
                case LookupTypes.HorizontalDeploymentGroup:
                    // HorizontalDeploymentGroup, NonConformityClassification, ResultValueType and
                    // ReportDocumentType are each selected by clientId alone.
                    Lookups = _dlLookup.GetAllLookupHorizondalDeployment(clientId);
                    break;
                case LookupTypes.NonConformityClassification:
                    Lookups = _dlLookup.GetAllLookupNCClassification(clientId);
                    break;
                case LookupTypes.ResultValueType:
                    Lookups = _dlLookup.GetAllValueType(clientId);
                    break;
                case LookupTypes.ReportDocumentType:
                    Lookups = _dlLookup.GetAllDocNoType(clientId);
                    break;
                case LookupTypes.BranchWiseType:
                    // A branch lookup with the parent slot fixed at 0 and parentId passed in a
                    // later position, so the argument order here differs from the other hierarchy
                    // calls.
                    Lookups = new DLADOConnection().GetBranchLookup(clientId, languageId, verticalId, userId, new long?(0), filterCondition, pageSize, pageIndex,parentId , ref recordCount).AsEnumerable().Select(x => new Lookup
                    {
                        Value = (long)x["ID"],
                        Description = (string)x["OrgName"] ?? "",
                        SubDescription = (string)x["OrgDesc"] ?? ""
                    }).ToList();
                    break;
                case LookupTypes.ScoreServerity:
                    // Field<int?> with ?? 0 turns a null ParentId into 0 instead of throwing.
                    // Field<long> for ID still requires a non-null long column. Description fills
                    // both Description and SubDescription.
                    Lookups = new DLADOConnection().GetPassCutoffConfiguration(businessVerticalID, parentId, filterCondition, pageSize, pageIndex, ref recordCount).AsEnumerable().Select(x => new Lookup
                    {
                        Value = x.Field<long>("ID"),
                        Description = x.Field<string>("Description"),
                        SubDescription = x.Field<string>("Description"),
                        ParentId = Convert.ToInt64(x.Field<int?>("ParentId") ?? 0)
                    }).ToList();
                     break;
                case LookupTypes.CorrectiveActionGroup:
                    // Unlike ScoreServerity, ID is read as int here and widened into Value.
                    Lookups = new DLADOConnection().GetCorrectiveActionsGroup(parentId, filterCondition, pageSize, pageIndex, ref recordCount).AsEnumerable().Select(x => new Lookup
                    {
                        Value = x.Field<int>("ID"),
                        Description = x.Field<string>("Description"),
                        SubDescription = x.Field<string>("Description"),
                        ParentId = Convert.ToInt64(x.Field<int?>("ParentId") ?? 0)
                    }).ToList();
                    break;
                case LookupTypes.CorrectiveActionsConfig:
                    // Same mapping as CorrectiveActionGroup: ID is read through Field<int>, so it
                    // must be non-null, Description fills both text fields, and a null ParentId
                    // becomes 0.
                    Lookups = new DLADOConnection().GetCorrectiveActions(parentId, filterCondition, pageSize, pageIndex, ref recordCount).AsEnumerable().Select(x => new Lookup
                    {
                        Value = x.Field<int>("ID"),
                        Description = x.Field<string>("Description"),
                        SubDescription = x.Field<string>("Description"),
                        ParentId = Convert.ToInt64(x.Field<int?>("ParentId") ?? 0)
                    }).ToList();
                    break;
                case LookupTypes.ImportType:
                    Lookups = _dlLookup.GetImportType();
                    break;
                case LookupTypes.EmailTemplate:
                    // EmailTemplate and LetterTemplate both pass clientId with parentId and call
                    // separate data-layer methods.
                    Lookups = _dlLookup.GetEmailTemplate(clientId,parentId);
                    break;
                case LookupTypes.LetterTemplate:
                    Lookups = _dlLookup.GetLetterTemplate(clientId, parentId);
                    break;
                case LookupTypes.MailType1:
                    // MailType1 forwards only parentId and is not paged, unlike the paged MailType
                    // case.
                    Lookups = _dlLookup.GetMailType(parentId);
                    break;
                case LookupTypes.LetterMailReceiver:
                    // The argument order here is client, parentId, vertical, language. That
                    // differs from the usual client, language, vertical order, so keep the
                    // positions exactly when changing this call.
                    Lookups = _dlLookup.GetLetterMailReceiver(clientId, parentId, verticalId, languageId);
                    break;
                case LookupTypes.PI_AddressType:
                    Lookups = _dlLookup.GetPI_AddressType();
                    break;
                case LookupTypes.Localidade:
                    // Localidade is selected by clientId only, while PI_AddressType above it takes
                    // no arguments.
                    Lookups = _dlLookup.GetLocalidade(clientId);
                    break;
                case LookupTypes.ImportDate:
                    // Import date options are added in the order validity, schedule, inspection.
                    // The "All" entry is then inserted at index 0 so it shows first with Value 0.
                    Lookups.Add(new Lookup()
                    {
                        Description = GetTranslationString("lbl_JobValiditiyDate", "Validity Date"),
                        Value = 1
                    });
                    // This case uses the two-argument GetTranslationString, which takes no client,
                    // vertical or language from this method's arguments. The other fixed lists
                    // call Translation.GetString with all three.
                    Lookups.Add(new Lookup()
                    {
                        Description = GetTranslationString("lbl_JobScheduleDate", "Schedule Date"),
                        Value = 2
                    });
                    Lookups.Add(new Lookup()
                    {
                        Description = GetTranslationString("lbl_JobInspectionDate", "Inspection Date"),
                        Value = 3
                    });
                    Lookups.Insert(0, new Lookup()
                    {
                        Description = GetTranslationString("lbl_All", "Todos"),
                        Value = 0
                    });
                    break;
                case LookupTypes.EmailTemplatedescription:
                    // ProductID is read by three cases in this switch: Object,
                    // ActiveChecklistProductional and this one. The value is passed on as a string
                    // with no conversion.
                    Lookups = _dlLookup.GetEmailTemplateDescriptions(clientId, ProductID);
                    break;
                case LookupTypes.InspectionResultMailType:
                    // InspectionResultMailType, ScheduleName, TransactionType,
                    // CommercializerEntity and EntityEmployeeInProduct each forward parentId
                    // alone.
                    Lookups = _dlLookup.GetInspectionResultMailType(parentId);
                    break;
                case LookupTypes.ScheduleName:
                    Lookups = _dlLookup.GetScheduleName(parentId);
                    break;
                case LookupTypes.TaskTypes:
                    // TaskTypes passes only businessVerticalID, with no parentId, unlike TaskType.
                    Lookups = _dlLookup.GetTaskTypes(businessVerticalID);
                    break;
                case LookupTypes.TransactionType:
                    Lookups = _dlLookup.GetTransactionType(parentId);
                    break;
                case LookupTypes.CommercializerEntity:
                    Lookups = _dlLookup.GetComercializadora(parentId);
                    break;
                case LookupTypes.EntityEmployeeInProduct:
                    Lookups = _dlLookup.GetProductEmployee(parentId);
                    break;
                case LookupTypes.InvoicePaymentType:
                    // Payment methods take no arguments.
                    Lookups = _dlLookup.GetPaymentMethods();
                    break;
                case LookupTypes.CertificateStatus:
                    // Every certificate status carries Value 0. The distinguishing code is the
                    // two-letter SubDescription (RG, GI, CG, AI, CA), so callers must select on
                    // SubDescription. "All" is the entry with an empty SubDescription.
                    Lookups = new List<Lookup>();
                    Lookup xlookups = new Lookup();
                    xlookups = new Lookup();
                    xlookups.Value = 0;
                    xlookups.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_All", "All");
                    xlookups.SubDescription = "";

                    Lookups.Add(xlookups);

                    // A new Lookup is created before each entry's fields are set, so every list
                    // slot holds a separate object. Reusing one instance would leave all six slots
                    // pointing at the last status, CA.
                    xlookups = new Lookup();
                    xlookups.Value = 0;
                    xlookups.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_CertificateStatus_ReadtToGenerate", "Ready To Generate");
                    xlookups.SubDescription = "RG";

                    Lookups.Add(xlookups);

                    xlookups = new Lookup();
                    xlookups.Value = 0;
                    xlookups.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_CertificateStatus_GenerateInProcess", "Generate In-Process");
                    xlookups.SubDescription = "GI";
                    Lookups.Add(xlookups);

                    xlookups = new Lookup();
                    xlookups.Value = 0;
                    xlookups.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_CertificateStatus_CertificateGenerated", "Certificate Generated");
                    xlookups.SubDescription = "CG";
                    Lookups.Add(xlookups);

                    xlookups = new Lookup();
                    xlookups.Value = 0;
                    xlookups.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_CertificateStatus_ApprovalInProcess", "Approval In-Process");
                    xlookups.SubDescription = "AI";
                    Lookups.Add(xlookups);

                    xlookups = new Lookup();
                    xlookups.Value = 0;
                    xlookups.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_CertificateStatus_Certificate_Approved", "Certificate Approved");
                    xlookups.SubDescription = "CA";
                    Lookups.Add(xlookups);

                    break;
                case LookupTypes.CertificateShareOptions:
                    // Share options use Value as the key: 0 for all, 1 for allowed, 2 for blocked.
                    Lookups = new List<Lookup>();
                    Lookup xlookupss = new Lookup();
                    xlookupss = new Lookup();
                    xlookupss.Value = 0;
                    xlookupss.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_All", "All");

                    Lookups.Add(xlookupss);

                    // Allowed is added before Blocked, so the list order 0, 1, 2 matches the Value
                    // order.
                    xlookupss = new Lookup();
                    xlookupss.Value = 1;
                    xlookupss.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_CertificateShareOption_Allowed", "Allowed");

                    Lookups.Add(xlookupss);

                    xlookupss = new Lookup();
                    xlookupss.Value = 2;
                    xlookupss.Description = Translation.GetString(clientId, verticalId, languageId, "lbl_CertificateShareOption_Blocked", "Blocked");

                    Lookups.Add(xlookupss);
                    break;
                case LookupTypes.Title:
                    // Titles take no arguments. This is the last case of the switch.
                    Lookups = _dlLookup.GetAllTitles();
                    break;

            }

            // A lookup type with no case here falls through to the empty list created at the top,
            // never to null.
            return Lookups;
        }

        /// <summary>
        /// isActive is filled by the data layer alongside the returned name.
        /// </summary>
        public string GetLookUpItemDescription(int clientId, int languageId, int verticalId, LookupTypes lookUpType, long Id, ref int isActive)
        {
            // No switch on lookUpType happens here, unlike GetAllLookUpItems. The enum value goes
            // straight to the data layer, which returns both the name and the active flag from one
            // call.
            string name = _dlLookup.GetLookUpItemDescription(clientId, languageId, verticalId, lookUpType, Id, ref isActive);
            return name;
        }

        /// <summary>
        /// Pass-through to the data layer with the arguments in the same order. ProjectID and
        /// objectTypeId come on top of the common paged set, and recordCount is handed on by ref,
        /// so the caller sees whatever total the data layer writes.
        /// </summary>
        public List<ObjectLookup> GetLookUpObjects(
            int clientId,
            int languageId,
            int verticalId,
            int userId,
            long ProjectID,
            long parentId,
            string filterCondition,
            int pageSize,
            int pageIndex,
            ref long recordCount,
            int objectTypeId
            )
        {
            List<ObjectLookup> forktruck = _dlLookup.GetLookUpObjects(
                clientId,
                languageId,
                verticalId,
                userId,
                ProjectID,
                parentId,
                filterCondition,
                pageSize,
                pageIndex,
                ref recordCount,
                objectTypeId
            );
            return forktruck;
        }

        /// <summary>
        /// Commission plans are selected by year and quarter. quarter is a string that is forwarded
        /// with no validation or conversion, and no paging or recordCount is involved.
        /// </summary>
        public List<Lookup> GetAllLookupCommissionPlans(
            int clientId,
            int languageId,
            int verticalId,
            int year,
            string quarter)
        {
            List<Lookup> Lookups = _dlLookup.GetAllLookupCommissionPlans(
                                    clientId,
                                    languageId,
                                    verticalId,
                                    year,
                                    quarter);

            return Lookups;
        }

        /// <summary>
        /// Returns the same list that the data layer produced, after changing each item's
        /// Description. The caller gets those same objects with translated text.
        /// </summary>
        public List<Lookup> GetLookUpGroupByColumns(
            int clientId,
            int languageId,
            int verticalId,
            int userId,
            string listCode)
        {
            // Column descriptions come back as translation keys. Each one is translated in place
            // with the key itself as fallback, so an untranslated key is shown unchanged.
            List<Lookup> Lookups = _dlLookup.GetAllLookupGroupByColumns(
                clientId,
                languageId,
                verticalId,
                userId,
                listCode);
            foreach (var item in Lookups)
            {
                // Translation.GetString takes verticalId before languageId, while this method's
                // parameters list languageId first. Swapping the two here would silently pass the
                // wrong IDs.
                item.Description = Translation.GetString(clientId, verticalId, languageId, item.Description, item.Description);
            }

            return Lookups;
        }

        /// <summary>
        /// Favourite filters are read per client, vertical, user and list code. No translation step
        /// is applied here, unlike GetLookUpGroupByColumns.
        /// </summary>
        public List<Lookup> GetMyfavoriteFilter(
          int clientId,
          int verticalId,
          int userId,
          string listCode)
        {
            List<Lookup> Lookups = _dlLookup.GetMyfavoriteFilter(
                clientId,
                verticalId,
                userId,
                listCode);
            return Lookups;
        }

        /// <summary>
        /// Unpaged wrapper: it always asks for the first page of at most 1000 rows with no filter,
        /// and discards the total count. Users beyond 1000 are not returned.
        /// </summary>
        public List<Lookup> GetAllLookUpFunctionalUsers(
    int clientId,
    int languageId,
    int verticalId,
    int parentId,
    Designation.ShowInTypes type
    )
        {
            // A ref argument needs a variable, so this local exists only to receive the data
            // layer's total. The total is not passed back to the caller.
            long recordCount = 0;

            // Each branch returns directly. The type code string is the only argument that differs
            // between the branches; the empty filter, the page size of 1000 and page index 0 stay
            // the same.
            switch (type)
            {
                case Designation.ShowInTypes.Entity:
                    // The named Type argument sits in its own declared position, followed by
                    // positional arguments. C# allows that only while the position matches, so
                    // reordering the data-layer method's parameters would break these calls.
                    return _dlLookup.GetAllLookUpFunctionalUsers(clientId,
                        languageId,
                        verticalId,
                        parentId,
                        Type: "ENT",
                        "",
                        1000,
                        0,
                        ref recordCount);
                case Designation.ShowInTypes.Establishment:
                    return _dlLookup.GetAllLookUpFunctionalUsers(clientId,
                       languageId,
                       verticalId,
                       parentId,
                       Type: "EST",
                       "",
                       1000,
                       0,
                       ref recordCount);
                case Designation.ShowInTypes.All:
                    // "ENTEST" asks for users of both entities and establishments.
                    return _dlLookup.GetAllLookUpFunctionalUsers(clientId,
                      languageId,
                      verticalId,
                      parentId,
                      Type: "ENTEST",
                      "",
                      1000,
                      0,
                      ref recordCount);
                default:
                    // Any ShowInTypes value not listed above maps to the "ALL" type code.
                    return _dlLookup.GetAllLookUpFunctionalUsers(clientId,
                        languageId,
                        verticalId,
                        parentId,
                        "ALL",
                        "",
                        1000,
                        0,
                        ref recordCount);
            }
        }


        /// <summary>
        /// isIncludeTemplate and objectId are passed unchanged to the data layer.
        /// </summary>
        public List<Entity.Checklist> GetAllCustomChecklist(int clientId, int languageId, int verticalId, int userId, int parentId, bool isIncludeTemplate, long objectId)
        {
            // Returns Checklist entities rather than Lookup items. The list from the data layer is
            // returned unchanged.
            List<Entity.Checklist> list = _dlLookup.GetAllCustomChecklist(clientId, languageId, verticalId, userId, parentId, isIncludeTemplate, objectId);
            return list;
        }
        /// <summary>
        /// Builds Establishment objects straight from DataTable rows. It uses the same six-column
        /// mapping as GetAllSubObjectPartialView, so both need the same columns with the same CLR
        /// types.
        /// </summary>
        public List<Establishment> GetParentObjectBySubObject(
         int clientId,
         int languageId,
         int verticalId,
         int userId,
         int parentId
         )
        {
            // This local only satisfies the ref parameter. The count it receives is not returned
            // to the caller.
            long recordCount = 0;
            // Creates a new DLADOConnection per call, as the other DataTable-based methods do.
            LORLARIA.Data.DLADOConnection dlADO = new LORLARIA.Data.DLADOConnection();

            // The "ParentObjectBySubObject" mode starts from the object in parentId. pageSize and
            // pageIndex are 0 here and are passed as-is.
            DataTable dataTable = dlADO.GetAllObjectLookup(clientId, languageId, verticalId, userId, parentId, "", 0, 0, 0, 0, false, 0, "ParentObjectBySubObject", ref recordCount);
            // ObjectType is unboxed as int and the ID columns as long. Any other column type
            // throws at the cast.
            return dataTable.AsEnumerable().Select(x => new Establishment
            {
                ID = (long)x["ID"],
                NameofEstablishment = (string)x["NameofEstablishment"] ?? "",
                NaturezaId_CH_tblMastNatureza = (int)x["ObjectType"],
                ParentId = (long)x["ParentId"],
                ID_PI_Entity = (long)x["ID_PI_Entity"],
                ObjectTypeDescription = (string)x["ObjectTypeDescription"] ?? ""
            }).ToList();
        }

        /// <summary>
        /// Priority codes run 1 for high, 2 for medium and 3 for low, so a lower value means more
        /// urgent.
        /// </summary>
        public List<Lookup> GetAllPriorities(int clientId, int languageId, int verticalId, int userId)
        {
            // The list is rebuilt on each call, so every caller gets new Lookup objects with
            // labels translated for the client, vertical and language passed in. userId is not
            // used.
            return new List<Lookup>()
            {
                new Lookup()
                {
                   Value = 1,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_TaskHighPriority", "High")
                },
                new Lookup()
                {
                   Value = 2,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_TaskMediumPriority", "Medium")
                },
                new Lookup()
                {
                   Value = 3,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_TaskLowPriority", "Low")
                }
            };
        }

        public List<Lookup> GetAllSeverities(
    int clientId,
    int languageId,
    int verticalId,
    int userId)
        {
            // Severities come from the data layer by client only. languageId, verticalId and
            // userId are accepted for a uniform signature but are not used.
            return _dlLookup.GetAllLookupSeverityStatus(clientId);

        }

        /// <summary>
        /// Immediate Action is listed first although its Value is 2. List order and value order
        /// differ, so callers must key on Value or on SubDescription ("IA" or "RC").
        /// </summary>
        public List<Lookup> GetAllCategories(int clientId, int languageId, int verticalId, int userId)
        {
            // SubDescription holds a language-independent code, while Description changes with the
            // translation. Code that must not depend on the UI language should therefore key on
            // SubDescription or Value.
            return new List<Lookup>()
            {
                new Lookup()
                {
                   Value = 2,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_SubTaskCategoryImmediateAction", "Immediate Action"),
                   SubDescription ="IA"
                },
                new Lookup()
                {
                    Value = 1,
                    Description = Translation.GetString(clientId, verticalId, languageId, "lbl_SubTaskCategoryootCauseCorrectiveAction", "Rootcause and Corrective Action"),
                    SubDescription = "RC"
                }
            };
        }

        /// <summary>
        /// Value is the interval length in days, for example 30 for monthly and 360 for yearly.
        /// Callers adding Value days to a date get these fixed spans, not calendar months or years.
        /// </summary>
        public List<Lookup> GetAllPeriodicType(int clientId, int languageId, int verticalId, int userId)
        {
            return new List<Lookup>()
            {
                new Lookup()
                {
                   // The values rise with the span: 1, 7, 30, 90, 180, 360. For example, adding
                   // the quarterly value 90 to the first of January in a non-leap year lands on
                   // the first of April, since January, February and March hold 31, 28 and 31
                   // days.
                   Value = 1,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_PTDaily", "Daily(+1 day)")
                },
                new Lookup()
                {
                   Value = 7,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_PTWeekly", "Weekly(+7 days)")
                },
                new Lookup()
                {
                   Value = 30,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_PTMonthly", "Monthly(+30 days)")
                },
                new Lookup()
                {
                   Value = 90,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_PTQuartely", "Quartely(+90 days)")
                },
                new Lookup()
                {
                   Value = 180,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_PTSemestrely", "Semestrely(+180 days)")
                },
                new Lookup()
                {
                   Value = 360,
                   Description = Translation.GetString(clientId, verticalId, languageId, "lbl_PTYearly", "Yearly(+360 days)")
                }
            };
        }
        /// <summary>
        /// Takes no client, user or language, so this method passes nothing from the caller that
        /// could vary the column list.
        /// </summary>
        public List<Entity.ListSettingsType> GetListSettingsColumns()
        {
            List<Entity.ListSettingsType> listSettings = _dlLookup.GetAllColumnsList();
            return listSettings;
        }
        /// <summary>
        /// This and the next three paging methods forward the common paged argument set unchanged
        /// and return the data-layer list as it is. recordCount is passed through by ref.
        /// </summary>
        public List<Entity.AssetCategoryEntities> GetAllAssetCategoryEntitiesPaging(
            int clientId,
            int languageId,
            int verticalId,
            int userId,
            long parentId,
            string filterCondition,
            int pageSize,
            int pageIndex,
            ref long recordCount
        )
        {
            List<Entity.AssetCategoryEntities> assetCategoryEntities = _dlLookup.GetAllAssetCategoryEntitiesPaging(
                clientId,
                languageId,
                verticalId,
                userId,
                parentId,
                filterCondition,
                pageSize,
                pageIndex, ref recordCount
            );
            return assetCategoryEntities;
        }

        /// <summary>
        /// Despite its name, the local assetCategoryEntities holds the AssetCategory list returned
        /// by GetAllAssetCategoryContractsPaging.
        /// </summary>
        public List<Entity.AssetCategory> GetAllAssetCategoryContractsPaging(int clientId,
          int languageId,
          int verticalId,
          int userId,
          long parentId,
          string filterCondition,
          int pageSize,
          int pageIndex, ref long recordCount)
        {
            List<Entity.AssetCategory> assetCategoryEntities = _dlLookup.GetAllAssetCategoryContractsPaging(
                  clientId,
                  languageId,
                  verticalId,
                  userId,
                  parentId,
                  filterCondition,
                  pageSize,
                  pageIndex, ref recordCount
              );
            return assetCategoryEntities;
        }
        public List<Entity.Brand> GetAllAssetBrandContractsPaging(int clientId,
         int languageId,
         int verticalId,
         int userId,
         long parentId,
         string filterCondition,
         int pageSize,
         int pageIndex, ref long recordCount)
        {
            // Returns Brand entities for the paged request with no mapping.
            List<Entity.Brand> brands = _dlLookup.GetAllAssetBrandContractsPaging(
                  clientId,
                  languageId,
                  verticalId,
                  userId,
                  parentId,
                  filterCondition,
                  pageSize,
                  pageIndex, ref recordCount
              );
            return brands;
        }

        public List<Entity.AssetMaster> GetAllAssetMasterPaging(
            int clientId,
            int languageId,
            int verticalId,
            int userId,
            long parentId,
            string filterCondition,
            int pageSize,
            int pageIndex,
            ref long recordCount
        )
        {
            // Returns AssetMaster entities. The AssetMaster case in GetAllLookUpItems returns
            // Lookup items through a different data-layer method.
            List<Entity.AssetMaster> assets = _dlLookup.GetAllAssetMasterPaging(
                clientId,
                languageId,
                verticalId,
                userId,
                parentId,
                filterCondition,
                pageSize,
                pageIndex, ref recordCount
            );
            return assets;
        }

        /// <summary>
        /// Each data-layer row is mapped to a new ContractAssets, and its DisplayText is built from
        /// that row's asset, seal, dates, licence and certification fields.
        /// </summary>
        public List<Entity.ContractAssets> GetAllContractAssetsPaging(
           int clientId,
           int languageId,
           int verticalId,
           int userId,
           long parentId,
           string filterCondition,
           int pageSize,
           int pageIndex,
           ref long recordCount
       )
        {
            // The data-layer call has finished, and any total it writes into recordCount is set,
            // before Select maps the rows. Mapping therefore does not change the count, and the
            // list returned has one item per row.
            List<Entity.ContractAssets> contractAssets = _dlLookup.GetAllContractAssetsPaging(
                clientId,
                languageId,
                verticalId,
                userId,
                parentId,
                filterCondition,
                pageSize,
                pageIndex, ref recordCount
            ).Select(a =>
            {
                // A new ContractAssets is built for each row. AssetDescription, LicenseNumber and
                // CertificationDesc are used only to build DisplayText and are not set on the new
                // object, so they keep their default values there.
                var contractAsset = new ContractAssets
                {
                    ID = a.ID,
                    ID_PI_AssetMaster = a.ID_PI_AssetMaster,
                    ID_PI_AssetCategory = a.ID_PI_AssetCategory,
                    ID_PI_Entity = a.ID_PI_Entity,
                    ID_PI_Establishment = a.ID_PI_Establishment,
                    ID_PI_ContractMaster = a.ID_PI_ContractMaster,
                    ID_PI_Brand = a.ID_PI_Brand,
                    Active = a.Active,
                    ValidTo = a.ValidTo,
                    SignatureDate = a.SignatureDate,
                    SealRemovalDate = a.SealRemovalDate,
                    SealType = a.SealType,
                    DisplayText = GetDisplayText(
                        clientId, languageId, verticalId, a.AssetDescription,
                        a.SealType,
                        a.SignatureDate,
                        a.SealRemovalDate,
                        a.ValidTo, a.LicenseNumber, a.CertificationDesc)

                };

                return contractAsset;
            }).ToList();
            return contractAssets;
        }

        /// <summary>
        /// Builds a multi-line summary in which each part appears only when its value is present,
        /// and every line ends with "\n". For example, asset "Pump A" and seal type "Lead" with
        /// everything else empty give "Asset: Pump A\nSeal Type: Lead\n". When nothing is present
        /// the result is an empty string, never null.
        /// </summary>
        public string GetDisplayText(
            int clientId,
            int languageId,
            int verticalId,
            string asset,
            string SealType,
            DateTime? SignatureDate,
            DateTime? SealRemovalDate,
            DateTime? validTo,
            string assetLicenceNumber,
            string certificationLevel)
        {
            // The text starts empty and only grows, so a missing part leaves no blank line behind.
            string displayText = string.Empty;

            if (!string.IsNullOrEmpty(asset))
            {
                // GetTranslationString receives verticalId before languageId, matching the
                // Translation.GetString order rather than this method's parameter order.
                displayText = displayText +
                  GetTranslationString(clientId,
                      verticalId,
                      languageId,
                      "lbl_Asset", "Asset") + ": " + asset + "\n";
            }
            // Labels are translated through GetTranslationString with the English text as
            // fallback. The ": " separator is appended outside the translation.
            if (!string.IsNullOrEmpty(SealType))
            {
                displayText = displayText +
                      GetTranslationString(clientId,
                      verticalId,
                      languageId,
                      "lbl_SealType", "Seal Type") + ": " + SealType + "\n";
            }
            // A DateTime.MinValue date is treated as absent just like null, so an unset default
            // date adds no line. The date is formatted as day/month/four-digit year.
            if (validTo != null && validTo != DateTime.MinValue)
            {
                // This label's fallback text already ends with ": " and no separator is appended
                // after it, unlike the other lines.
                displayText = displayText +
                       GetTranslationString(clientId,
                      verticalId,
                      languageId,
                       "lbl_ContractValidTo", "Contract Valid To Date: ") + string.Format("{0:dd/MM/yyyy}", validTo) + "\n";
            }

            // Certification level is written before the licence number. SignatureDate and
            // SealRemovalDate are accepted but do not appear in the text.
            if (!string.IsNullOrEmpty(certificationLevel))
            {
                displayText = displayText +
                      GetTranslationString(clientId,
                      verticalId,
                      languageId,
                      "lbl_CertificationLevel", "Certification Level") + ": " + certificationLevel + "\n";
            }

            // The licence number comes last. For example, a certification level of "Level 2" and a
            // licence of "L-9" with fallback labels end the text with "Certification Level: Level
            // 2\nLicense Number for Asset: L-9\n".
            if (!string.IsNullOrEmpty(assetLicenceNumber))
            {
                displayText = displayText +
                      GetTranslationString(clientId,
                      verticalId,
                      languageId,
                      "lbl_AssetLicenseNumber", "License Number for Asset") + ": " + assetLicenceNumber + "\n";
            }


            // In .NET the "/" in a custom date format stands for the current culture's date
            // separator, so the Contract Valid To date may show a separator other than a slash.
            return displayText;
        }
        /// <summary>
        /// Pass-through keyed by clientId and objectId. Language and vertical are not part of this
        /// call, and recordCount goes through by ref.
        /// </summary>
        public List<Entity.ObjectUsers> GetUsersByObjectId(
        int clientId,
        long objectId,
        string filterCondition,
        int pageSize,
        int pageIndex,
        ref long recordCount
        )
        {
            List<Entity.ObjectUsers> objectUsers = _dlLookup.GetUsersByObjectId(
                clientId,
                objectId,
                filterCondition,
                pageSize,
                pageIndex, ref recordCount
            );
            return objectUsers;
        }
        /// <summary>
        /// Both branches pass 0 in the parent slot and forward ProductID. The mode string is the
        /// only argument that changes between them, and the mapping reads eleven columns, more than
        /// the other object views.
        /// </summary>
        public List<Establishment> GetAllObjectPartialView(
        int clientId,
        int languageId,
        int verticalId,
        int userId,
        long entityId,
        string filterCondition,
        int pageSize,
        int pageIndex,
        long? ObjectId,
        int ObjectType,
        bool? isShowParentObject,
        ref long recordCount,
       string ProductID = ""
        )
        {
            LORLARIA.Data.DLADOConnection dlADO = new LORLARIA.Data.DLADOConnection();
            DataTable dataTable = new DataTable();

            // A null ObjectId compares false, so null and 0 both take the "All" branch. Only a
            // positive ObjectId switches to "SubObject" mode.
            if (ObjectId > 0)
            {
                // The object to start from is carried in ObjectId, together with ObjectType,
                // isShowParentObject and entityId. parentId stays 0.
                dataTable = dlADO.GetAllObjectLookup(clientId, languageId, verticalId, userId, 0, filterCondition, pageSize, pageIndex, ObjectId, ObjectType, isShowParentObject, entityId, "SubObject", ref recordCount, ProductID);
            }
            else
            {
                // ObjectId is still forwarded in this branch, even when it is null or not
                // positive.
                dataTable = dlADO.GetAllObjectLookup(clientId, languageId, verticalId, userId, 0, filterCondition, pageSize, pageIndex, ObjectId, ObjectType, isShowParentObject, entityId, "All", ref recordCount, ProductID);
            }

            // Mapping requires the extra columns Address, AssetNumber, NIF, EntityName and CUIId.
            // A result set without them throws ArgumentException when the column is accessed.
            return dataTable.AsEnumerable().Select(x => new Establishment
            {
                ID = (long)x["ID"],
                NameofEstablishment = (string)x["NameofEstablishment"] ?? "",
                NaturezaId_CH_tblMastNatureza = (int)x["ObjectType"],
                ParentId = (long)x["ParentId"],
                ID_PI_Entity = (long)x["ID_PI_Entity"],
                ObjectTypeDescription = (string)x["ObjectTypeDescription"] ?? "",
                Addresses = (string)x["Address"] ?? "",
                AssetNumber = (string)x["AssetNumber"] ?? "",
                NIF = (string)x["NIF"] ?? "",
                EntityName = (string)x["EntityName"] ?? "",
                CUIId = (string)x["CUIId"] ?? ""
            }).ToList();
        }

        /// <summary>
        /// Unlike GetAllObjectPartialView, this always uses "SubObject" mode whatever ObjectId
        /// holds. It also passes the caller's parentId instead of 0.
        /// </summary>
        public List<Establishment> GetAllSubObjectPartialView(
        int clientId,
        int languageId,
        int verticalId,
        int userId,
        long entityId,
        long parentId,
        string filterCondition,
        int pageSize,
        int pageIndex,
        long? ObjectId,
        int ObjectType,
        bool? isShowParentObject,
        ref long recordCount
        )
        {
            LORLARIA.Data.DLADOConnection dlADO = new LORLARIA.Data.DLADOConnection();
            // "SubObject" mode with parentId and without ProductID. The mapping below reads only
            // the basic object columns.
            DataTable dataTable = dlADO.GetAllObjectLookup(clientId, languageId, verticalId, userId, parentId, filterCondition, pageSize, pageIndex, ObjectId, ObjectType, isShowParentObject, entityId, "SubObject", ref recordCount);

            return dataTable.AsEnumerable().Select(x => new Establishment
            {
                ID = (long)x["ID"],
                NameofEstablishment = (string)x["NameofEstablishment"] ?? "",
                NaturezaId_CH_tblMastNatureza = (int)x["ObjectType"],
                ParentId = (long)x["ParentId"],
                ID_PI_Entity = (long)x["ID_PI_Entity"],
                ObjectTypeDescription = (string)x["ObjectTypeDescription"] ?? ""
            }).ToList();
        }
        /// <summary>
        /// Despite the parallel name, this goes through _dlLookup and returns that Establishment
        /// list unchanged. It does not map a DataTable like the other two object views.
        /// </summary>
        public List<Establishment> GetAllParentObjectPartialView(
        int clientId,
        int languageId,
        int verticalId,
        int userId,
        long parentId,
        string filterCondition,
        int pageSize,
        int pageIndex,
        long? ObjectId,
        int ObjectType,
        bool? isShowParentObject,
        ref long recordCount
        )
        {
            List<Entity.Establishment> establishments = new List<Establishment>();
            establishments = _dlLookup.GetAllParentObjectPartialView(
                clientId,
                languageId,
                verticalId,
                userId,
                parentId,
                filterCondition,
                pageSize,
                pageIndex,
                ObjectId,
                ObjectType,
                isShowParentObject,
                ref recordCount
            );
            return establishments;
        }

        /// <summary>
        /// The call carries no page size or index; only recordCount is passed by ref. ObjectId is
        /// nullable and is forwarded as given.
        /// </summary>
        public List<Establishment> GetUnScheduledObjects(
            int clientId,
            int languageId,
            int verticalId,
            int userId,
            long ProjectID,
            long parentId,
            string filterCondition,
            ref long recordCount,
            long? ObjectId,
            int objectTypeId
            )
        {
            List<Entity.Establishment> unScheduledObjects = new List<Establishment>();
            unScheduledObjects = _dlLookup.GetUnScheduledObjects(
                clientId,
                languageId,
                verticalId,
                userId,
                ProjectID,
                parentId,
                filterCondition,
                ref recordCount,
                ObjectId,
                objectTypeId
            );
            return unScheduledObjects;
        }

        /// <summary>
        /// Also reached from GetAllLookUpItems for ObjectGroupAttribute. No language is passed.
        /// </summary>
        public List<Lookup> GetObjectGroupAttributes(
            int clientId,
            int verticalId,
            int userId)
        {
            List<Lookup> objectGroupAttributes = _dlLookup.GetObjectGroupAttributes(clientId, verticalId, userId);

            return objectGroupAttributes;
        }
        /// <summary>
        /// parentId is a string here so that several parents can be passed in one value. Only
        /// ActiveChecklist is handled; every other type returns an empty list.
        /// </summary>
        public List<Lookup> GetAllLookUpItemsForMultipleParent(
            int clientId,
            int languageId,
            int verticalId,
            int userId,
            LookupTypes lookUpType,
            string parentId,
            string filterCondition,
            int pageSize,
            int pageIndex,
            ref long recordCount)
        {
            List<Lookup> Lookups = new List<Lookup>();
            // Computed but not used by the only case below.
            long businessVerticalID = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);


            // filterCondition, pageSize, pageIndex and recordCount are accepted but not forwarded,
            // so recordCount comes back with the value the caller passed.
            switch (lookUpType)
            {
                // Uses the string overload of GetAllLookupChecklist, the same one
                // ActiveChecklistProductional calls with ProductID. Here the string holds the
                // parent IDs.
                case LookupTypes.ActiveChecklist:
                    Lookups = _dlLookup.GetAllLookupChecklist(clientId, languageId, verticalId, parentId);
                    break;
            }

            return Lookups;
        }
        /// <summary>
        /// Returns the raw DataTable from the data layer with no mapping.
        /// </summary>
        public DS.DataTable GetEntityListPaging(
        int clientId,
        int languageId,
        int verticalId,
        int userId,
        long entityId,
        string filterCondition,
        int pageSize,
        int pageIndex,
        ref long recordCount)
        {
            try
            {
                // entityId is forwarded along with the common paged set. The caller receives the
                // DataTable columns exactly as the data layer names them.
                LORLARIA.Data.DLADOConnection dLADOConnection = new LORLARIA.Data.DLADOConnection();

                DataTable dataTable = dLADOConnection.GetEntityListPaging(clientId, languageId, verticalId, userId, entityId, filterCondition, pageSize, pageIndex, ref recordCount);

                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Task types for one product and user are read from a DataTable. No client, vertical or
        /// language is passed, and no paging is applied.
        /// </summary>
        public List<Lookup> GetAllProductTaskTypes(int userId, long productId)
        {

            try
            {
                // Field<long> for ID needs a non-null long column. ProductId is read as int? and
                // stored in ParentId, so that column must be an int type; a long column there
                // makes Field throw InvalidCastException.
                var taskTypes = new DLADOConnection().GetTaskTypeByProductId(userId, productId).AsEnumerable()
                  .Select(a =>
                  {
                      // Type becomes "N" only when IsNonConformity is true. Both false and null
                      // give "O". IsDefault and ParentId keep nulls because they are read as
                      // nullable.
                      return new Lookup
                      {
                          Description = a.Field<string>("TaskType"),
                          Value = a.Field<long>("ID"),
                          IsDefault = a.Field<bool?>("IsDefault"),
                          Type = (a.Field<bool?>("IsNonConformity") == true ? "N" : "O"),
                          ParentId = a.Field<int?>("ProductId")
                      };
                  }).ToList();
                return taskTypes;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
    }
}
