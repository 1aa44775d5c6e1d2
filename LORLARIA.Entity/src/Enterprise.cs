/*
 * Holds one client record: code, name, NIF and contact fields, type and profile links, and audit
 * stamps. It also carries display settings such as culture, time zone, default list view, layout
 * and logo, plus nullable feature flags.
 */
using System;

namespace LORLARIA.Entity
{
    public class Enterprise
    {
        /// <summary>
        /// ClientID is an int, unlike the long ID of records such as Contracts.
        /// </summary>
        public int ClientID { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public Nullable<int> GestorCommercialId { get; set; }
        public string NIF { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string EmailId { get; set; }
        public Nullable<int> ClientTypeId { get; set; }
        public Nullable<int> ClientProfileId { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Observations { get; set; }
        public string URL { get; set; }
        public string Culture { get; set; }
        public string DefaultListView { get; set; }
        public Nullable<bool> EnableBackToList { get; set; }
        public Nullable<bool> EnableOBJLVLChecklist { get; set; }
        /// <summary>
        /// ClientLogo is text while ClientLogoExists is a plain bool defaulting to false, and
        /// nothing here derives the flag from the string.
        /// </summary>
        public string ClientLogo { get; set; }
        public bool ClientLogoExists { get; set; }
        public string TimeZone { get; set; }
        public Nullable<long> ID_Welmeria_UI { get; set; }
        public Nullable<bool> EnableObjectGroup { get; set; }
        public Nullable<bool> EnableNestedObject { get; set; }
        public Nullable<bool> EnableActivityDateUpdation { get; set; }
        public string DefaultLayout { get; set; }
    }
}
