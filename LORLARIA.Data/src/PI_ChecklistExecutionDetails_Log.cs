/*
 * Records one flat log entry for a change to an execution answer line. It holds establishment,
 * execution, line, question and answer IDs, the observation, an optional image ID and name, an
 * action type, disagreement data and audit stamps. It has no reference properties, so an entry
 * keeps only plain values and IDs, and nothing in the class loads or checks the rows they name.
 */
namespace LORLARIA.Data
{
    using System;
    
    public class PI_ChecklistExecutionDetails_Log
    {
        public long ID { get; set; }
        public int ProjectID_CH_tblProjectBasics { get; set; }
        public long ID_PI_Establishment { get; set; }
        public long ID_PI_ChecklistExecution { get; set; }
        public long ID_PI_ChecklistExecutionDetails { get; set; }
        public long ID_PI_ChecklistConfiguration_Question { get; set; }
        public long ID_PI_ChecklistConfiguration_Answer { get; set; }
        public string Observations { get; set; }
        public Nullable<long> ID_PI_ChecklistExecutionImages { get; set; }
        public string ActionType { get; set; }
        public Nullable<bool> Disagree { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ChecklistExecutionImageName { get; set; }
        public Nullable<int> DisagreedBy { get; set; }
    }
}
