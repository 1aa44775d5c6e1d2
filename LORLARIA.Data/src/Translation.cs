/*
 * Holds one translated text: a Key and its Value for a given vertical and language, with remarks,
 * audit stamps, an optional client id, nullable flags and a UI type string. The Language, Vertical
 * and CH_tblClientBasic references have the types named by those ids.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class Translation
    {
        public long ID { get; set; }
        public long ID_Verticals { get; set; }
        public long ID_Languages { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string Remarks { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        /// <summary>
        /// Unlike the vertical and language ids, this is nullable, so a translation row need not
        /// carry a client.
        /// </summary>
        public Nullable<int> ClientID { get; set; }
        public Nullable<bool> IsIPad { get; set; }
        public Nullable<bool> IsManualChange { get; set; }
        public string UI_Type { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual Language Language { get; set; }
        public virtual Vertical Vertical { get; set; }
    }
}
