using System.Linq;
using System.Web;

namespace LORLARIA.Business.Log
{
    /// <summary>
    /// Error codes are negative, except NoError, so they cannot be mistaken for a record ID or
    /// count.
    /// </summary>
    class ErrorCode
    {
        public enum ErrorType
        {
            NoError = 0,
            MultipleAnswerNotAllowed = -1000,//Multiple answer not allowed for a single question
            Device_NotActive = -10000,//Device not Actived
            Device_ErrorInRegister = -10001,//Error occured while device register
            EmailTemplate_NotAvailable = -10002,//Email template not available
            Device_NotFound = -10003,//Device not found
            CheckList_WrongQuestionExecution = -10004, //wrong question sent from app in check list execution
            ExecutionNotDone = -10005, //Execution not yet done for this checklist
            DefaultTemplateMissing = -10006, // Default Report template is missing
            DefaultReportTypeIsMissing= -10007,// Default Report type is missing
            MandatoryQuestion_NotExecute = -10008, // MANDATORY QUESTION NOT EXECUTED
            Schedule_Already_Created = -10009,   // SCHEDULE ALREADY CREATED
            Schedule_Cancelled = -10010, // SCHEDULE CANCELLED
            DefaultQuestion_Answers = -10011, // SHOW ANSWERS FOR DEFAULT QUESTION
            NotificationTemplateMissing = -10012,
            ErrorInGenerating_Notification = -10013,
            ERROR_TERMINATE_INSPECTION = -10014,
            MandatoryObjectValidityDate = -10015,
            MissingReportFormatType = -10016, // Report format type is not configured
            UserMailNotExists = -10017,
            UserMailVerified = -10018,
            UserMailNotVerified = -10019,
            Generic = -10020, // Any other error
        }
    }
}
