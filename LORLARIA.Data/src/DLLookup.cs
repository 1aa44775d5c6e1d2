/*
 * Turns a lookup kind plus a numeric id into the text shown for that item, such as a name,
 * description or code, reading it through one Entity Framework context per call. One method
 * switches on the kind: most branches query a single table for the row whose key equals the id and
 * project one text column, a few also report the row's active flag through a ref parameter, one
 * reads an enum member name, and one goes through an ADO helper for org hierarchy rows. The
 * returned text can be null, empty or a value, depending on the branch and on whether a row
 * matched.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Transactions;

#endregion

namespace LORLARIA.Data
{
    /// <summary>
    /// CRUD Opertaions for Lookup entity
    /// </summary>
    public partial class DLLookup : IDLLookup
    {
        #region Methods

        /// <summary>
        /// Returns the display text for one item of the given lookup kind, and sets isActive to 1
        /// or 0 for the kinds that carry an active flag. Only the Nature, Designation and
        /// RequestType branches and the BusinessVerticalLID branch read clientId, while languageId
        /// and verticalId are read only by BusinessVerticalLID. Branches that project a column with
        /// FirstOrDefault return null when no row matches. Nature, GasType, Designation,
        /// RequestType, BusinessVerticalLID and unlisted kinds return "" in that case.
        /// </summary>
        public string GetLookUpItemDescription(int clientId, int languageId, int verticalId, LORLARIA.Entity.Lookup.LookupTypes lookUpType, long Id, ref int isActive)
        {
            // Starts as "" so that any kind without a case, which falls to the default branch,
            // returns an empty string rather than null.
            string _textValue = string.Empty;
            // isActive is reset to 1 before the switch, so whatever value the caller passed in is
            // discarded. It stays 1 unless a branch that reads an IsActive column finds a row
            // whose flag is false.
            isActive = 1;
            // A new context is created and disposed on every call, so every query in the switch
            // runs and completes before the using block ends. No entity escapes the method; only
            // strings are returned.
            using (pidevEntities _context =  new pidevEntities())
            {
                switch (lookUpType)
                {
                    // In this branch and most that follow, the where clause matches a key, so the
                    // orderby only decides which row wins if several rows share that key.
                    // FirstOrDefault on a projected string gives null when nothing matches.
                    case LORLARIA.Entity.Lookup.LookupTypes.EntityType:
                        _textValue = (from ET in _context.PI_EntityType
                                     where ET.ID == Id
                                     orderby ET.Description
                                     select ET.Description).FirstOrDefault();
                        break;
                    // Only rows not flagged as deleted count here. A soft-deleted entity with a
                    // matching ID yields null, not its name.
                    case LORLARIA.Entity.Lookup.LookupTypes.CLIENT:
                        _textValue = (from EN in _context.PI_Entity
                                     where EN.ID == Id && EN.IsDeleted == false
                                     orderby EN.Name
                                     select EN.Name).FirstOrDefault();
                        break;
                    // Reads the same entity table as the CLIENT case but returns the NIF column
                    // instead of the name, with the same soft-delete filter.
                    case LORLARIA.Entity.Lookup.LookupTypes.CompanyScop:
                        _textValue = (from EN in _context.PI_Entity
                                     where EN.ID == Id && EN.IsDeleted == false
                                      orderby EN.NIF
                                      select EN.NIF).FirstOrDefault();
                        break;
                    // Establishments are filtered on IsDeleted == false, so a deleted
                    // establishment resolves to null.
                    case LORLARIA.Entity.Lookup.LookupTypes.EstablishmentLID:
                        _textValue = (from EN in _context.PI_Establishment
                                      where EN.ID == Id && EN.IsDeleted == false
                                      orderby EN.NameofEstablishment
                                      select EN.NameofEstablishment).FirstOrDefault();
                        break;
                    // Returns the establishment's NIF rather than its name, again skipping
                    // soft-deleted rows.
                    case LORLARIA.Entity.Lookup.LookupTypes.EstablishmentCompanyScop:
                        _textValue = (from ES in _context.PI_Establishment
                                      where ES.ID == Id && ES.IsDeleted == false
                                      orderby ES.NIF
                                      select ES.NIF).FirstOrDefault();
                        break;
                    // Countries are keyed by CountryId, not by an ID column, and no deletion or
                    // active filter applies.
                    case LORLARIA.Entity.Lookup.LookupTypes.Country:
                        _textValue = (from CN in _context.CH_tblMastCountry
                                     where CN.CountryId == Id
                                     orderby CN.Description
                                     select CN.Description).FirstOrDefault();
                        break;
                    // Regions are keyed by RegionId and have no deletion or active filter.
                    case LORLARIA.Entity.Lookup.LookupTypes.Region:
                        _textValue = (from RE in _context.CH_tblMastRegions
                                     where RE.RegionId == Id
                                     orderby RE.Description
                                     select RE.Description).FirstOrDefault();
                        break;
                    // Plain key lookup on the rig table that returns its description.
                    case LORLARIA.Entity.Lookup.LookupTypes.RIG:
                        _textValue = (from RI in _context.RigMasters
                                     where RI.ID == Id
                                     orderby RI.Description
                                     select RI.Description).FirstOrDefault();
                        break;
                    // Plain key lookup on the location table that returns its description.
                    case LORLARIA.Entity.Lookup.LookupTypes.LocationMaster:
                        _textValue = (from LC in _context.LocationMasters
                                      where LC.ID == Id
                                      orderby LC.Description
                                      select LC.Description).FirstOrDefault();
                        break;
                    // Returns the postal code string itself, not a description.
                    case LORLARIA.Entity.Lookup.LookupTypes.Zipcode:
                        _textValue = (from PC in _context.PI_PostalCode
                                     where PC.ID == Id
                                     orderby PC.Code
                                     select PC.Code).FirstOrDefault();
                        break;
                    // Returns the cluster name for the matching ID.
                    case LORLARIA.Entity.Lookup.LookupTypes.Cluster:
                        _textValue = (from PC in _context.PI_Cluster
                                      where PC.ID == Id
                                      orderby PC.Name
                                      select PC.Name).FirstOrDefault();
                        break;
                    // Service types are keyed by ServiceTypeId and return the ServiceType column.
                    case LORLARIA.Entity.Lookup.LookupTypes.Service:
                        _textValue = (from CH in _context.CH_tblMastserviceType
                                     where CH.ServiceTypeId == Id
                                     orderby CH.ServiceType
                                     select CH.ServiceType).FirstOrDefault();
                        break;
                    // Sorts by the same column it filters on, so the orderby has no effect on
                    // which name is returned. No active or designation filter applies, unlike the
                    // three employee cases below.
                    case LORLARIA.Entity.Lookup.LookupTypes.Employee:
                        _textValue = (from CH in _context.CH_tblEmployeeBasics
                                     where CH.EmployeeId == Id
                                     orderby CH.EmployeeId
                                     select CH.EmployeeName).FirstOrDefault();
                        break;
                    // The inner join drops any employee whose DesignationId has no designation
                    // row. The where clause also requires that designation's ShownIn to be
                    // non-null and the employee to be active, so an inactive employee yields null.
                    case LORLARIA.Entity.Lookup.LookupTypes.EmployeeGPT:
                        _textValue = (from EB in _context.CH_tblEmployeeBasics
                                      join DE in _context.CH_tblMastDesignation
                                      on EB.DesignationId equals DE.DesignationId
                                     where EB.EmployeeId == Id && DE.ShownIn != null && EB.IsActive == true
                                     select EB.EmployeeName).FirstOrDefault();
                        break;
                    // Same query as the EmployeeGPT case, with the join, ShownIn and IsActive
                    // filters. Any of them failing yields null.
                    case LORLARIA.Entity.Lookup.LookupTypes.Analist:
                        _textValue = (from EB in _context.CH_tblEmployeeBasics
                                      join DE in _context.CH_tblMastDesignation
                                      on EB.DesignationId equals DE.DesignationId
                                      where EB.EmployeeId == Id && DE.ShownIn != null && EB.IsActive == true
                                      select EB.EmployeeName).FirstOrDefault();
                        break;
                    // Same query as the EmployeeGPT case. A changed rule for one of these three
                    // kinds must be edited in each case separately.
                    case LORLARIA.Entity.Lookup.LookupTypes.Engineers:
                        _textValue = (from EB in _context.CH_tblEmployeeBasics
                                      join DE in _context.CH_tblMastDesignation
                                      on EB.DesignationId equals DE.DesignationId
                                      where EB.EmployeeId == Id && DE.ShownIn != null && EB.IsActive == true
                                      select EB.EmployeeName).FirstOrDefault();
                        break;
                    // The whole row is loaded, filtered by both client and id, so the same
                    // NaturezaId under another client does not match. Loading the row gives access
                    // to IsActive as well as Description.
                    case LORLARIA.Entity.Lookup.LookupTypes.Nature:
                        CH_tblMastNatureza _nature = (from NT in _context.CH_tblMastNatureza
                                                      where NT.ClientID == clientId && NT.NaturezaId == Id
                                                     select NT).FirstOrDefault();
                        // With no match the text becomes "" and isActive keeps its reset value of
                        // 1.
                        if (_nature != null)
                        {
                            _textValue = _nature.Description;
                            // A null IsActive leaves isActive at 1. For example, IsActive false
                            // gives 0, while true or null gives 1.
                            if (_nature.IsActive != null)
                                isActive = (_nature.IsActive == true) ? 1 : 0;
                        }
                        else
                        {
                            _textValue = "";
                        }
                        break;
                    // Task statuses are looked up by ID and return their description.
                    case LORLARIA.Entity.Lookup.LookupTypes.TaskStatus:
                        _textValue = (from TS in _context.TM_Status where TS.ID == Id
                                      orderby TS.Description
                                      select TS.Description).FirstOrDefault();
                        break;
                    // Returns the TaskType column of the matching task type row.
                    case LORLARIA.Entity.Lookup.LookupTypes.PITaskType:
                        _textValue = (from TS in _context.PI_TaskType where TS.ID == Id
                                      orderby TS.TaskType
                                      select TS.TaskType).FirstOrDefault();
                        break;
                    // This kind shares one generic lookup-values table with Repair,
                    // PITechnicalProblem, PIActionContract and PITypeAction. Each of them matches
                    // on ID alone, so the kind does not restrict which category the row belongs
                    // to.
                    case LORLARIA.Entity.Lookup.LookupTypes.NonInvoiceReason:
                        _textValue = (from EN in _context.PI_LookupValues
                                     where EN.ID == Id
                                     orderby EN.Description
                                     select EN.Description).FirstOrDefault();
                        break;
                    // No database access. The id is passed to Enum.GetName as a long, and the
                    // result is null when the Priorities enum has no member with that value.
                    case LORLARIA.Entity.Lookup.LookupTypes.Priorities:
                        _textValue = Enum.GetName(typeof(Entity.Lookup.Priorities), Id);
                        break;
                    // Identical to the NonInvoiceReason query against the shared lookup-values
                    // table.
                    case LORLARIA.Entity.Lookup.LookupTypes.Repair:
                        _textValue = (from EN in _context.PI_LookupValues
                                     where EN.ID == Id
                                     orderby EN.Description
                                     select EN.Description).FirstOrDefault();
                        break;
                    // Returns the description of the matching mail type.
                    case LORLARIA.Entity.Lookup.LookupTypes.Email:
                         _textValue = (from MT in _context.PI_MailType
                                       where MT.ID == Id
                                         orderby MT.Description
                                         select MT.Description).FirstOrDefault();
                         break;
                    // Returns the description of the matching contract type.
                    case LORLARIA.Entity.Lookup.LookupTypes.PIContractType:
                        _textValue = (from CT in _context.PI_ContractType
                                      where CT.ID == Id
                                      orderby CT.Description
                                      select CT.Description).FirstOrDefault();
                        break;
                    // Returns the description of the matching asset category.
                    case LORLARIA.Entity.Lookup.LookupTypes.PIAssetCategory:
                        _textValue = (from AC in _context.PI_AssetCategory
                                      where AC.ID == Id
                                      orderby AC.Description
                                      select AC.Description).FirstOrDefault();
                        break;
                    // Returns the description of the matching asset.
                    case LORLARIA.Entity.Lookup.LookupTypes.PIAsset:
                        _textValue = (from AM in _context.PI_AssetMaster
                                      where AM.ID == Id
                                      orderby AM.Description
                                      select AM.Description).FirstOrDefault();
                        break;
                    // Contract statuses are keyed by a text Code, so the id is turned into its
                    // decimal string before comparing. For example, Id 5 matches Code "5" but not
                    // "05". Id.ToString() is evaluated locally and sent as a parameter, which is
                    // why the query can still be translated to SQL.
                    case LORLARIA.Entity.Lookup.LookupTypes.PIContractStatus:
                        _textValue = (from CS in _context.PI_ContractStatus
                                      where CS.Code == Id.ToString()
                                      orderby CS.Description
                                      select CS.Description).FirstOrDefault();
                        break;
                    // Service types are keyed by PIServiceTypeId. Despite the kind's name, the
                    // MasterServiceTypeByLanguage case runs this same query and does not use
                    // languageId.
                    case LORLARIA.Entity.Lookup.LookupTypes.MasterServiceType:
                        _textValue = (from P in _context.PI_TblMasterServiceType
                                      where P.PIServiceTypeId == Id
                                      orderby P.Description
                                      select P.Description).FirstOrDefault();
                        break;
                    // Same query as MasterServiceType, with no language filter.
                    case LORLARIA.Entity.Lookup.LookupTypes.MasterServiceTypeByLanguage:
                        _textValue = (from P in _context.PI_TblMasterServiceType
                                      where P.PIServiceTypeId == Id
                                      orderby P.Description
                                      select P.Description).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.GasType:
                        // The whole row is loaded so that its IsActive flag can be reported along
                        // with the description. This lookup is not filtered by client.
                        PI_GasType _GasModel = (from GT in _context.PI_GasType
                                                where GT.ID == Id
                                                orderby GT.Description
                                                select GT).FirstOrDefault();
                        // The null handling matches the Nature case. No row gives "" and leaves
                        // isActive at 1, and a non-null IsActive sets it to 1 or 0.
                        if (_GasModel != null)
                        {
                            _textValue = _GasModel.Description;
                            if (_GasModel.IsActive != null)
                                isActive = (_GasModel.IsActive == true) ? 1 : 0;
                        }
                        else
                        {
                            _textValue = "";
                        }
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.CertificationLevel:
                        // Returns the certification level's Code column, not a description.
                        _textValue = (from CL in _context.PI_CertificationLevel where CL.ID == Id
                                      orderby CL.Code
                                      select CL.Code).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.Distributor:
                        // Unlike the CLIENT and Manufacturer cases, there is no IsDeleted filter
                        // here, so a soft-deleted entity still resolves to its name.
                        _textValue = (from DIS in _context.PI_Entity
                                      where DIS.ID == Id
                                      orderby DIS.Name
                                      select DIS.Name).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.PIEntityType:
                        // Same table as the EntityType case but without an orderby. Either way the
                        // first row with that ID is returned.
                        _textValue = (from EN in _context.PI_EntityType
                                      where EN.ID == Id
                                      select EN.Description).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.PIClient:
                        // Same query as the CLIENT case: the entity name, excluding soft-deleted
                        // rows.
                        _textValue = (from EN in _context.PI_Entity
                                      where EN.ID == Id && EN.IsDeleted == false
                                      orderby EN.Name
                                      select EN.Name).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.Brand:
                        // Returns the description of the matching brand.
                        _textValue = (from PB in _context.PI_Brand
                                      where PB.ID == Id
                                      orderby PB.Description
                                      select PB.Description).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.Manufacturer:
                        // Manufacturers come from the shared entity table with the soft-delete
                        // filter, so this returns the same name that CLIENT would for that id.
                        _textValue = (from EN in _context.PI_Entity
                                      where EN.ID == Id && EN.IsDeleted == false
                                      orderby EN.Name
                                      select EN.Name).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.Designation:
                        // The match needs both clientId and DesignationId, so a designation
                        // belonging to another client resolves to "".
                        CH_tblMastDesignation _DesignationModel = (from MD in _context.CH_tblMastDesignation
                                                      where MD.ClientID == clientId && MD.DesignationId == Id
                                                     select MD).FirstOrDefault();
                        // The fallback and active-flag handling follow the Nature case: a missing
                        // row gives "", and a non-null IsActive sets isActive to 1 or 0.
                        if (_DesignationModel != null)
                        {
                            _textValue = _DesignationModel.Description;
                            if (_DesignationModel.IsActive != null)
                                isActive = (_DesignationModel.IsActive == true) ? 1 : 0;
                        }
                        else
                        {
                            _textValue = "";
                        }
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.RequestType:
                        // Request types are matched on client as well as id, and the whole row is
                        // read so that its active flag is available.
                        PI_RequestType _RequestModel = (from RT in _context.PI_RequestType
                                                        where RT.ClientID == clientId && RT.ID == Id
                                                        select RT).FirstOrDefault();

                        _textValue = ""; //if no result return empty instead of null
                        if (_RequestModel != null)
                        {
                            _textValue = _RequestModel.Description;

                            // HasValue is equivalent to the != null checks in the other flagged
                            // cases. A null flag leaves isActive at 1.
                            if (_RequestModel.IsActive.HasValue)
                                isActive = (_RequestModel.IsActive == true) ? 1 : 0;
                        }
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.PITechnicalProblem:
                        // Uses the shared lookup-values table by ID, like NonInvoiceReason.
                        _textValue = (from EN in _context.PI_LookupValues
                                      where EN.ID == Id
                                      orderby EN.Description
                                      select EN.Description).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.AssetServiceType:
                        // Same query as MasterServiceType, keyed by PIServiceTypeId.
                        _textValue = (from P in _context.PI_TblMasterServiceType
                                      where P.PIServiceTypeId == Id
                                      orderby P.Description
                                      select P.Description).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.BusinessVerticalLID:
                        // Passed by ref to the hierarchy call below. Its value is not read
                        // afterwards.
                        long _returnCount = 0;
                        List<Entity.Lookup> _result = new List<Entity.Lookup>();
                        DLADOConnection _dlado = new DLADOConnection();
                        // The vertical id is resolved from clientId and verticalId first, because
                        // the hierarchy call needs both the raw verticalId and this resolved
                        // value.
                        var virtId = new DLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                        // Runs outside the Entity Framework context through the ADO helper,
                        // passing the lookup id along with fixed default arguments. The returned
                        // table is read only for its OrgName column.
                        var tempTable = _dlado.GetOrgHierarchyLookup(clientId, languageId, verticalId, virtId, 0, 0, "", 0, 0, 0, Id, false, "All", false, false, ref _returnCount);
                        // `as string` turns a DBNull cell into null, and `?? ""` then maps it to
                        // "", so each row yields a non-null description.
                        _result = (from x in tempTable.AsEnumerable()
                                   select new Entity.Lookup
                                   {
                                       Description = x["OrgName"] as string ?? ""
                                   }).ToList();
                        // Each pass overwrites the text, so when several rows come back the last
                        // row's OrgName is returned. When none come back, the text stays at its
                        // initial "".
                        foreach (var _resultItem in _result)
                        {
                            _textValue = _resultItem.Description;
                        }
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.BusinessVertical:
                        // Unlike BusinessVerticalLID, this reads the org hierarchy table directly
                        // by ID and ignores client, language and vertical.
                        _textValue = (from OH in _context.PI_OrgHierarchy
                                      where OH.ID == Id
                                      orderby OH.OrgName
                                      select OH.OrgName).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.PIActionContract:
                        // Uses the shared lookup-values table by ID, like NonInvoiceReason.
                        _textValue = (from EN in _context.PI_LookupValues
                                      where EN.ID == Id
                                      orderby EN.Description
                                      select EN.Description).FirstOrDefault();
                        break;
                    case LORLARIA.Entity.Lookup.LookupTypes.PITypeAction:
                        // Uses the shared lookup-values table by ID, like NonInvoiceReason.
                        _textValue = (from EN in _context.PI_LookupValues
                                      where EN.ID == Id
                                      orderby EN.Description
                                      select EN.Description).FirstOrDefault();
                        break;
                    // Kinds without a case return "" with isActive at 1, with no way for the
                    // caller to tell them apart from an empty match.
                    default:
                        break;
                }
            }
            // The value returned may be null for the projection-based branches when nothing
            // matches, so callers that need a string should guard against null.
            return _textValue;
        }

        #endregion

        #region Inner Classes
        #endregion
    }
}
