/*
 * Groups four enums as nested types, so callers write PIComponents.TaskStatus and similar; every
 * member has an explicit value starting at 1.
 */
namespace LORLARIA.Entity.PIComponents
{
    public class PIComponents
    {
       public enum TaskStatus
        {
             /// <summary>
             /// Because values start at 1, default(TaskStatus) is 0 and names no member; an int 3
             /// casts to C.
             /// </summary>
             N = 1,
              I = 2,
              C = 3,
              R = 4,
              F = 5,
              D = 6,
              E = 7
        }
      
       public enum ComponentType
       {
           BO = 1,
           FO = 2,
           CP = 3
       }
       public enum DeviceType
       {
           BO = 1,
           IPAD = 2,
           AMOB = 3,
           WTAB = 4
       }
       public enum ScoreConfigurationType
       {
           ResponseDORBEBEXScore = 1,
           OverAllDORBEBEXScore = 2
       }
    }
}
