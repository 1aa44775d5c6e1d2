/*
 * Default values for a project. Each is a nullable key into a master table: client, gas type,
 * request type, nature, and two separate service type tables. Audit stamps go with them. A
 * column's suffix names the table it points into, and the navigation property named after that
 * table holds the row it refers to.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ProjectDefaultValues
    {
        public long ID { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<long> ID_PI_GasType { get; set; }
        public Nullable<long> ID_PI_RequestType { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<int> NaturezaId_CH_tblMastNatureza { get; set; }
        /// <summary>
        /// Keys into PI_TblMasterServiceType, whose row is the PI_TblMasterServiceType property.
        /// ServiceTypeId_CH_tblMastServiceType below keys the separate CH_tblMastserviceType table.
        /// </summary>
        public Nullable<int> PIServiceTypeId_PI_tblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblMastNatureza CH_tblMastNatureza { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual PI_RequestType PI_RequestType { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
