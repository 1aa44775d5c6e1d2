/*
 * Declares an empty Common class with an empty constructor, and a holder for product, object and
 * inspector IDs.
 */
namespace LORLARIA.Entity
{
    public class Common
    {
        public Common()
        {

        }
    }

    public class NotificationBasicDetails
    {
        public int ProductID { get; set; }
        public long ObjectID { get; set; }
        public int InspectorID { get; set; }
    }
}
