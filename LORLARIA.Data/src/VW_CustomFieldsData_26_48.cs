/*
 * Holds two string custom-field values tied to one execution through ExecutionId.
 */
using System;

namespace LORLARIA.Data
{
    public class VW_CustomFieldsData_26_48
    {       
        public string C__StorageArea__ { get; set; }
        public string C__StorageType__ { get; set; }      
        public Int64 ExecutionId { get; set; }
    }
}
