using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Contract for every lookup list and picker query in the back office. Most list methods page
    /// their results and report the full match count through the ref recordCount parameter.
    /// </summary>
    public interface IDLLookup
    {
        /// <summary>
        /// Here will get Lookup Item Description based on Lookup Type and Lookup Id
        /// </summary>
        string GetLookUpItemDescription(int clientId, int languageId, int verticalId, Lookup.LookupTypes lookUpType, long Id, ref int isActive);

        #region Get Employees

        /// <summary>
        /// Returns one page of employees under pParentID. The total count of matching rows is
        /// written to recordCount, not just the size of this page.
        /// </summary>
        List<Lookup> GetAllLookupEmployees(int clientId, int languageId, int verticalId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Works like GetAllLookupEmployees but takes a second parent key, pParentID1, so the audit
        /// employee list can be narrowed by two parents at once.
        /// </summary>
        List<Lookup> GetAllLookupAuditEmployees(int clientId, int languageId, int verticalId, long pParentID, long pParentID1, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Paged entity types under pParentID. filterCondition is passed straight through as text,
        /// so callers build the filter themselves.
        /// </summary>
        List<Lookup> GetAllLookUpEntityType(int clientId, int languageId, int verticalId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Paged entities. The userId argument lets the result depend on the calling user, unlike
        /// the employee lookups, which take no user.
        /// </summary>
        List<Lookup> GetAllLookUpEntity(int clientId, int languageId, int verticalId, int userId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Paged entities tied to products, with the same arguments as GetAllLookUpEntity.
        /// </summary>
        List<Lookup> GetAllLookUpProductEntity(int clientId, int languageId, int verticalId, int userId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Paged entities keyed for the NIF variant of the entity lookup. The arguments match
        /// GetAllLookUpEntity.
        /// </summary>
        List<Lookup> GetAllLookUpEntityNIF(int clientId, int languageId, int verticalId, int userId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Paged objects under parentId for the calling user. recordCount receives the total number
        /// of matches across all pages.
        /// </summary>
        List<Lookup> GetAllLookUpObject(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion


        #region Foe Service

        /// <summary>
        /// NIF variant of the object lookup, grouped under the service region. The arguments match
        /// GetAllLookUpObject.
        /// </summary>
        List<Lookup> GetAllLookUpObjectNIF(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        /// <summary>
        /// Paged countries. parentId narrows the list and recordCount returns the total.
        /// </summary>
        List<Lookup> GetAllLookUpCountry(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Paged regions under parentId, with the same paging contract as the country lookup.
        /// </summary>
        List<Lookup> GetAllLookUpRegion(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Unpaged full list. It has no filter or count argument, so every row for the client,
        /// language and vertical comes back.
        /// </summary>
        List<Lookup> GetAllLookupGasType(int clientId, int languageId, int verticalId);

        /// <summary>
        /// Unpaged full list of inspection types for the client, language and vertical; a parentId
        /// above zero keeps the types of that product.
        /// </summary>
        List<Lookup> GetAllLookupInspectionTypes(int clientId, int languageId, int verticalId, long parentId);

        /// <summary>
        /// Unpaged, but it still filters by filterCondition and parentId. It has no recordCount
        /// because nothing is paged.
        /// </summary>
        List<Lookup> GetAllLookupInstallationTypes(int clientId, int languageId, int verticalId, string filterCondition, long parentId);

        /// <summary>
        /// Paged locations under parentId.
        /// </summary>
        List<Lookup> GetAllLookupLocation(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Paged rigs under parentId.
        /// </summary>
        List<Lookup> GetAllLookupRig(int clientId, int languageId, int verticalId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        /// <summary>
        /// Get All Project Codes
        /// </summary>
        List<Lookup> GetAllProjectCodes(int ClientId, int LanguageID, int VerticalID, long ParentID, long parentId1, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount);

        /// <summary>
        /// Paged objects that belong to the project given by ParentID.
        /// </summary>
        List<Lookup> GetAllObjectsinProject(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount);

        /// <summary>
        /// Paged object categories. ParentID narrows the list.
        /// </summary>
        List<Lookup> GetAllLookupObjectCategory(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount);

        /// <summary>
        /// Paged object subcategories under the category given by ParentID.
        /// </summary>
        List<Lookup> GetAllLookupObjectSubCategory(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount);

        /// <summary>
        /// Paged repeat-question groups under ParentID.
        /// </summary>
        List<Lookup> GetAllLookupRepeatQuestionsGroup(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount);

        /// <summary>
        /// Paged postal codes under ParentID.
        /// </summary>
        List<Lookup> GetAllLookupPostalCodes(int ClientId, int LanguageID, int VerticalID, long ParentID, string FilterCondition, int PageSize, int PageIndex, ref long RecordCount);

        #region Get LookUp Objects

        /// <summary>
        /// Returns ObjectLookup rows rather than Lookup. It filters by both ProjectID and parentId,
        /// plus objectTypeId. Note that recordCount sits before objectTypeId in the parameter list.
        /// </summary>
        List<ObjectLookup> GetLookUpObjects(int clientId, int languageId, int verticalId, int userId, long ProjectID, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount, int objectTypeId);

        #endregion

        #region Get All Lookup Designations

        /// <summary>
        /// Gets all lookup designations.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        List<Lookup> GetAllLookupDesignations(int clientId, int languageId, int verticalId);

        #endregion

        #region Get All Lookup Technico Types

        /// <summary>
        /// Gets all lookup technico types.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        List<Lookup> GetAllLookupTechnicoTypes(int clientId, int languageId, int verticalId);

        #endregion

        #region Get All Lookup Access Levels

        /// <summary>
        /// Gets all lookup access levels.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        List<Lookup> GetAllLookupAccessLevels(int clientId, int languageId, int verticalId);

        #endregion

        #region Get All Lookup User Groups

        /// <summary>
        /// Gets all lookup user groups.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        List<Lookup> GetAllLookupUserGroups(int clientId, int languageId, int verticalId);

        #endregion

        #region Get All Lookup Languages

        /// <summary>
        /// Gets all lookup languages.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        List<Lookup> GetAllLookupLanguages(int clientId, int languageId, int verticalId);

        #endregion

        #region Get All Lookup Equipment Types

        /// <summary>
        /// Gets all lookup equipment types.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param> <returns>Get all the Equipment Types. </returns>
        List<Lookup> GetAllLookupEquipmentTypes(int clientId, int languageId, int verticalId);

        #endregion

        #region Get All Lookup Equipment SerialNo

        /// <summary>
        /// Unpaged serial numbers under ParentID.
        /// </summary>
        List<Lookup> GetAllLookupEquipmentSerialNo(int clientId, int languageId, int verticalId, long ParentID);

        #endregion

        /// <summary>
        /// Paged products of an entity for the calling user.
        /// </summary>
        List<Lookup> GetAllLookupEntityProducts(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #region GetLookupActiveChecklist

        /// <summary>
        /// Gets the lookup active checklist.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        /// <param name="ParentID1">The parent id</param> 
        /// <returns>Get all the Checklist.</returns>
        List<Lookup> GetLookupActiveChecklist(int clientId, int languageId, int verticalId, long ParentID1);

        #endregion

        #region Get All Lookup Cluster

        /// <summary>
        /// Unpaged clusters under ParentID.
        /// </summary>
        List<Lookup> GetAllLookupCluster(int clientId, int languageId, int verticalId, long ParentID);

        #endregion

        #region Get All Cluster for Lookup

        /// <summary>
        /// Paged cluster objects for the calling user under ParentID.
        /// </summary>
        List<Lookup> GetAllLookupClusterObjects(int clientId, int languageId, int verticalId, int userId, long ParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region Get All Commission Plans Data

        /// <summary>
        /// Get All Commission Plans Data
        /// </summary>
        List<Lookup> GetAllLookupCommissionPlans(int clientId, int languageId, int verticalId, int year, string quarter);

        #endregion

        #region Get All Functional Users

        /// <summary>
        /// Paged functional users. Code narrows the result alongside parentId and filterCondition.
        /// </summary>
        List<Lookup> GetAllLookUpFunctionalUsers(int clientId, int languageId, int verticalId, long parentId, string Type, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region Get All Checklist

        /// <summary>
        /// Returns Checklist entities. isIncludeTemplate false leaves templates out, and
        /// objectId narrows it to one object. parentId is an int here, not a long as in most other
        /// methods.
        /// </summary>
        List<Checklist> GetAllCustomChecklist(int clientId, int languageId, int verticalId, int userId, int parentId, bool isIncludeTemplate, long objectId);

        #endregion //Get All Checklist

        #region Get All Inspection code Lookup

        /// <summary>
        /// Paged inspection codes that depend on the object given by parentId.
        /// </summary>
        List<Lookup> GetAllLookUpInspectionCodeBasedOnObject(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        ///<summary>
        ///Get All List Columns by List ID
        ///</summary>
        List<ListSettingsType> GetAllColumnsList();

        #endregion

        #region Get All Status

        /// <summary>
        /// Keyed by businessVerticalId, a long, with no clientId. The vertical alone scopes the
        /// statuses.
        /// </summary>
        List<Lookup> GetAllStatus(long businessVerticalId, int languageId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region Get All Lookup Products

        /// <summary>
        /// Gets all lookup products.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        /// <param name="loginUserId">The login user id</param>
        /// <returns>Get all the products.</returns>
        List<Lookup> GetAllLookupProducts(int clientId, int languageId, int verticalId, int loginUserId);

        #endregion

        #region Get All Lookup User Group Products

        /// <summary>
        /// Paged products available to the calling user.
        /// </summary>
        List<Lookup> GetAllLookupUsersProducts(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region Get All Report Format

        /// <summary>
        /// Gets All Report Format based on client id
        /// </summary>
        List<Lookup> GetAllLookupReportFormat(int clientId, long businessVerticalId);

        #endregion

        #region Get All Comparison Type

        /// <summary>
        /// Takes no arguments, so the same list is returned for every client.
        /// </summary>
        List<Lookup> GetAllComparsionType();

        #endregion

        #region Get All Mail Types

        /// <summary>
        /// Paged mail types.
        /// </summary>
        List<Lookup> GetAllMailTypes(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region Get All Contract Types

        /// <summary>
        /// Paged contract types.
        /// </summary>
        List<Lookup> GetAllContractTypes(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion


        #region Get All Categories

        /// <summary>
        /// Paged asset categories.
        /// </summary>
        List<Lookup> GetAllAssetCategories(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        
        #endregion

        #region Get All Asset Master

        /// <summary>
        /// Paged asset master rows.
        /// </summary>
        List<Lookup> GetAllAssetMaster(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
       
        #endregion

        #region Category Entity Configuration
        /// <summary>
        /// Returns AssetCategoryEntities rows, paged, under parentId.
        /// </summary>
        List<AssetCategoryEntities> GetAllAssetCategoryEntitiesPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Asset Master Configuration
        /// <summary>
        /// Returns AssetMaster entities, paged, under parentId.
        /// </summary>
        List<AssetMaster> GetAllAssetMasterPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region ContractTypes

        /// <summary>
        /// Paged contract statuses narrowed by two parents, parentId and parentId1.
        /// </summary>
        List<Lookup> GetAllContractStatus(int clientId, int languageId, int verticalId, int userId, long parentId, long parentId1, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Producer Assets

        /// <summary>
        /// Paged producer assets narrowed by parentId and parentId1.
        /// </summary>
        List<Lookup> GetAllProducerAssets(int clientId, int languageId, int verticalId, int userId, long parentId, long parentId1, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
    
        #endregion

        #region Get All Distributors
        /// <summary>
        /// Paged distributors.
        /// </summary>
        List<Lookup> GetAllLookUpDistributor(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get All LookUp Entity Type(Client)
        /// <summary>
        /// Paged entity types for the client-side view.
        /// </summary>
        List<Lookup> GetAllLookUpEntityTypeClient(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get All LookUp Entity Commercial(Entity)
        /// <summary>
        /// Paged commercial entities.
        /// </summary>
        List<Lookup> GetAllLookUpEntityCommercial(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get All Brands
        /// <summary>
        /// Paged brands narrowed by parentId and parentId1.
        /// </summary>
        List<Lookup> GetAllBrands(int clientId, int languageId, int verticalId, int userId, long parentId, long parentId1, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get All Brand Entity(Distributors and Assemblers)

        /// <summary>
        /// Paged brand entities, meaning distributors and assemblers.
        /// </summary>
        List<Lookup> GetAllLookUpBrandEntity(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region Get All Contract Asset
        /// <summary>
        /// Returns ContractAssets rows, paged, under parentId.
        /// </summary>
        List<ContractAssets> GetAllContractAssetsPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get All Asset Category

        /// <summary>
        /// Returns AssetCategory rows, paged, for contracts under parentId.
        /// </summary>
        List<AssetCategory> GetAllAssetCategoryContractsPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get Asset Brand Contract

        /// <summary>
        /// Returns Brand rows, paged, for contracts under parentId.
        /// </summary>
        List<Brand> GetAllAssetBrandContractsPaging(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get All Certification Level

        /// <summary>
        /// Paged certification levels.
        /// </summary>
        List<Lookup> GetAllCertificationLevel(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
      
        #endregion

        /// <summary>
        /// portal certification level 
        /// </summary>
        List<Lookup> GetPortalCertificationLevel(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #region Get All Inspection result display Text

        /// <summary>
        /// Paged display texts for inspection results.
        /// </summary>
        List<Lookup> InspectionResultDisplayText(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region for WebClient

        /// <summary>
        /// Function to bind users of a particular for a particular object
        /// </summary>
        List<ObjectUsers> GetUsersByObjectId(int clientId, long objectId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region for Service

        /// <summary>
        /// email templates
        /// </summary>
        List<Lookup> ServiceEmailTemplate();

        #endregion Service
        #region Get All Lookup Checklist
        /// <summary>
        /// Checklists for a single parent id.
        /// </summary>
        List<Lookup> GetAllLookupChecklist(int clientId, int languageId, int verticalId, long ParentID);

        #endregion

        #region Get All Lookup Checklist for multiple products

        /// <summary>
        /// Overload that takes several parents in one string, ParentIDs. Only the parameter type
        /// tells it apart from the single-id version.
        /// </summary>
        List<Lookup> GetAllLookupChecklist(int clientId, int languageId, int verticalId, string ParentIDs);

        #endregion

        /// <summary>
        /// Takes no arguments, so the list is not scoped to any client.
        /// </summary>
        List<Lookup> GetReportTemplate();
        /// <summary>
        /// clientId is nullable here, so a null value can be passed in place of a client.
        /// </summary>
        List<Lookup> GetReportAnswerType(long parentId, long? clientId);

        #region Get All Bookmarks

        /// <summary>
        /// Bookmarks scoped only by client.
        /// </summary>
        List<Lookup> GetAllLookupBookmarks(int clientId);

        #endregion

        #region Get All Status Information

        /// <summary>
        /// Statuses scoped only by vertical.
        /// </summary>
        List<Lookup> GetAllStatusInformation(long businessVerticalId);

        #endregion Get All Status Information

        #region Get All Activity Status Information

        /// <summary>
        /// Activity statuses scoped only by vertical.
        /// </summary>
        List<Lookup> GetActivityStatusInformation(long businessVerticalId);

        #endregion Get All Activity Status Information

        #region IMS and Webclient

        #region GetAllLookupDocumentType

        /// <summary>
        /// Gets all lookup document type.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        List<Lookup> GetAllLookupDocumentType(int clientId);

        #endregion

        #region GetAllLookupSeverityStatus


        /// <summary>
        /// Severity statuses scoped only by client.
        /// </summary>
        List<Lookup> GetAllLookupSeverityStatus(int clientId);
        #endregion

        /// <summary>
        /// Task categories scoped only by client.
        /// </summary>
        List<Lookup> GetAllLookupTaskCategory(int clientId);


        /// <summary>
        /// Group-by columns for the list named by listCode, resolved for the calling user.
        /// </summary>
        List<Lookup> GetAllLookupGroupByColumns(int clientId, int languageId, int verticalId, int userId, string listCode);
        #endregion

        #region GetMyfavoriteFilter

        /// <summary>
        /// The calling user's saved favourite filters for the list named by listCode.
        /// </summary>
        List<Lookup> GetMyfavoriteFilter(int clientId, int verticalId, int userId, string listCode);

        #endregion


        #region Status Group Lookup Values
        /// <summary>
        /// Takes no arguments and is not scoped to any client.
        /// </summary>
        List<Lookup> GetKPIIndicator();

        /// <summary>
        /// Takes no arguments and is not scoped to any client.
        /// </summary>
        List<Lookup> GetKPITypes();

        /// <summary>
        /// Takes no arguments and is not scoped to any client.
        /// </summary>
        List<Lookup> GetKPIFileTypes();

        #endregion Status Group Lookup Values

        #region Get Status Group Details

        /// <summary>
        /// Gets the status group details.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        List<Lookup> GetStatusGroupInformationByID(long businessVerticalId);

        #endregion

        #region Get Corrective Actions of A product

        /// <summary>
        /// Corrective actions keyed by product only.
        /// </summary>
        List<Lookup> GetAllCorrectiveActions(long ProductId);
        #endregion Get Corrective Actions of A product

        #region Get Corrective Actions Group Data

        /// <summary>
        /// Takes no arguments and is not scoped to any product.
        /// </summary>
        List<Lookup> GetAllCorrectiveActionsGroup();

        #endregion Get Corrective Actions Group Data

        #region Get Cancel Inspection Group Data

        /// <summary>
        /// Cancellation groups for one product. Pass their ids to GetAllCancelInspection to get the
        /// entries of a group.
        /// </summary>
        List<Lookup> GetAllCancelInspectionGroup(long ProductId);
        #endregion Get Cancel Inspection Group Data

        #region Get Cancel Inspections Data

        /// <summary>
        /// Entries of one cancellation group, taken from GetAllCancelInspectionGroup.
        /// </summary>
        List<Lookup> GetAllCancelInspection(long CancelInspectionGroupId);
        #endregion Get Cancel Inspections Data

        #region Get Corrective ActionsGroup Data

        /// <summary>
        /// Corrective action groups for one product. Pass their ids to GetAllCorrectiveAction.
        /// </summary>
        List<Lookup> GetAllCorrectiveActionGroup(long ProductId);
        #endregion Get Corrective ActionsGroup Data

        #region Get Corrective Actions Data

        /// <summary>
        /// Actions inside one group returned by GetAllCorrectiveActionGroup.
        /// </summary>
        List<Lookup> GetAllCorrectiveAction(long CorrectiveActionGroupId);
        #endregion Get Corrective Actions Data

        #region Get Recommendations Data

        /// <summary>
        /// Recommendation comments keyed by product.
        /// </summary>
        List<Lookup> GetAllRecommendationComment(long ProductId);

        #endregion Get Recommendations Data

        #region Get Predefined Comments Data

        /// <summary>
        /// Takes no arguments and is not scoped to any client.
        /// </summary>
        List<Lookup> GetAllPredefinedComments();

        #endregion Get Predefined Comments Data

        #region Get All Technicians

        /// <summary>
        /// Get All Technicians
        /// </summary>
        List<Lookup> GetAllTechnician(int clientId, int languageId, int verticalId, long ParentID);

        #endregion

        #region Get Check List Template

        /// <summary>
        /// Checklist templates scoped only by client.
        /// </summary>
        List<Lookup> GetCheckListTemplate(int clientId);

        #endregion

        #region Get ResponseType

        /// <summary>
        /// Gets the response type.
        /// </summary>
        /// <param name="clientID">The client identifier.</param>
        /// <param name="verticalID">The vertical identifier.</param>        
        List<Lookup> GetAllResponseType(int clientID, long verticalID);

        #endregion

        /// <summary>
        /// Gets the scanner types.
        /// </summary>

        List<Lookup> GetAllScannerTypes();
        /// <summary>
        /// Candidate parent objects for the object type given by ObjectTypeId.
        /// </summary>
        List<Lookup> GetParentObjects(int clientId, int languageId, int verticalId, int userId, long ObjectTypeId);

        #region DynamicControlsForObject

        /// <summary>
        /// Gets the dynamic panel.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="verticalId">The vertical identifier.</param>
        List<Lookup> GetDynamicPanel(int clientId, int verticalId, long parentId);

        #endregion

        #region Get All UnScheduled Objects Lookup

        /// <summary>
        /// Returns Establishment rows and takes no page size or page index. recordCount still
        /// receives the total.
        /// </summary>
        List<Establishment> GetUnScheduledObjects(int clientId, int languageId, int verticalId, int userId, long ProjectID, long parentId, string filterCondition, ref long recordCount, Nullable<long> ObjectId, int objectTypeId);

        #endregion

        List<Lookup> GetGenericReports(int clientId, int languageId, int verticalId, long parentId);

        /// <summary>
        /// Task types under parentId for the vertical.
        /// </summary>
        List<Lookup> GetAllTaskType(long businessVerticalID, long parentId);

        /// <summary>
        /// Only the active component types, as opposed to GetAllComponentTypes.
        /// </summary>
        List<Lookup> GetActiveComponentType();

        /// <summary>
        /// All component types, with no active filter.
        /// </summary>
        List<Lookup> GetAllComponentTypes();

        /// <summary>
        /// Returns Lists entities rather than Lookup rows.
        /// </summary>
        List<Lists> GetGenericReportList(int clientId, int languageId, int verticalId, long parentId);

        /// <summary>
        /// Dynamic attribute families under ParentID.
        /// </summary>
        List<Lookup> GetAllDynamicAttributesFamilies(int clientId, int languageId, int verticalId, long ParentID);

        #region Mobility

        #region Get All LookUp SubObjects



        #endregion Get All LookUp SubObjects


        #region Get All LookUp ParentObjects

        /// <summary>
        /// Gets all parent object partial view.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="languageId">The language id.</param>
        /// <param name="verticalId">The vertical id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="parentId">The parent id.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="recordCount">The record count.</param>
        List<Establishment> GetAllParentObjectPartialView(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, Nullable<long> ObjectId, int ObjectType, Nullable<bool> isShowParentObject, ref long recordCount);




        #endregion Get All LookUp ParentObjects
        #endregion


        /// <summary>
        /// Group attributes for objects, resolved for the calling user.
        /// </summary>
        List<Lookup> GetObjectGroupAttributes(int clientId, int verticalId, int userId);

        /// <summary>
        /// Return all the BPM Tasks that are actively used in the system now.
        /// </summary>
        List<Lookup> GetAllBPMTask();

        #region Get All Inspection Products
        /// <summary>
        /// Paged inspection products.
        /// </summary>
        List<Lookup> GetAllLookupInspectionProducts(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        /// <summary>
        /// Gets the lookup group details.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        List<Lookup> GetStatusGroupInformation(long businessVerticalId);

        /// <summary>
        /// Users belonging to the user group given by parentId.
        /// </summary>
        List<Lookup> GetUserGroupUsersList(int clientId, long parentId);

        #region Get All Horizondal Deployment for Lookup

        /// <summary>
        /// Scoped only by client.
        /// </summary>
        List<Lookup> GetAllLookupHorizondalDeployment(int clientId);

        #endregion

        #region Get All LookupNCClassification for Lookup

        /// <summary>
        /// Scoped only by client.
        /// </summary>
        List<Lookup> GetAllLookupNCClassification(int clientId);

        #endregion

        #region Get All ValueType

        /// <summary>
        /// Scoped only by client.
        /// </summary>
        List<Lookup> GetAllValueType(int clientId);

        #endregion ValueType

        #region Get All DocNoType

        /// <summary>
        /// Scoped only by client.
        /// </summary>
        List<Lookup> GetAllDocNoType(int clientId);

        #endregion

        /// <summary>
        /// ProductId is a string here, unlike the long product ids used elsewhere in this
        /// interface.
        /// </summary>
        List<Lookup> GetEmailTemplateDescriptions(int clientId, string ProductId);

        /// <summary>
        /// Task types for the vertical with no parent filter, unlike GetAllTaskType.
        /// </summary>
        List<Lookup> GetTaskTypes(long businessVerticalID);

        #region Get All User Group Products

        /// <summary>
        /// Paged user products. It has the same arguments as GetAllLookupUsersProducts.
        /// </summary>
        List<Lookup> GetAllUsersProductswithoutNc(int clientId, int languageId, int verticalId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount);
        #endregion

        #region Get All Inspection Entity Products

        /// <summary>
        /// Paged inspection products for entities under pParentID.
        /// </summary>
        List<Lookup> GetAllLookUpInspectionProduct(int clientId, int languageId, int verticalId, int userId, long pParentID, string filterCondition, int pageSize, int pageIndex, ref long recordCount);

        #endregion

        #region Import, mail, letter and invoice lookups

        List<Lookup> GetImportType();

        /// <summary>
        /// The client's e-mail templates; a parentId above zero keeps those of that product.
        /// </summary>
        List<Lookup> GetEmailTemplate(int clientId, long parentId);

        /// <summary>
        /// The client's report (letter) templates; a parentId above zero keeps those of that
        /// product.
        /// </summary>
        List<Lookup> GetLetterTemplate(int clientId, long parentId);

        /// <summary>
        /// The mail types as DLEmailTemplate.GetMailType gives them: parentId 0 non-static, 1
        /// static, any other value all.
        /// </summary>
        List<Lookup> GetMailType(long parentId);

        /// <summary>
        /// The client's entity types a letter or mail can go to, translated.
        /// </summary>
        List<Lookup> GetLetterMailReceiver(int clientId, long parentId, int verticalId, int languageId);

        List<Lookup> GetPI_AddressType();

        /// <summary>
        /// The distinct localities of the client's addresses.
        /// </summary>
        List<Lookup> GetLocalidade(int clientId);

        List<Lookup> GetInspectionResultMailType(long parentId);

        /// <summary>
        /// The distinct names of the communication jobs run.
        /// </summary>
        List<Lookup> GetScheduleName(long parentId);

        List<Lookup> GetTransactionType(long parentId);

        List<Lookup> GetComercializadora(long parentId);

        List<Lookup> GetProductEmployee(long parentId);

        List<Lookup> GetPaymentMethods();

        List<Lookup> GetAllTitles();

        #endregion

    }
}
