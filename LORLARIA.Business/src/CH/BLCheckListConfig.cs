using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.Data.Internal_Tables;

namespace CH.Business
{
    /// <summary>
    /// One row of an imported checklist sheet (a Level, Question or Answer, dbType "L", "Q" or "A")
    /// and the checklist configuration calls the import and the reports make.
    /// </summary>
    public class BLCheckListConfig
    {
        public string dbDescription { get; set; }
        public string dbType { get; set; }
        /// <summary>
        /// Null for the first row of the sheet; the importer sets a non-null marker on later rows.
        /// The real parent is resolved on import: an Answer goes under the latest Question; a Level
        /// or Question under the level ParentLevel names (the sheet's "next level" column), else a
        /// Question under the latest Level and a Level at the root.
        /// </summary>
        public long? dbParentId { get; set; }
        public string ParentLevel { get; set; }
        public int dbServiceTypeID_CH_tblMastServiceType { get; set; }
        public int? dbTypeID_PI_TblMastTypes { get; set; }
        public int? dbScaleID_PI_tblMastScale { get; set; }
        public long? dbID_PI_ChecklistKPI { get; set; }
        public long? dbID_PI_PassCutoffConfiguration { get; set; }
        public int dbCreatorUserId { get; set; }
        public string dbAlert { get; set; }
        public string dbDefaultDesc { get; set; }
        public string dbCorrectiveActions { get; set; }
        public string dbBookMarkname { get; set; }
        public string dbTaskType { get; set; }
        public string dbClause { get; set; }
        public string dbFreeTextType { get; set; }
        public bool dbIsForceTask { get; set; }
        public bool dbTerminate { get; set; }
        public bool dbIsFreeText { get; set; }
        public bool dbIsMandatory { get; set; }
        public bool dbIs_Critical { get; set; }
        public bool dbMultipleAnswers { get; set; }
        public bool dbIsUndeletable { get; set; }
        public bool dbRiskFactorRequired { get; set; }

        /// <summary>
        /// The root items (no parent) of the checklist that the execution ran, in sort order.
        /// </summary>
        public List<PI_ChecklistConfiguration> GetChecklistConfigurationListbyExecutionID(long executionId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                int checklistId = db.PI_ChecklistExecution.Where(a => a.ID == executionId).Select(a => a.ServiceTypeID_CH_tblMastServiceType).FirstOrDefault();
                return db.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistId && a.ParentId == null)
                    .OrderBy(a => a.SortOrder).ToList();
            }
        }

        /// <summary>
        /// Stores the imported rows, in sheet order, as the configuration of their checklist and
        /// links each to its parent. columnCount is the column count of the sheet read (the
        /// template columns, any extra ones and the two status columns).
        /// </summary>
        public void ImportChecklistConfiguration(int columnCount, List<BLCheckListConfig> importList)
        {
            DLChecklistConfiguration dlConfig = new DLChecklistConfiguration();
            List<long> storedIds = new List<long>();
            List<long> rootIds = new List<long>();
            using (pidevEntities db = new pidevEntities())
            {
                Dictionary<string, PI_ChecklistConfiguration> levelsByName = new Dictionary<string, PI_ChecklistConfiguration>();
                PI_ChecklistConfiguration lastLevel = null;
                PI_ChecklistConfiguration lastQuestion = null;
                foreach (BLCheckListConfig row in importList.Where(a => !string.IsNullOrEmpty(a.dbType)))
                {
                    PI_ChecklistConfiguration parent = null;
                    if (row.dbType == "A")
                    {
                        parent = lastQuestion;
                    }
                    else if (!string.IsNullOrEmpty(row.ParentLevel) && levelsByName.ContainsKey(row.ParentLevel))
                    {
                        parent = levelsByName[row.ParentLevel];
                    }
                    else if (row.dbType == "Q")
                    {
                        parent = lastLevel;
                    }

                    PI_ChecklistConfiguration item = new PI_ChecklistConfiguration()
                    {
                        ServiceTypeID_CH_tblMastServiceType = row.dbServiceTypeID_CH_tblMastServiceType,
                        TypeID_PI_TblMastTypes = row.dbTypeID_PI_TblMastTypes,
                        ScaleID_PI_tblMastScale = row.dbScaleID_PI_tblMastScale,
                        Description = row.dbDescription,
                        Type = row.dbType,
                        Alert = row.dbAlert,
                        DefaultDesc = row.dbDefaultDesc,
                        CorrectiveActions = row.dbCorrectiveActions,
                        BookMarkName = row.dbBookMarkname,
                        TaskType = row.dbTaskType,
                        Clause = row.dbClause,
                        FreeTextType = row.dbFreeTextType,
                        IsFreeText = row.dbIsFreeText,
                        IsForceTask = row.dbIsForceTask,
                        Terminate = row.dbTerminate,
                        IsMandatory = row.dbIsMandatory,
                        Is_Critical = row.dbIs_Critical,
                        MultipleAnswers = row.dbMultipleAnswers,
                        IsUndeletable = row.dbIsUndeletable,
                        RiskFactorRequired = row.dbRiskFactorRequired,
                        ID_PI_ChecklistKPI = row.dbID_PI_ChecklistKPI,
                        ID_PI_PassCutoffConfiguration = row.dbID_PI_PassCutoffConfiguration,
                        IsActive = true,
                        IsMultiLineObservation = false,
                        HideInReportGen = false,
                        CreatorUserId = row.dbCreatorUserId,
                        CreationDate = DateTime.Now,
                        UniqueCode = dlConfig.GetCheckListMaxUniqueCode(row.dbServiceTypeID_CH_tblMastServiceType),
                        TemplateUniqueCode = dlConfig.GetCheckListMaxTemplateUniqueCode(row.dbServiceTypeID_CH_tblMastServiceType)
                    };
                    if (parent != null)
                    {
                        item.ParentId = parent.ID;
                    }
                    db.PI_ChecklistConfiguration.Add(item);
                    db.SaveChanges();
                    // As when a level or question is added by hand, the new id is its sort order.
                    item.SortOrder = item.ID;
                    db.SaveChanges();
                    storedIds.Add(item.ID);
                    if (parent == null)
                    {
                        rootIds.Add(item.ID);
                    }

                    if (row.dbType == "L")
                    {
                        lastLevel = item;
                        lastQuestion = null;
                        if (!string.IsNullOrEmpty(row.dbDescription))
                        {
                            levelsByName[row.dbDescription] = item;
                        }
                    }
                    else if (row.dbType == "Q")
                    {
                        lastQuestion = item;
                    }
                }
            }
            // Rebuilding from each new root also rebuilds everything imported beneath it.
            foreach (long id in rootIds)
            {
                CH.Data.DLCheckListConfig.RegenerateParentIDs(id);
            }
            using (pidevEntities db = new pidevEntities())
            {
                foreach (var item in db.PI_ChecklistConfiguration.Where(a => storedIds.Contains(a.ID)).ToList())
                {
                    long itemId = item.ID;
                    item.HasChild = db.PI_ChecklistConfiguration.Any(a => a.ParentId == itemId);
                }
                db.SaveChanges();
            }
        }
    }
}
