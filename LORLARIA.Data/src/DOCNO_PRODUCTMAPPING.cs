/*
 * Links a document-number setting (ID_DOCNOMANAGER) to one service type, with navigation
 * properties loading both rows.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DOCNO_PRODUCTMAPPING
    {
        public long ID { get; set; }
        public long ID_DOCNOMANAGER { get; set; }
        public int PISERVICETYPEID_PI_TBLMASTERSERVICETYPE { get; set; }
    
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual DocNoManager DocNoManager { get; set; }
    }
}
