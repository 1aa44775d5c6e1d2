/*
 * Holds one subject as an int ID and description text.
 */
namespace LORLARIA.Entity
{
    public class PI_Subjects
    {
        public int ID { get; set; }
        public string Description { get; set; }
    }
}
