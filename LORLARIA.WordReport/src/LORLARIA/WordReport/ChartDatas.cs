/*
 * Plain data holders for chart rows: a flat record linking an answer to a level and scale values,
 * an answer with per-level counts, and answer counts for pie slices.
 */
namespace LORLARIA.WordReport
{
    using System;
    using System.Collections.Generic;

    public class ChartDatas
    {
        public string AnswerName { get; set; }

        public string LevelName { get; set; }

        public int dbScaleValue { get; set; }

        public Int64 LevelID { get; set; }

        public int dbScaleID { get; set; }
    }

    public class ElevatorChartResult 
    {
        public string AnswerName { get; set; }

        /// <summary>
        /// A public field rather than a property, so it stays null until a caller assigns a list.
        /// </summary>
        public List<ResultData> datas;
    }

    public class ResultData 
    {
        public string LevelName { get; set; }

        public int AnswerCount { get; set; }
    }

    public class PieChartData
    {
        public string AnswerName { get; set; }

        public int AnswerCount { get; set; }
    }
}
