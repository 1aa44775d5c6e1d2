/*
 * Records which report templates apply to one checklist execution. SaveReportExecutionDetials
 * first loads the templates configured for a checklist configuration through
 * BLChecklistConfigReportTemplate. It then passes that list, with the execution id and user, to
 * the data layer and returns the long the data layer gives back. DeleteReportAndDocumentDetails
 * passes an execution id straight through.
 */
using LORLARIA.Data;
using System.Collections.Generic;

namespace LORLARIA.Business
{
    public class BLExecReportTemplate
    {
        readonly IDLDLExecReportTemplate _IDLDLExecReportTemplate = null;
        public BLExecReportTemplate()
        {
            _IDLDLExecReportTemplate = new DLExecReportTemplate();
        }
        public long SaveReportExecutionDetials(long ID_PI_ChecklistConfiguration, long ID_PI_CHECKLISTEXECUTIONDETAILS, int userID)
        {
            BLChecklistConfigReportTemplate bLChecklistConfigReportTemplate = new BLChecklistConfigReportTemplate();
            // The empty list is replaced by the lookup result on the next line.
            List<LORLARIA.Entity.ChecklistConfigReportTemplate> reportTemplateList = new List<LORLARIA.Entity.ChecklistConfigReportTemplate>();
            reportTemplateList = bLChecklistConfigReportTemplate.GetReportsDetailsByID(ID_PI_ChecklistConfiguration);
            return _IDLDLExecReportTemplate.SaveChecklistReportExecutionDetials(reportTemplateList, ID_PI_CHECKLISTEXECUTIONDETAILS,userID);
        }
        public bool DeleteReportAndDocumentDetails(long pExecutionDetailsId)
        {
            return _IDLDLExecReportTemplate.DeleteReportAndDocumentDetails(pExecutionDetailsId);
        }
    }
}
