using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System;

namespace LORLARIA.Data
{
    /// <summary>
    /// Class having data layer methods of checklist execution details
    /// </summary>
    public class DLCheckListExecutionDetails : Repository<PI_ChecklistExecutionDetails>, IDLCheckListExecutionDetails
    {
        /// <summary>
        /// Method to get a single checklist execution detail
        /// </summary>
        /// <param name="ExecutionID">Checklist execution ID</param>
        /// <param name="ConfigurationID">Configuration ID (due to configuration option type multiple)</param>
        /// <returns>Checklist execution details</returns>
        public PI_ChecklistExecutionDetails GetExecutionDetailsbyQuestionID(long ExecutionID, long ConfigurationID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // The configuration ID separates the answers of a multiple-option question, so one
                // row per execution and configuration is expected. Returns null when none exists.
                return context.PI_ChecklistExecutionDetails.Where(CED => CED.ID_PI_ChecklistExecution == ExecutionID && CED.ID_PI_ChecklistConfiguration == ConfigurationID)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Method to get a list of checklist execution details
        /// </summary>
        /// <param name="ChecklistExecutionID">Checklist execution ID</param>
        /// <returns>A list of Checklist execution details</returns>
        public List<PI_ChecklistExecutionDetails> GetExecutionDetailsbyChecklistExecutionID(long ChecklistExecutionID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ChecklistExecutionDetails.Where(CED => CED.ID_PI_ChecklistExecution == ChecklistExecutionID).ToList();
            }
        }

        /// <summary>
        /// Method to insert checklist execution detail
        /// </summary>
        /// <param name="objData">Checklist execution detail object</param>
        /// <returns>Checklist execution detail ID</returns>
        public long InsertData(PI_ChecklistExecutionDetails objData)
        {
            Add(objData);
            return objData.ID;
        }
        
        /// <summary>
        /// Method to delete checklist execution detail that is used to prepare checklist text
        /// </summary>
        /// <param name="ChecklistExecutionID">Checklist execution ID</param>
        /// <returns>True / False</returns>
        public bool DeleteCheckListExecutionDetails(long ChecklistExecutionID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Matching rows are loaded, then removed together in one SaveChanges. True is
                // returned even when nothing was deleted.
                List<PI_ChecklistExecutionDetails> checklistExecList = context.PI_ChecklistExecutionDetails.Where(a => a.ID_PI_ChecklistExecution == ChecklistExecutionID)
                                                                                                    .Select(a => a).ToList();
                if (checklistExecList.Count > 0)
                {
                    context.PI_ChecklistExecutionDetails.RemoveRange(checklistExecList);
                    context.SaveChanges();
                }
            }
            return true;
        }

        /// <summary>
        /// Method to delete checklist attributes from execution details based on its unselection in checklist
        /// </summary>
        /// <param name="AnswerIDs">Answer ID</param>
        /// <param name="ExecutionID">Execution ID</param>
        public void DeleteSingleResponseDetails(List<long> AnswerIDs, long ExecutionID)
        {
            try
            {
                using (pidevEntities PICheckList = new pidevEntities())
                {
                    // The nullable configuration ID is cast to long for the Contains translation.
                    // An empty AnswerIDs list matches no rows, so nothing is deleted.
                    List<PI_ChecklistExecutionDetails> checklistExecList = PICheckList.PI_ChecklistExecutionDetails.Where(a => AnswerIDs.Contains((long)a.ID_PI_ChecklistConfiguration) && a.ID_PI_ChecklistExecution == ExecutionID)
                                                                                                        .Select(a => a).ToList();
                    if (checklistExecList.Count > 0)
                    {
                        PICheckList.PI_ChecklistExecutionDetails.RemoveRange(checklistExecList);
                        PICheckList.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to get a list of checklist execution details based on inspection asset id
        /// </summary>
        /// <param name="inspectionAssetId">Inspection Asset ID</param>
        /// <returns>A list of Checklist execution details</returns>
        public List<PI_ChecklistExecutionDetails> GetExecutionDetailsbyInspectionAssetID(long inspectionAssetId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Returns an empty list when the asset has no details.
                return context.PI_ChecklistExecutionDetails.Where(CED => CED.ID_PI_InspectionAssets == inspectionAssetId).ToList();
            }
        }

        /// <summary>
        /// Method to delete checklist attributes from execution details based on inspection asset selection 
        /// </summary>
        /// <param name="inspectionAssetId">Inspection Asset Id</param>
        /// <returns>True / False</returns>
        public bool DeleteCheckListExecutionDetailsbyInspectionAssetID(long inspectionAssetId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // All details of the asset are removed in one SaveChanges. True is returned
                // whether or not any rows existed.
                List<PI_ChecklistExecutionDetails> checklistExecList = context.PI_ChecklistExecutionDetails.Where(a => a.ID_PI_InspectionAssets == inspectionAssetId)
                                                                                                    .Select(a => a).ToList();
                if (checklistExecList.Count > 0)
                {
                    context.PI_ChecklistExecutionDetails.RemoveRange(checklistExecList);
                    context.SaveChanges();
                }
            }
            return true;
        }

        /// <summary>
        /// Method to get the execution details of the schedule's inspection assets whose asset
        /// master belongs to the brand
        /// </summary>
        public List<PI_ChecklistExecutionDetails> GetCheckListExecutionDetailsbyScheduleBrand(long scheduleId, long brandId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return (from CED in context.PI_ChecklistExecutionDetails
                        from IA in context.PI_InspectionAssets
                        join AM in context.PI_AssetMaster on IA.ID_PI_AssetMaster equals AM.ID
                        where CED.ID_PI_InspectionAssets == IA.ID && IA.AgendamentorId_CH_tblAgendamentor == scheduleId && AM.ID_PI_Brand == brandId
                        select CED).ToList();
            }
        }

        /// <summary>
        /// Method to delete the execution details of the schedule's inspection assets whose asset
        /// master belongs to the brand
        /// </summary>
        public bool DeleteCheckListExecutionDetailsbyBrandID(long scheduleId, long brandId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                List<PI_ChecklistExecutionDetails> checklistExecList = (from CED in context.PI_ChecklistExecutionDetails
                                                                         from IA in context.PI_InspectionAssets
                                                                         join AM in context.PI_AssetMaster on IA.ID_PI_AssetMaster equals AM.ID
                                                                         where CED.ID_PI_InspectionAssets == IA.ID && IA.AgendamentorId_CH_tblAgendamentor == scheduleId && AM.ID_PI_Brand == brandId
                                                                         select CED).ToList();
                if (checklistExecList.Count > 0)
                {
                    context.PI_ChecklistExecutionDetails.RemoveRange(checklistExecList);
                    context.SaveChanges();
                }
            }
            return true;
        }
    }
}
