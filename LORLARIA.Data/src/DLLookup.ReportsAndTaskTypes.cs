/*
 * Reads reference lists from the pidevEntities Entity Framework context and turns the rows into
 * Lookup items, or into full Lists rows for reports. Each method opens its own context in a using
 * block, runs one LINQ query (most are filtered by client and vertical), and calls ToList so the
 * rows are loaded before the context is disposed. The methods share no state and can be called in
 * any order. The two report methods then pass each description through
 * TranslationLayer.Translation.GetString, giving the stored description as two of its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Joins checklist service types to master service types on PIServiceTypeId. The client ID
        /// is held on the master side, so the join is what lets the query filter by client. Only
        /// rows that are active and marked as templates are returned.
        /// </summary>
        public List<Lookup> GetCheckListTemplate(int clientId)
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {

                // The join produces anonymous MST/PR pairs, so the Where clause can test fields on
                // both tables before only the checklist side is projected.
                lookups = objpidevEntities.CH_tblMastserviceType.Join(objpidevEntities.PI_TblMasterServiceType, MST => MST.PIServiceTypeId, PR => PR.PIServiceTypeId, (MST, PR) => new { MST = MST, PR = PR }).Where(MST => MST.MST.Active == true && MST.MST.IsTemplate == true && MST.PR.ClientID_CH_tblClientBasic == clientId).Select(c => new Lookup { Description = c.MST.ServiceType, Value = c.MST.ServiceTypeId }).ToList();
            }
            return lookups;
        }

        /// <summary>
        /// Filters through the BUSINESSVERTICAL navigation property, so a type is returned only
        /// when both its client and its vertical match.
        /// </summary>
        public List<Lookup> GetAllResponseType(int clientID, long verticalID)
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_TblMastTypes.Where(MT => MT.BUSINESSVERTICAL.ID_CLIENTBASIC == clientID && MT.BUSINESSVERTICAL.ID_VERTICALS == verticalID).
                    Select(MT => new Lookup { Description = MT.Description, Value = MT.TypeId }).ToList();

            }
            return lookups;
        }

        /// <summary>
        /// Returns every scanner type with no filter and no ordering.
        /// </summary>
        public List<Lookup> GetAllScannerTypes()
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_ScannerType.Select(ST => new Lookup { Description = ST.Description, Value = ST.ID }).ToList();

            }
            return lookups;
        }


        /// <summary>
        /// Keeps only dynamic attributes of Type "L" whose NaturezaId_CH_tblMastNatureza equals
        /// parentId. Results are sorted by description before projection.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetDynamicPanel(int clientId, int verticalId, long parentId)
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_DynamicAttributes.Where(DA => DA.ID_CLIENTBASIC == clientId && DA.ID_VERTICALS == verticalId && DA.NaturezaId_CH_tblMastNatureza == parentId && DA.Type == "L")
                    .OrderBy(a => a.Description).Select(a => new Lookup { Description = a.Description, Value = a.ID }).ToList();
            }
            return lookups;
        }

        /// <summary>
        /// Lists the client's report lists for one vertical. SubDescription carries the ListCode,
        /// and Description is replaced with its translation for languageId.
        /// </summary>
        public List<Lookup> GetGenericReports(int clientId, int languageId, int verticalId, long parentId)
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_Lists.Where(DA => DA.ClientID_CH_tblClientBasic == clientId && DA.ID_Verticals == verticalId && DA.IsReport == true)
                    .Select(a => new Lookup { Description = a.Description, Value = a.ID ,SubDescription=a.ListCode}).ToList();

                // Translation runs over the list that is already loaded, because LINQ to Entities
                // cannot turn an arbitrary method call such as GetString into SQL.
                foreach (Lookup iLookup in lookups)
                {
                    iLookup.Description = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, iLookup.Description, iLookup.Description);
                }
            }
            return lookups;
        }

        /// <summary>
        /// parentId chooses the set of task types. With -1, all types for the vertical are
        /// returned. With 1, only non-conformity types are returned. Any other value, for example
        /// 0, sets IsNonConformity to false, so only the other task types are returned.
        /// </summary>
        public List<Lookup> GetAllTaskType(long businessVerticalID, long parentId)
        {
            List<Lookup> lookups = new List<Lookup>();
            bool IsNonConformity = false;
            if (parentId == 1)//Non Conformity
            {
                IsNonConformity = true;
            }
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                var lookupQuery = objpidevEntities.PI_TaskType.Where(TT => TT.ID_BusinessVerticals == businessVerticalID);
                if (parentId != -1)
                {
                    lookupQuery = lookupQuery.Where(TT => TT.ID_BusinessVerticals == businessVerticalID && TT.IsNonConformity == IsNonConformity);
                }
                // Sorted by name. Type is "O" when IsNonConformity is false and "N" otherwise, so
                // callers can tell the two kinds apart when parentId is -1.
                lookups = lookupQuery.OrderBy(a => a.TaskType).Select(a => new Lookup { Description = a.TaskType, Value = a.ID, IsDefault = a.IsDefault, Type = a.IsNonConformity == false ? "O" : "N" }).ToList();
            }
            return lookups;
        }

        /// <summary>
        /// Only component types flagged active, sorted by description.
        /// </summary>
        public List<Lookup> GetActiveComponentType()
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_ComponentType.Select(CT => CT).Where(c => c.isActive == true).OrderBy(a => a.Description).Select(a => new Lookup { Description = a.Description, Value = a.ID }).ToList();
            }
            return lookups;

        }
        /// <summary>
        /// Unlike GetActiveComponentType, this includes inactive component types and applies no
        /// ordering.
        /// </summary>
        public List<Lookup> GetAllComponentTypes()
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_ComponentType.Select(CT => CT).Select(a => new Lookup { Description = a.Description, Value = a.ID }).ToList();
            }
            return lookups;
        }
        /// <summary>
        /// Returns attribute families marked IsDynamicUI for the client and vertical. ID is cast to
        /// long to fit Lookup.Value.
        /// </summary>
        public List<Lookup> GetAllDynamicAttributesFamilies(int clientId, int languageId, int verticalId, long ParentID)
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objCurrent = new pidevEntities())
            {
                lookups = objCurrent.ATTRIBUTESFAMILies.Where(AF => AF.IsDynamicUI == true && AF.ID_CLIENTBASIC == clientId && AF.ID_VERTICALS == verticalId).Select(a => new Lookup { Description = a.ATT_FAM_DESC_L, Value = (long)a.ID }).ToList();
            }
            return lookups;
        }

        /// <summary>
        /// Uses the same filter as GetGenericReports but returns full Lists rows, including
        /// StoredProcedure, the filter-group fields, DisplayScreen and IsFromToDateEnable.
        /// Descriptions are translated in the same way.
        /// </summary>
        public List<Lists> GetGenericReportList(int clientId, int languageId, int verticalId, long parentId)
        {
            List<Lists> lookups = new List<Lists>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_Lists.Where(DA => DA.ClientID_CH_tblClientBasic == clientId && DA.ID_Verticals == verticalId && DA.IsReport == true)
                    .Select(a => new Lists { ID = a.ID, ListCode = a.ListCode, StoredProcedure = a.StoredProcedure, ClientID_CH_tblClientBasic = a.ClientID_CH_tblClientBasic, IsReport = a.IsReport, Description = a.Description, ID_Verticals = a.ID_Verticals, InspectionFilterGroup = a.InspectionFilterGroup , ObjectFilterGroup = a.ObjectFilterGroup , LiftFilterGroup=a.LiftFilterGroup,DisplayScreen=a.DisplayScreen,InvoiceFilterGroup=a.InvoiceFilterGroup,IsFromToDateEnable=a.IsFromToDateEnable}).ToList();

                foreach (Lists iLookup in lookups)
                {
                    iLookup.Description = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, iLookup.Description, iLookup.Description);
                }
            }
            return lookups;
        }

        /// <summary>
        /// Object groups hold only a business vertical ID, so they are joined to BUSINESSVERTICALS
        /// to filter by client and vertical. Code goes into SubDescription.
        /// </summary>
        public List<Lookup> GetObjectGroupAttributes(int clientId, int verticalId, int userId)
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_ObjectsGroup.Join(objpidevEntities.BUSINESSVERTICALS, OG => OG.ID_BUSINESSVERTICALS, BV => BV.ID, (OG, BV) => new { OG = OG, BV = BV }).Where(OG => OG.BV.ID_CLIENTBASIC == clientId && OG.BV.ID_VERTICALS == verticalId).Select(OG => OG.OG).
                                         Select(a => new Lookup { Description = a.Description, Value = a.ID, SubDescription = a.Code }).ToList();

            }
            return lookups;
        }

        /// <summary>
        /// Returns only BPM task details that have a ParentID, which excludes any rows where
        /// ParentID is null.
        /// </summary>
        public List<Lookup> GetAllBPMTask()
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities objpidevEntities = new pidevEntities())
            {
                lookups = objpidevEntities.PI_BPMTaskDetails.Where(CT => CT.ParentID != null).Select(a => new Lookup { Description = a.Description, Value = a.ID }).ToList();
            }
            return lookups;
        }

    }
}
