namespace LORLARIA.Business
{
    /// <summary>
    /// The quick process of a sub-schedule creation (BLBPMDefinition.SubAgendamentorCreation);
    /// the creation reads no member of it.
    /// </summary>
    public class QuickProcess
    {
    }
}
