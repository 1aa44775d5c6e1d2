/*
 * Joins a PI_Entity record to a CH_tblClientBasic client by their keys, with navigation properties
 * to both.
 */
namespace LORLARIA.Data
{
    public class EnterpriseEntity
    {
        public long ID { get; set; }
        public long ID_PI_Entity { get; set; }
        public int ClientID_CH_tblClientBasic { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
    }
}
