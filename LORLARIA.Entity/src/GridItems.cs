/*
 * GridItems wraps a list of GridFields, each giving a description, a header, an ID and a key flag;
 * the list starts null.
 */
using System.Collections.Generic;


namespace LORLARIA.Entity
{
    public class GridItems
    {
        public List<GridFields> lstgrdfileds { get; set; }



    }

    public class GridFields
    {
        public string Description { get; set; }

        public string Header { get; set; }

        public long ID { get; set; }

        public bool key { get; set; }
    }



}
