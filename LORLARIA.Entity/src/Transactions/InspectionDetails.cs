/*
 * Collects the fields describing one inspection: establishment, checklist, schedule, people and
 * project keys. ScheduleDate, StartTime and EndTime are strings rather than the DateTime? values
 * on Schedule, so moving data between the two needs parsing or formatting in a shared format.
 */
using System;

namespace LORLARIA.Entity.Transactions
{
    public class InspectionDetails
    {
       public Nullable<long> EstablishmentID { get; set; }
       public int checklistId { get; set; }
       public String ObjectName { get; set; }
       public String ScheduleDate { get; set; }
       public String StartTime { get; set; }
       public String EndTime { get; set; }
       public Nullable<int> TechnicoId { get; set; }
       public Nullable<int> NaturezaId { get; set; }
       public Nullable<long> ID_PI_RequestType { get; set; }

       public long ProjectId { get; set; }

       public String ProjectShortName { get; set; }

       public Nullable<long> EntityId_PI_Entity { get; set; }
       public Nullable<int> PIServiceTypeID { get; set; }
       public Nullable<long> ID_PI_GasType { get; set; }

       public Nullable<int> GestorCommercialId { get; set; }
    }
}
