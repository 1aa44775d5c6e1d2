using LORLARIA.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// One row of the answer history of a checklist execution, as udp_GetExecutionDetailsLog
    /// returns it; filled by column name through DatatableToList.
    /// </summary>
    public class ExecutionDetailsLog : udp_GetExecutionDetailsLog_Result
    {
    }
}
