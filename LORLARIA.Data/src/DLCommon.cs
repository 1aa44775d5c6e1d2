/*
 * Reads report and dashboard list definitions, contact and employee e-mail addresses, and list ids
 * for notifications from the pidevEntities database. Every method opens its own pidevEntities
 * context in a using block and disposes it before returning, so calls share no state and each
 * query must run inside that block. The two list readers build a filtered query step by step,
 * left-join the chart types, project into Lists objects and then translate each description for
 * the given client, vertical and language. The e-mail readers return either one address or a
 * comma-separated string of contact addresses.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Text; 
using LORLARIA.Entity; 
using PI.TranslationLayer;
using System.Data.SqlClient; 
using System.Data; 
using SD = System.Data;
namespace LORLARIA.Data
{
    /// <summary>
    /// Inherits the generic repository for PI_Lists and implements IDLCommon; the methods shown
    /// also query other tables, not only PI_Lists.
    /// </summary>
    public class DLCommon : Repository<PI_Lists>, IDLCommon
    {
        #region Methods

        #region List

        public List<LORLARIA.Entity.Lists> GetLists(int clientId,int languageId,int verticalId,int parentId)
        {
            List<LORLARIA.Entity.Lists> result;
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The query is only composed here; nothing runs against the database until ToList
                // below, which has to happen before the context is disposed.
                var lists = (from DA in dbContext.PI_Lists
                             where (DA.ClientID_CH_tblClientBasic == clientId && DA.ID_Verticals == verticalId && DA.IsReport==true)
                             orderby DA.SortOrder
                             select DA);
                // A parentId of 0 or below keeps every report list of the client and vertical; a
                // positive value keeps only its direct children, e.g. parentId 7 keeps only rows
                // whose ParentId_PI_Lists is 7.
                if(parentId>0)
                {
                    lists = (from DA in lists where(DA.ParentId_PI_Lists==parentId)
                             orderby DA.SortOrder
                             select DA);
                }                
                // Left join through into/DefaultIfEmpty: a list whose ID_PI_ChartType has no
                // matching PI_ChartType row is still returned, just without a chart type
                // description.
                result = (from a in lists
                          join CT in dbContext.PI_ChartType
                          on a.ID_PI_ChartType equals CT.ID into cs
                          from ChartType in cs.DefaultIfEmpty()
                          select new LORLARIA.Entity.Lists
                          {
                              ID = a.ID,
                              ListCode = a.ListCode,
                              StoredProcedure = a.StoredProcedure,
                              IsReport = a.IsReport,
                              Description = a.Description,
                              InspectionFilterGroup = a.InspectionFilterGroup,
                              ObjectFilterGroup = a.ObjectFilterGroup,
                              LiftFilterGroup = a.LiftFilterGroup,
                              DisplayScreen = a.DisplayScreen,
                              InvoiceFilterGroup = a.InvoiceFilterGroup,
                              IsFromToDateEnable = a.IsFromToDateEnable,
                              IsBarChart = a.IsBarChart,
                              IsChartEnable = a.IsChartEnable,
                              IsPieChart = a.IsPieChart,
                              IsDashboardReport = a.IsDashboardReport,
                              IsDashboardGroup = a.IsDashboardGroup,
                              ParentId_PI_Lists = a.ParentId_PI_Lists,
                              SortOrder = a.SortOrder,
                              ID_PI_ChartType = a.ID_PI_ChartType,
                              ChartHeight = a.ChartHeight,
                              ChartMaxHeight = a.ChartMaxHeight,
                              ChartMinHeight = a.ChartMinHeight,
                              ChartWidth = a.ChartWidth,
                              ChartMinWidth = a.ChartMinWidth,
                              ChartMaxWidth = a.ChartMaxWidth,
                              ChartCanvasHeight = a.ChartCanvasHeight,
                              ID_AttributesFamily = a.ID_AttributesFamily,
                              Xpos = a.Xpos,
                              Ypos = a.Ypos,
                              ChartType = ChartType.Description
                              , ProductId = a.productId
                              ,IsProductMandatory=a.IsProductMandatory
                              ,IsChecklistMandatory=a.IsChecklistMandatory
                              ,IsExportToPDF=a.IsExportToPDF
                              ,ReportFormatCode_ExportPDF=a.ReportFormatCode_ExportPDF
                          }).ToList();
                 // Runs on the materialized objects with one translation call per row; the stored
                 // description is passed as the last two arguments and replaced by whatever text
                 // comes back.
                 foreach(Lists l in result)
                 {
                     l.Description = PI.TranslationLayer.Translation.GetString(clientId, verticalId, languageId, l.Description, l.Description);
                 }

            }
            return result;
        }
        public List<LORLARIA.Entity.Lists> GetDashBoardGroupLists(int clientId, int languageId, int verticalId, int productId, int parentId)
        {
            List<LORLARIA.Entity.Lists> result;
            using (pidevEntities dbContext = new pidevEntities())
            {
                // First looks for dashboard groups owned by this client and vertical.
                var lists = (from DA in dbContext.PI_Lists  where (DA.ClientID_CH_tblClientBasic == clientId && DA.ID_Verticals == verticalId && DA.IsDashboardGroup == true) select DA);

                // Runs the query once just to test for rows; only when the client has no dashboard
                // groups at all does it switch to the shared rows whose client and vertical are
                // both null.
                if (lists.ToList().Count() == 0)
                {
                    lists = (from DA in dbContext.PI_Lists
                             where (DA.ClientID_CH_tblClientBasic == null && DA.ID_Verticals == null && DA.IsDashboardGroup == true)
                             select DA);
                }

                // The parent and product filters are applied after the fallback is chosen, so a
                // client with its own groups but none under parentId 5 gets an empty list rather
                // than the shared defaults.
                if (parentId > 0)
                {
                    lists = (from a in lists where (a.ParentId_PI_Lists == parentId) select a);
                }

                // A productId of 0 or below leaves the product unfiltered.
                if (productId > 0)
                {
                    lists = (from a in lists where (a.productId == productId) select a);
                }

                // Same projection as GetLists except that IsProductMandatory,
                // IsChecklistMandatory, IsExportToPDF and ReportFormatCode_ExportPDF are not
                // copied, so they keep their default values; the sort by SortOrder is part of the
                // query.
                result = (from a in lists
                          join CT in dbContext.PI_ChartType
                          on a.ID_PI_ChartType equals CT.ID into cs
                          from ChartType in cs.DefaultIfEmpty()
                          select new LORLARIA.Entity.Lists
                          {
                              ID = a.ID,
                              ListCode = a.ListCode,
                              StoredProcedure = a.StoredProcedure,
                              IsReport = a.IsReport,
                              Description = a.Description,
                              InspectionFilterGroup = a.InspectionFilterGroup,
                              ObjectFilterGroup = a.ObjectFilterGroup,
                              LiftFilterGroup = a.LiftFilterGroup,
                              DisplayScreen = a.DisplayScreen,
                              InvoiceFilterGroup = a.InvoiceFilterGroup,
                              IsFromToDateEnable = a.IsFromToDateEnable,
                              IsBarChart = a.IsBarChart,
                              IsChartEnable = a.IsChartEnable,
                              IsPieChart = a.IsPieChart,
                              IsDashboardReport = a.IsDashboardReport,
                              IsDashboardGroup = a.IsDashboardGroup,
                              ParentId_PI_Lists = a.ParentId_PI_Lists,
                              SortOrder = a.SortOrder,
                              ID_PI_ChartType = a.ID_PI_ChartType,
                              ChartHeight = a.ChartHeight,
                              ChartMaxHeight = a.ChartMaxHeight,
                              ChartMinHeight = a.ChartMinHeight,
                              ChartWidth = a.ChartWidth,
                              ChartMinWidth = a.ChartMinWidth,
                              ChartMaxWidth = a.ChartMaxWidth,
                              ChartCanvasHeight = a.ChartCanvasHeight,
                              ID_AttributesFamily = a.ID_AttributesFamily,
                              Xpos = a.Xpos,
                              Ypos = a.Ypos,
                              ChartType = ChartType.Description
                              ,ProductId = a.productId
                          }).OrderBy(a => a.SortOrder).ToList();

                foreach (Lists l in result)
                {
                    l.Description = PI.TranslationLayer.Translation.GetString(clientId, verticalId, languageId, l.Description, l.Description);
                }
            }
            return result;
        }


        /// <summary>
        /// The product of the schedule's checklist, with its object and inspector; null when no
        /// schedule has this id.
        /// </summary>
        public NotificationBasicDetails GetProductId(long ScheduleId)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Walks from the schedule through its project service to the master service type;
                // a null PIServiceTypeId or TechnicoId becomes 0.
                return dbContext.CH_tblAgendamentor.Where(a => a.AgendamentorId == ScheduleId).Select(a => new NotificationBasicDetails
                {
                    ProductID = a.CH_tblProjectServices.CH_tblMastserviceType.PIServiceTypeId ?? 0,
                    ObjectID = a.ProjectObjectId,
                    InspectorID = a.TechnicoId ?? 0
                }).FirstOrDefault();
            }
        }

        public string GetTOContactEmailId(long id)
        {
            using (pidevEntities dbContext = new pidevEntities())
            { 
                // Only contacts of the given parent with Type "E" and SendReportTo "TO" are taken;
                // their EMail values are joined with commas, e.g. two matches give "a,b", and no
                // match gives an empty string.
                List<string> emailids = dbContext.PI_Contacts.Where(CS => CS.ParentID == id && CS.Type == "E" && CS.SendReportTo == "TO").Select(CS => CS.EMail).ToList();
                return String.Join(",", emailids.ToArray());
            }
        }

        public string GetCCContactEmailId(long id)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Same as GetTOContactEmailId, but for contacts with SendReportTo "CC".
                List<string> emailids = dbContext.PI_Contacts.Where(CS => CS.ParentID == id && CS.Type == "E" && CS.SendReportTo == "CC").Select(CS => CS.EMail).ToList();
                return String.Join(",", emailids.ToArray());
            }
        }

        public string GetAssigendEmailId(long id,bool isStorecontacts)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                string email = "";         
                // The flag picks the source table: true looks up a PI_Contacts row by its ID,
                // false looks up an employee by EmployeeId; either way a missing row yields null,
                // not the empty string set above.
                if(isStorecontacts==true)
                {
                     email = dbContext.PI_Contacts.Where(CS => CS.ID == id).Select(CS => CS.EMail).FirstOrDefault();
                }
                else
                {
                    email = dbContext.CH_tblEmployeeBasics.Where(ES => ES.EmployeeId == id).Select(ES => ES.EmailId).FirstOrDefault();
                }               
                return email;
            }
        }

        public string GetInspectorEmailId(long id)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                 // Same lookup as the employee branch of GetAssigendEmailId; null when no employee
                 // has this id.
                 string email = dbContext.CH_tblEmployeeBasics.Where(ES => ES.EmployeeId == id).Select(ES => ES.EmailId).FirstOrDefault();
                return email;
            }
        }
        
        #endregion
        
        /// <summary>
        /// Method  to Get the parent id for Notification
        /// </summary>
        public long TogetParentId(int clientId,int verticalId,long id, string listCode)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                long parentid = 0;
                // An id of 0 matches on list code, client and vertical alone; any other id must
                // also equal the list's productId.
                if (id == 0)
                {
                    parentid = dbContext.PI_Lists.Where(a => a.ListCode == listCode && a.ClientID_CH_tblClientBasic == clientId && a.ID_Verticals == verticalId).Select(a => a.ID).FirstOrDefault();
                }
                else
                {
                    parentid = dbContext.PI_Lists.Where(a => a.productId == id && a.ClientID_CH_tblClientBasic == clientId && a.ID_Verticals == verticalId && a.ListCode == listCode).Select(a => a.ID).FirstOrDefault();
                }
                // Returns 0 when no list matches, because FirstOrDefault gives the default long.
                return parentid;
            }
        }

       
        #endregion

    }
}
