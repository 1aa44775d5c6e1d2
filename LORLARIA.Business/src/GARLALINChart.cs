using System;

namespace LORLARIA.Business
{
    /// <summary>
    /// One labelled count of the commercial chart exported to Excel.
    /// </summary>
    public class GARLALINChart
    {
        public string Field { get; set; }
        public Nullable<int> value { get; set; }
    }
}
