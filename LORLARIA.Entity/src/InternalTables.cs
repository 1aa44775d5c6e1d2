/*
 * Holds one internal table row: a code, a description and a CategoryID, plus ten generic string
 * columns.
 */
namespace LORLARIA.Entity
{
    public class InternalTables
    {
        public long ID { get; set;}

        public string Code { get; set;}

        public string Description { get; set;}

        public long CategoryID { get; set;}

        /// <summary>
        /// Column1 to Column10 are all strings, so numeric or date values have to be stored as text
        /// and parsed by whoever reads them.
        /// </summary>
        public string Column1 { get; set; }

        public string Column2 { get; set; }

        public string Column3 { get; set; }

        public string Column4 { get; set; }

        public string Column5 { get; set; }

        public string Column6 { get; set; }

        public string Column7 { get; set; }

        public string Column8 { get; set; }

        public string Column9 { get; set; }

        public string Column10 { get; set; }
    }
}
