namespace LORLARIA.Entity
{
    /// <summary>
    /// Provides the UI Type
    /// </summary>
    public enum UI_Type
    {
        /// <summary>
        /// Values start at 1, so the default value 0 is undefined.
        /// </summary>
        BOV2 = 1,
        BOV3 = 2,
        CLPO = 3,
        iPAD2 = 4,
        iPAD3 = 5,
        BMACC = 6,
        SPACC = 7,
        ANDRO = 8,
        Home = 9
    }
}
