namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer of the inspection communications (PI_InspectionCommunication); the schedule
    /// notifications create it and call none of its members yet.
    /// </summary>
    public class BLInspectionCommunication
    {
    }
}
