/*
 * Holds one result row pairing an org hierarchy ID with an accessible one and a client ID, all
 * nullable.
 */
using System;

namespace LORLARIA.Data
{
    public class GetAllChildOfParent_Result
    {
        public Nullable<long> ID_PI_OrgHierarchy { get; set; }
        public Nullable<long> ID_PI_OrgHierarchy_Accessible { get; set; }
        public Nullable<int> ClientID_CH_tblclientBasic { get; set; }
    }
}
