/*
 * Links one ID_PI_Entity to one ClientID_CH_tblClientBasic under its own ID.
 */
namespace LORLARIA.Entity
{
    public class EnterpriseEntity
    {
        public long ID { get; set; }

        //Parent ID
        public long ID_PI_Entity { get; set; }

        //Child ID
        public int ClientID_CH_tblClientBasic { get; set; }
    }
}
