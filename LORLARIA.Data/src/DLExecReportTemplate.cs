/*
 * Keeps the report templates recorded for one checklist execution-details id. The save method
 * replaces the stored set with a new one through the inherited repository Remove and Add. The
 * delete method clears both document and report-template rows for an id through its own context.
 * Reads use a separate short-lived pidevEntities context.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace LORLARIA.Data
{
    public class DLExecReportTemplate : Repository<EXECREPORTTEMPLATE>, IDLDLExecReportTemplate
    {
        public long SaveChecklistReportExecutionDetials(List<ChecklistConfigReportTemplate> lstDoc, long ID_PI_CHECKLISTEXECUTIONDETAILS,int userID)
        {
            List<EXECREPORTTEMPLATE> oldListOfDocument = new List<EXECREPORTTEMPLATE>();
            oldListOfDocument = GetConfigReportExecutionDetails(ID_PI_CHECKLISTEXECUTIONDETAILS);

            EXECREPORTTEMPLATE rep =null;
            // Old rows are removed only when a non-empty list is supplied; an empty lstDoc leaves
            // the existing templates untouched and adds nothing.
            if(lstDoc.Count>0)
            {
                foreach(EXECREPORTTEMPLATE doc in oldListOfDocument)
                {
                    Remove(doc);
                }
            }
           
            
           
            // One row per supplied template, stamped with the local current time and the given
            // user.
            foreach(var doc in lstDoc)
            {
                rep = new EXECREPORTTEMPLATE();
                rep.RELATORIOTEMPLATEID_CH_TBLRELATORIOTEMPLATE = doc.RelatorioTemplateId_CH_tblRelatorioTemplate;
                rep.ID_PI_CHECKLISTEXECUTIONDETAILS = ID_PI_CHECKLISTEXECUTIONDETAILS;
                rep.CREATIONDATE = System.DateTime.Now;
                rep.CREATORUSERID = userID;

                Add(rep);
            }

            // The return value is the same id that was passed in, not an id of a new row.
            return ID_PI_CHECKLISTEXECUTIONDETAILS;
        }

        public List<EXECREPORTTEMPLATE> GetConfigReportExecutionDetails(long ID_PI_CHECKLISTEXECUTIONDETAILS)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                List<EXECREPORTTEMPLATE> ListOfExecLogos = (from a in dc.EXECREPORTTEMPLATEs where a.ID_PI_CHECKLISTEXECUTIONDETAILS == ID_PI_CHECKLISTEXECUTIONDETAILS select a).ToList();
                    return ListOfExecLogos;
                
            }
        }

        public bool DeleteReportAndDocumentDetails(long configID)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                List<EXECDOCUMENTPRESENT> execDoc = (from a in dc.EXECDOCUMENTPRESENTs where a.ID_PI_CHECKLISTEXECUTIONDETAILS == configID select a).ToList();

                // Each SaveChanges runs only when rows were found. The two deletes are saved
                // separately, so the document rows are committed before the report rows are
                // queried.
                if(execDoc.Count > 0)
                {
                    dc.EXECDOCUMENTPRESENTs.RemoveRange(execDoc);
                    dc.SaveChanges();
                }


                List<EXECREPORTTEMPLATE> execReport = (from a in dc.EXECREPORTTEMPLATEs where a.ID_PI_CHECKLISTEXECUTIONDETAILS == configID select a).ToList();
                if (execReport.Count > 0)
                {
                    dc.EXECREPORTTEMPLATEs.RemoveRange(execReport);
                    dc.SaveChanges();
                }
            }
            // Returns true whenever no exception occurs, including when no rows matched.
            return true;
        }
    }
}
