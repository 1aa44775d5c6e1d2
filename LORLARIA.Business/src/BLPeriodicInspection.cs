/*
 * Saves the periodic inspection settings of an establishment by copying the incoming values onto a
 * data entity and passing it to the data layer's Add.
 */
using LORLARIA.Data;
using LORLARIA.Entity;


namespace LORLARIA.Business
{
    public class BLPeriodicInspection
    {
        private readonly IDLPeriodicInspection _dlPeriodicInspection;
       public BLPeriodicInspection()
        {
            _dlPeriodicInspection = new DLPeriodicInspection();
        }
       /// <summary>
       /// Maps ID_EstablishmentId to ID_PI_Establishment and returns the entity's ID as read after
       /// Add, so any value Add assigns there is what the caller receives.
       /// </summary>
       public long SavePeriodicInspections(PeriodicInspection objData)
        {
            PI_PeriodicInspection piPeriodicInspection = new PI_PeriodicInspection();
            piPeriodicInspection.ID = objData.ID;
            piPeriodicInspection.ID_PI_Establishment = objData.ID_EstablishmentId;
            piPeriodicInspection.StartDate = objData.StartDate;
            piPeriodicInspection.PeriodType = objData.PeriodType;
            piPeriodicInspection.Quantity = objData.Quantity;
            _dlPeriodicInspection.Add(piPeriodicInspection);

            return piPeriodicInspection.ID;


        }


    }
}
