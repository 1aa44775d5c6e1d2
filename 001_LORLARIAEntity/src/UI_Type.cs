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
        // The interface names the menu code uses for the codes above.
        Web = BOV3,
        Mobile = iPAD3,
        ClientPortal = CLPO,
        BOVClientPortal = BMACC,
        SPClientPortal = SPACC,
        AndroidMobile = ANDRO,
        Home = 9
    }
}
