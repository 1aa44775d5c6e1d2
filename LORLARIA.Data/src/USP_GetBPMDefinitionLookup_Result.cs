/*
 * One result row of the BPM definition lookup: id, name and description.
 */
namespace LORLARIA.Data
{
    public partial class USP_GetBPMDefinitionLookup_Result
    {
        public long ID { get; set; }
        public string BPMName { get; set; }
        public string BPMDescription { get; set; }
    }
}
