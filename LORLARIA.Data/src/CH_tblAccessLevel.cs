/*
 * Represents one access level: a named set of nullable permission flags, mostly grouped as New,
 * Maintain and View triples for each screen area, plus optional links to a client and a business
 * vertical. The constructor seeds the four child collections with empty HashSets, so related rows
 * can be added to a new level without a null check. Virtual navigation properties let Entity
 * Framework substitute proxies that load related rows when they are read. Each flag is a bool?, so
 * null, false and true are three distinct states that callers must resolve.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    public partial class CH_tblAccessLevel
    {
        /// <summary>
        /// Starts each collection empty. The single-valued links CH_tblClientBasic and
        /// BUSINESSVERTICAL stay null until they are set or loaded.
        /// </summary>
        public CH_tblAccessLevel()
        {
            // HashSet ignores a second add of an equal item; unless Equals is overridden that
            // means the same object reference, so adding one employee twice leaves a single entry.
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
            this.PI_ExternalUsers = new HashSet<PI_ExternalUsers>();
            this.WELMERIA_UI_AccessLevels = new HashSet<WELMERIA_UI_AccessLevels>();
            this.PI_EmployeeAccessLevels = new HashSet<PI_EmployeeAccessLevels>();
        }
    
        /// <summary>
        /// Key of the level. As a plain int it is zero on a new instance until it is assigned or
        /// stored.
        /// </summary>
        public int AccessLevelId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each permission flag below is nullable. A check like flag == true treats null as denied,
        /// while flag != false treats it as granted, so one rule must be used consistently
        /// everywhere.
        /// </summary>
        public Nullable<bool> NewEmpBasicDetails { get; set; }
        public Nullable<bool> MaintainEmpBasicDetails { get; set; }
        public Nullable<bool> ViewEmpBasicDetails { get; set; }
        public Nullable<bool> NewEmpOtherDetails { get; set; }
        public Nullable<bool> MaintainEmpOtherDetails { get; set; }
        public Nullable<bool> ViewEmpOtherDetails { get; set; }
        /// <summary>
        /// The two password flags have only a Maintain form, with no New or View partner.
        /// </summary>
        public Nullable<bool> MaintainGeneratPwd { get; set; }
        public Nullable<bool> MaintainChangePwd { get; set; }
        public Nullable<bool> NewAccessLevel { get; set; }
        public Nullable<bool> MaintainAccessLevel { get; set; }
        public Nullable<bool> ViewAccessLevel { get; set; }
        public Nullable<bool> NewInternalTables { get; set; }
        public Nullable<bool> MaintainInternalTables { get; set; }
        public Nullable<bool> ViewInternalTables { get; set; }
        /// <summary>
        /// Setup has only Maintain and View flags, with no New flag.
        /// </summary>
        public Nullable<bool> MaintainSetup { get; set; }
        public Nullable<bool> ViewSetup { get; set; }
        public Nullable<bool> NewCenDeAgenda { get; set; }
        public Nullable<bool> MaintainCenDeAgenda { get; set; }
        public Nullable<bool> ViewCenDeAgenda { get; set; }
        public Nullable<bool> NewClientBasicDetails { get; set; }
        public Nullable<bool> MaintainClientBasicDetails { get; set; }
        public Nullable<bool> ViewClientBasicDetails { get; set; }
        public Nullable<bool> NewClientAddress { get; set; }
        public Nullable<bool> MaintainClientAddress { get; set; }
        public Nullable<bool> ViewClientAddress { get; set; }
        public Nullable<bool> NewClientFollowups { get; set; }
        public Nullable<bool> MaintainClientFollowups { get; set; }
        public Nullable<bool> ViewClientFollowups { get; set; }
        /// <summary>
        /// ViewClientProjects stands alone, with no New or Maintain flag for client projects.
        /// </summary>
        public Nullable<bool> ViewClientProjects { get; set; }
        public Nullable<bool> NewSrvConfig { get; set; }
        public Nullable<bool> MaintainSrvConfig { get; set; }
        public Nullable<bool> ViewSrvConfig { get; set; }
        public Nullable<bool> NewIMInbox { get; set; }
        public Nullable<bool> MaintainIMInbox { get; set; }
        public Nullable<bool> ViewIMInbox { get; set; }
        public Nullable<bool> NewIMSendMsgs { get; set; }
        public Nullable<bool> MaintainIMSendMsgs { get; set; }
        public Nullable<bool> ViewIMSendMsgs { get; set; }
        public Nullable<bool> NewIMSentMsgs { get; set; }
        public Nullable<bool> MaintainIMSentMsgs { get; set; }
        /// <summary>
        /// This is spelled ViewImSentMsgs, which differs in case from NewIMSentMsgs and
        /// MaintainIMSentMsgs, so reflection or string lookups must use this exact case.
        /// </summary>
        public Nullable<bool> ViewImSentMsgs { get; set; }
        public Nullable<bool> NewPDSBasicDetails { get; set; }
        public Nullable<bool> MaintainPDSBasicDetails { get; set; }
        public Nullable<bool> ViewPDSBasicDetails { get; set; }
        public Nullable<bool> NewPDSAttachments { get; set; }
        public Nullable<bool> MaintainPDSAttachments { get; set; }
        public Nullable<bool> ViewPDSAttachments { get; set; }
        public Nullable<bool> NewProjGeneralDetails { get; set; }
        public Nullable<bool> MaintainProjGeneralDetails { get; set; }
        public Nullable<bool> ViewProjGeneralDetails { get; set; }
        public Nullable<bool> NewProjObjects { get; set; }
        public Nullable<bool> MaintainProjObjects { get; set; }
        public Nullable<bool> ViewProjObjects { get; set; }
        public Nullable<bool> NewProjDocuments { get; set; }
        public Nullable<bool> MaintainProjDocuments { get; set; }
        public Nullable<bool> ViewProjDocuments { get; set; }
        public Nullable<bool> NewProjRelBasicDetails { get; set; }
        public Nullable<bool> MaintainProjRelBasicDetails { get; set; }
        public Nullable<bool> ViewProjRelBasicDetails { get; set; }
        public Nullable<bool> NewProjRelSubReports { get; set; }
        public Nullable<bool> MaintainProjRelSubReports { get; set; }
        public Nullable<bool> ViewProjRelSubReports { get; set; }
        public Nullable<bool> NewProjFollowups { get; set; }
        public Nullable<bool> MaintainProjFollowups { get; set; }
        public Nullable<bool> ViewProjFollowups { get; set; }
        public Nullable<bool> NewProjServices { get; set; }
        public Nullable<bool> MaintainProjServices { get; set; }
        public Nullable<bool> ViewProjServices { get; set; }
        public Nullable<bool> NewProjSummary { get; set; }
        public Nullable<bool> MaintainProjSummary { get; set; }
        public Nullable<bool> ViewProjSummary { get; set; }
        public Nullable<bool> NewRelRTBasicDetails { get; set; }
        public Nullable<bool> MaintainRelRTBasicDetails { get; set; }
        /// <summary>
        /// This is spelled ViewRelRTBasciDetails, not Basic, so any code that finds flags by name
        /// must use this spelling.
        /// </summary>
        public Nullable<bool> ViewRelRTBasciDetails { get; set; }
        public Nullable<bool> NewRelRTVersions { get; set; }
        public Nullable<bool> MaintainRelRTVersions { get; set; }
        public Nullable<bool> ViewRelRTVersions { get; set; }
        public Nullable<bool> NewRelRelMapping { get; set; }
        public Nullable<bool> MaintainRelRelMapping { get; set; }
        public Nullable<bool> ViewRelRelMapping { get; set; }
        public Nullable<bool> NewRelRelApproval { get; set; }
        public Nullable<bool> MaintainRelRelApproval { get; set; }
        public Nullable<bool> ViewRelRelApproval { get; set; }
        public Nullable<bool> NewProjMessage { get; set; }
        public Nullable<bool> MaintainProjMessage { get; set; }
        /// <summary>
        /// This starts with a lower-case v, unlike the other View flags.
        /// </summary>
        public Nullable<bool> viewProjMessage { get; set; }
        public Nullable<bool> NewProjServiceStatus { get; set; }
        public Nullable<bool> MaintainProjServiceStatus { get; set; }
        public Nullable<bool> ViewProjServiceStatus { get; set; }
        public Nullable<bool> NewProjHistory { get; set; }
        public Nullable<bool> MaintainProjHistory { get; set; }
        public Nullable<bool> ViewProjHistory { get; set; }
        /// <summary>
        /// ViewAllTechnico stands alone, with no New or Maintain partner.
        /// </summary>
        public Nullable<bool> ViewAllTechnico { get; set; }
        /// <summary>
        /// This is nullable, so a level need not belong to a client.
        /// </summary>
        public Nullable<int> ClientID { get; set; }
        /// <summary>
        /// This is a nullable long, so a level may have no business vertical.
        /// </summary>
        public Nullable<long> ID_BusinessVerticals { get; set; }
    
        /// <summary>
        /// This is virtual so that Entity Framework can override it in a proxy and load the related
        /// row lazily when it is first read.
        /// </summary>
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        /// <summary>
        /// Holds the related employee rows. A caller that assigns a new collection through the
        /// public setter replaces the seeded set entirely.
        /// </summary>
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
        public virtual ICollection<PI_ExternalUsers> PI_ExternalUsers { get; set; }
        public virtual ICollection<WELMERIA_UI_AccessLevels> WELMERIA_UI_AccessLevels { get; set; }
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual ICollection<PI_EmployeeAccessLevels> PI_EmployeeAccessLevels { get; set; }
    }
}
