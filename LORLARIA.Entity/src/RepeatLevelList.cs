/*
 * Pairs a RepeatLevelId string with a non-nullable RepeatLevelOrder, which reads 0 when unset.
 */
namespace LORLARIA.Entity
{
    public class RepeatLevelList
    {
        public string RepeatLevelId { get; set; }


        public int RepeatLevelOrder { get; set; }
    }
}
