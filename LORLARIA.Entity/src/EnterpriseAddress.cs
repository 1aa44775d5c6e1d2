/*
 * Holds one client address: a required main-address flag, address text, coordinates stored as
 * strings and locality fields. It also has a country ID and name, audit stamps, observations and a
 * nullable active flag.
 */
using System;

namespace LORLARIA.Entity
{
    public class EnterpriseAddress
    {
        public int ClientAddressId { get; set; }
        public Nullable<int> ClientId { get; set; }
        /// <summary>
        /// A plain bool defaulting to false, unlike the nullable IsMainAddress on OrgHierarchy.
        /// </summary>
        public bool IsMainAddress { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Latitude and longitude are strings, so any numeric use needs parsing first.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Location { get; set; }
        public string County { get; set; }
        public string District { get; set; }
        public string PostalCode { get; set; }
        public int CountryId { get; set; }
        public string Country { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Observations { get; set; }
        public Nullable<bool> Active { get; set; }
    }
}
