/*
 * Groups arrays of user IDs, email IDs and user names into one object that has no logic.
 */
namespace LORLARIA.Business
{
    public class UserItemDetails
    {
        public int[] UserIds
        {
            get;
            set;
        }
        public string[] emailIDs
        {
            get;
            set;
        }

        public string[] userNames
        {
            get;
            set;
        }
    }
}
