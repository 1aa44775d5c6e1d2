/*
 * Holds one saved list filter row with two optional keys, an optional numeric condition code, and
 * FilterValue and FilterValueTo kept as text that callers must parse.
 */
namespace LORLARIA.Entity.DashBoard
{
  public class ListsFilterDetails
    {
       public long ID { get; set; }
       public long? ID_PI_ListsFilter { get; set; }
       public long? ID_PI_ListsFilterColumns { get; set; }
       public int? FilterCondition { get; set; }
       public string FilterValue { get; set; }
       public string FilterValueTo { get; set; }

       
    }
}
