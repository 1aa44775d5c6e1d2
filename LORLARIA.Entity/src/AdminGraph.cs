/*
 * Describes one chart as plain properties: names, a date range, WBSType and WBSObject strings,
 * size limits, canvas height and position. There is no logic.
 */
using System;

namespace LORLARIA.Entity
{
    public class AdminGraph
    {
        public string Name { get; set; }
        public string ChartType { get; set; }
        public string SpName { get; set; }
        public string TimePeriod { get; set; }
        /// <summary>
        /// FromDate and ToDate cannot be null, so an unset value reads as DateTime.MinValue.
        /// Nothing here checks that FromDate comes before ToDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string WBSType { get; set; }
        public string WBSObject { get; set; }
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public int MaxHeight { get; set; }
        public int MinHeight { get; set; }
        public int Height { get; set; }
        public int CanvasHeight { get; set; }
        public string ChartId { get; set; }
        public int Xpos { get; set; }
        public int Ypos { get; set; }
    }
}
