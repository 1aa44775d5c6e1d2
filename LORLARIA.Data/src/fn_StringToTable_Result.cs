/*
 * Holds one ID value, as a string, in a result row.
 */
namespace LORLARIA.Data
{
    public class fn_StringToTable_Result
    {
        public string ID { get; set; }
    }
}
