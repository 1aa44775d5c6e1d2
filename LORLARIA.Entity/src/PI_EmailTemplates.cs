/*
 * Three data classes for email and observation features. ObservationColumns describes one grid
 * column and, when it has list values, renders them as an HTML select, either plain through
 * ListHtml or with one option pre-selected through ListHtmlSetValue. PI_EmailTemplates pairs a
 * stored template row (subject, body, language and nullable keys) with many static ArrayLists of
 * placeholder names, one per notification kind, all rebuilt under a shared lock each time an
 * instance is constructed. Readers of those static lists therefore see filled lists only after
 * some PI_EmailTemplates has been created. EMailType is a plain id and description pair for mail
 * types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LORLARIA.Entity
{
    /// <summary>
    /// Column definition for observation grids; ListValues, when non-empty, turns the column into a
    /// drop-down rendered by ListHtml or ListHtmlSetValue.
    /// </summary>
    public class ObservationColumns
    {
        /// <summary>
        /// Every string starts empty and ListValues starts as an empty list, so a fresh instance
        /// renders no drop-down until values are added.
        /// </summary>
        public ObservationColumns()
        {
            // ListValues starts non-null here, but its setter is public and can store null later,
            // which is why both rendering members test for null before counting.
            ColumnID = string.Empty; ColumnName = string.Empty; ColumnType = string.Empty; ListValues = new List<string>();
        }
        /// <summary>
        /// Written verbatim into the tag attribute of the rendered select, so two columns with the
        /// same ColumnID produce selects that cannot be told apart by that attribute.
        /// </summary>
        public string ColumnID { get; set; }
        public string ColumnName { get; set; }

        /// <summary>
        /// Neither rendering member reads ColumnType; whether a drop-down is produced depends only
        /// on ListValues having entries.
        /// </summary>
        public string ColumnType { get; set; }

        /// <summary>
        /// Entries become options in list order, and duplicates are kept, so the same text can
        /// appear as two options.
        /// </summary>
        public List<string> ListValues { get; set; }

        /// <summary>
        /// Carried with the column; neither ListHtml nor ListHtmlSetValue looks at it, so any
        /// ordering of columns happens outside these members.
        /// </summary>
        public int OrderNo { get; set; }

        /// <summary>
        /// Returns an empty string when ListValues is null or empty, so callers can append the
        /// result without checking whether the column is a list.
        /// </summary>
        public string ListHtml
        {
            // Rebuilt on every read, so changes to ListValues show up on the next access. Example:
            // ColumnID "c1" with ListValues {"Yes","No"} yields <select style='width:120px
            // !important' class='form-control' tag='c1'><option>
            // </option><option>Yes</option><option>No</option></select>.
            get
            {
                // Built by string concatenation; a long value list makes a new string per option,
                // which is quadratic in the number of values.
                var htmlList = string.Empty;
                // Guards the null case so a column whose list was set to null renders as nothing
                // instead of throwing.
                if (ListValues != null)
                {
                    // An empty list is treated like null: no select element at all, rather than a
                    // select that holds only the blank option.
                    if (ListValues.Count > 0)
                    {
                        // The ColumnID goes into a custom tag attribute, which is how rendered
                        // selects are matched back to their column; it is inserted without HTML
                        // encoding.
                        htmlList = htmlList + "<select style='width:120px !important' class='form-control' tag='" + ColumnID + "'>";
                        // The leading blank option lets the user leave the cell unanswered and is
                        // what the browser shows first when nothing is marked selected.
                        htmlList += "<option> </option>";
                        // Index loop in list order, so option order on the page matches the order
                        // values were added.
                        for (int i = 0; i < ListValues.Count; i++)
                        {
                            // List values are written as option text without encoding, so a value
                            // containing markup characters becomes part of the HTML.
                            htmlList = htmlList + "<option>" + ListValues[i] + "</option>";
                        }
                        // Closing tag is appended only inside the non-empty branch, so the result
                        // is either a complete select or an empty string.
                        htmlList += "</select>";
                    }
                }
                // Returns either the empty string or one complete select element; callers never
                // get partial markup.
                return htmlList;
            }
        }
        /// <summary>
        /// Same markup as ListHtml, but marks the option equal to cellvalue as selected; returns an
        /// empty string when ListValues is null or empty.
        /// </summary>
        public string ListHtmlSetValue(string cellvalue)
        {
            // Starts empty so the null and empty-list paths fall straight through to the return.
            var htmlList = string.Empty;
            // Same null guard as ListHtml; a null list gives an empty string whatever cellvalue
            // is.
            if (ListValues != null)
            {
                // An empty list again produces no markup, even when cellvalue is non-empty.
                if (ListValues.Count > 0)
                {
                    // The doubled space after select differs from ListHtml only in whitespace;
                    // browsers treat both the same.
                    htmlList = htmlList + "<select  style='width:120px !important' class='form-control' tag='" + ColumnID + "'>";
                    htmlList += "<option> </option>";
                    // Each value is compared with cellvalue in turn. Example: ListValues {"A","B"}
                    // and cellvalue "B" give the blank option, <option>A</option>, then <option
                    // selected>B</option>. A null cellvalue equals no non-null entry, so nothing
                    // is marked selected.
                    for (int i = 0; i < ListValues.Count; i++)
                    {
                        // Ordinal, case-sensitive string equality; a cellvalue differing only in
                        // case or surrounding spaces selects nothing, leaving the blank option
                        // shown.
                        if (ListValues[i] == cellvalue)
                        {
                            // If the same value appears more than once, every matching option gets
                            // selected, and a single-select shows the last one.
                            htmlList = htmlList + "<option selected>" + ListValues[i] + "</option>";
                        }
                        else
                        {
                            // Non-matching values are written exactly as in ListHtml, so the two
                            // outputs differ only in the selected attribute and whitespace.
                            htmlList = htmlList + "<option>" + ListValues[i] + "</option>";
                        }
                    }
                    // Closed only in the non-empty branch, matching ListHtml's shape.
                    htmlList += "</select>";
                }
            }
            // Returns the empty string for a null or empty list, otherwise one complete select.
            return htmlList;
        }
    }

    /// <summary>
    /// Email template record plus the placeholder field names each notification type offers in the
    /// template editor.
    /// </summary>
    public class PI_EmailTemplates
    {
        /// <summary>
        /// These lists are static but rebuilt by every constructor call, so they are empty
        /// references until the first instance is created and are replaced, one constructor at a
        /// time, when instances are created concurrently.
        /// </summary>
        public static System.Collections.ArrayList lstCommonFeilds;
        /// <summary>
        /// Certificate placeholders, filled by the constructor with certificate name, number, link,
        /// validity and similar fields.
        /// </summary>
        public static System.Collections.ArrayList lstCertificate;

        /// <summary>
        /// Placeholders for password mails: employee name, user name and password, plus client code
        /// and language.
        /// </summary>
        public static System.Collections.ArrayList lstPassword;
        public static System.Collections.ArrayList lstSchedule;
        public static System.Collections.ArrayList lstCommon;
        public static System.Collections.ArrayList lstDistributor;
        public static System.Collections.ArrayList lstReport;
        public static System.Collections.ArrayList lstExternalUserPassword;
        public static System.Collections.ArrayList lstCertificateClientPortal;
        public static System.Collections.ArrayList lstPendingNotificationEmail;
        public static System.Collections.ArrayList lstReportClientViaPortal;
        public static System.Collections.ArrayList lstDistributorPendingSendMail;
        public static System.Collections.ArrayList lstDatasourceSMS;

        /// <summary>
        /// These four fields, like the rest, are shared by every instance because they are static.
        /// </summary>
        public static System.Collections.ArrayList lstInspectionScheduled;
        public static System.Collections.ArrayList lstScheduleChanged;
        public static System.Collections.ArrayList lstInspectionCompleted;
        public static System.Collections.ArrayList lstAuditCreation;

        public static System.Collections.ArrayList lstInspectionResults;
        public static System.Collections.ArrayList lstInspectionValidityDate;
        public static System.Collections.ArrayList lstExternalUserRegistration;
        public static System.Collections.ArrayList lstComplaints;
        public static System.Collections.ArrayList lstThankYouOnSuccess;
        public static System.Collections.ArrayList lstSendMailForSupport;
        public static System.Collections.ArrayList lstContractStatus;
        public static System.Collections.ArrayList lstContractNotificationData;
        public static System.Collections.ArrayList lstContractDetail;
        //For BPM
        public static System.Collections.ArrayList lstBPMTemplate;
        /// <summary>
        /// Filled with project, checklist, activity, WBS, start date and inspection details names.
        /// </summary>
        public static System.Collections.ArrayList lstBPMCreate;
        public static System.Collections.ArrayList lstBPMstatus;
        public static System.Collections.ArrayList lstProjectReport;
        public static System.Collections.ArrayList lstTaskWorkflowCreate;
        public static System.Collections.ArrayList lstTaskWorkflowstatus;
        public static System.Collections.ArrayList lstTaskNotification;
        public static System.Collections.ArrayList lstTaskEscalation;
        public static System.Collections.ArrayList lstDocumentNotification;
        public static System.Collections.ArrayList lstDocumentEscalation;
        public static System.Collections.ArrayList lstInspectionEscalation;
        public static System.Collections.ArrayList lstInspectionNotification;
        public static System.Collections.ArrayList lstScheduleApproval;
        public static System.Collections.ArrayList lstScheduleAppovalnotify;
        public static System.Collections.ArrayList lstAuditCompletion;
        public static System.Collections.ArrayList lstAuditCancel;
        public static System.Collections.ArrayList lstMailVerification;
        public static System.Collections.ArrayList lstMailVerificationSuccess;

        /// <summary>
        /// Record key as a long; EMailType.ID, by contrast, is an int.
        /// </summary>
        public long ID { get; set; }


        /// <summary>
        /// Language of this template row, held as a string code, separate from the LanguageId
        /// placeholder name offered in most lists.
        /// </summary>
        public string LanguageCode { get; set; }


        public string Description { get; set; }


        /// <summary>
        /// Message body text; nothing in this class inserts placeholder values into it.
        /// </summary>
        public string MAIL_MESSAGE { get; set; }


        /// <summary>
        /// Subject line text; like the body, stored as given with no processing here.
        /// </summary>
        public string MAIL_SUBJECT { get; set; }

        /// <summary>
        /// Nullable foreign keys; null means the template is not tied to that service type, user
        /// group, entity type, mail type or client.
        /// </summary>
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }

        /// <summary>
        /// A second, separate service-type key; it can be set independently of
        /// PIServiceTypeId_PI_TblMasterServiceType, and both may be null.
        /// </summary>
        public Nullable<int> ServiceTypeId_CH_tblMastserviceType { get; set; }

        public Nullable<long> ID_PI_UserGroup { get; set; }

        /// <summary>
        /// Nullable bool, so it has three states: null, true and false; code that reads it has to
        /// decide how null counts.
        /// </summary>
        public Nullable<bool> FileAttachment { get; set; }

        /// <summary>
        /// Free-text notification kind; this class does not map it to any of the static placeholder
        /// lists.
        /// </summary>
        public string NotificationType { get; set; }

        public Nullable<long> Id_PI_EntityType { get; set; }

        public Nullable<int> ID_PI_MailType { get; set; }

        public Nullable<int> ClientID { get; set; }

        /// <summary>
        /// String code for the template; no length or format rule is enforced here.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Product and Checklist are plain strings carried with the record; no member here reads
        /// them.
        /// </summary>
        public string Product { get; set; }
        public string Checklist { get; set; }
        /// <summary>
        /// Flag carried with the template record; nothing in this class reads it.
        /// </summary>
        public bool isStatic { get; set; }
        /// <summary>
        /// Static and readonly, so one lock object is shared by all instances for the life of the
        /// process; being private, only this class can lock on it.
        /// </summary>
        private static readonly object templateListsLock = new object();
        /// <summary>
        /// Each list below is reassigned to a new ArrayList, so any reference a caller kept from an
        /// earlier construction keeps the old contents.
        /// </summary>
        public PI_EmailTemplates()
        {
            // Serializes constructors so two instances being built at once cannot interleave their
            // Add calls into the same new list; each list a constructor assigns is filled
            // completely before another constructor can begin.
            lock (templateListsLock)
            {
            // Assigning a new ArrayList first and then adding means the field briefly points at a
            // partly filled list while this constructor runs.
            lstCommonFeilds = new System.Collections.ArrayList();
            lstCommonFeilds.Add("InspectionCode");
            lstCommonFeilds.Add("TechnicoEmail");
            lstCommonFeilds.Add("CustomText");
            lstCommonFeilds.Add("Ano");
            lstCommonFeilds.Add("EntityName");
            lstCommonFeilds.Add("EntityMainContact");
            lstCommonFeilds.Add("PdfURL");
            lstCommonFeilds.Add("User");
            // This entry keeps its leading space, so it will not equal "ClientCode" in an exact
            // string comparison.
            lstCommonFeilds.Add(" ClientCode");
            // Ends the common list with ten entries, the last two being client code (with its
            // leading space) and LanguageId.
            lstCommonFeilds.Add("LanguageId");

            // Most lists end with ClientCode and LanguageId; lists without them, such as the BPM,
            // task, document and verification ones, do not offer those placeholders.
            lstCertificate = new System.Collections.ArrayList();
            lstCertificate.Add("CertificateName");
            lstCertificate.Add("CertificateNumber");
            lstCertificate.Add("Address");
            lstCertificate.Add("CertificateLink");
            lstCertificate.Add("ProjectCode");
            lstCertificate.Add("ResultText");
            lstCertificate.Add("Validity");
            lstCertificate.Add("AssetNumber");
            lstCertificate.Add("ClientCode");
            lstCertificate.Add("LanguageId");
            // Each list is built independently, so the same name such as Password or UserName
            // appears as separate strings in several lists.
            lstPassword = new System.Collections.ArrayList();
            lstPassword.Add("EmployeeName");
            lstPassword.Add("UserName");
            lstPassword.Add("Password");
            lstPassword.Add("ClientCode");
            lstPassword.Add("LanguageId");

            // Built here rather than beside the other BPM lists; the order of construction inside
            // the lock does not change any list's contents.
            lstBPMstatus = new System.Collections.ArrayList();
            lstBPMstatus.Add("InspectionCode");
            lstBPMstatus.Add("ChecklistName");
            lstBPMstatus.Add("ActivityName");
            lstBPMstatus.Add("Status");
            lstBPMstatus.Add("CompletedDate");
            lstBPMstatus.Add("WBS");

            // The largest list, 21 names, covering inspection, schedule, establishment, contact
            // and price fields.
            lstCommon = new System.Collections.ArrayList();
            lstCommon.Add("InspectionCode");
            lstCommon.Add("ProjectName");
            lstCommon.Add("ScheduleDate");
            lstCommon.Add("EstablishmentName");
            lstCommon.Add("EstablishmentAddress");
            lstCommon.Add("EstablishmentTelephone");
            lstCommon.Add("ContactName");
            lstCommon.Add("ContactTelephone");
            lstCommon.Add("ClientName");
            lstCommon.Add("TechnicoName");
            lstCommon.Add("ValidityDate");
            lstCommon.Add("Price");
            lstCommon.Add("EmployeeName");
            lstCommon.Add("Observation");
            lstCommon.Add("StartTime");
            lstCommon.Add("EndTime");
            lstCommon.Add("EntityName");
            lstCommon.Add("CodigoPostal");
            lstCommon.Add("AssetNumber");
            lstCommon.Add("ClientCode");
            lstCommon.Add("LanguageId");

            // Names are stored with the casing shown, for example Entityaddress with a lower-case
            // a next to EntityName.
            lstDistributor = new System.Collections.ArrayList();
            lstDistributor.Add("Entityaddress");
            lstDistributor.Add("EntityName");
            lstDistributor.Add("NIF");
            lstDistributor.Add("Data_Nameoftheday");
            lstDistributor.Add("TimeFrom_TimeTo");
            lstDistributor.Add("InspectorName");
            lstDistributor.Add("Nameoftheuser");
            lstDistributor.Add("Phoneoftheuser");
            lstDistributor.Add("Emailoftheuser");
            lstDistributor.Add("AssetNumber");
            lstDistributor.Add("ClientCode");
            lstDistributor.Add("LanguageId");

            // Its first eight names are the first eight of lstCommonFeilds in reverse order; it
            // then adds AssetNumber and TaskNonConfirmitiesDetails and ends with ClientCode
            // without the leading space.
            lstReport = new System.Collections.ArrayList();
            lstReport.Add("User");
            lstReport.Add("PdfURL");
            lstReport.Add("EntityMainContact");
            lstReport.Add("EntityName");
            lstReport.Add("Ano");
            lstReport.Add("CustomText");
            lstReport.Add("TechnicoEmail");
            lstReport.Add("InspectionCode");
            lstReport.Add("AssetNumber");
            lstReport.Add("TaskNonConfirmitiesDetails");
            lstReport.Add("ClientCode");
            lstReport.Add("LanguageId");

            // Portal variant of the report list that adds login-style fields after User.
            lstReportClientViaPortal = new System.Collections.ArrayList();
            lstReportClientViaPortal.Add("User");
            // Spelled "UserNam" here, unlike "UserName" in other lists; the entry is matched
            // exactly as written.
            lstReportClientViaPortal.Add("UserNam");
            lstReportClientViaPortal.Add("Password");
            lstReportClientViaPortal.Add("EntityMainContact");
            lstReportClientViaPortal.Add("EntityName");
            lstReportClientViaPortal.Add("Ano");
            lstReportClientViaPortal.Add("CustomText");
            lstReportClientViaPortal.Add("InspectionCode");
            lstReportClientViaPortal.Add("AssetNumber");
            lstReportClientViaPortal.Add("ClientCode");
            lstReportClientViaPortal.Add("LanguageId");

            // Placeholders for external-user password mails, including both UserName and
            // LoginName.
            lstExternalUserPassword = new System.Collections.ArrayList();
            lstExternalUserPassword.Add("UserName");
            lstExternalUserPassword.Add("LoginName");
            lstExternalUserPassword.Add("Password");
            lstExternalUserPassword.Add("ContactName");
            lstExternalUserPassword.Add("ClientCode");
            lstExternalUserPassword.Add("LanguageId");

            // Portal certificate list; like the other lists it keeps entries in the order added
            // here.
            lstCertificateClientPortal = new System.Collections.ArrayList();
            lstCertificateClientPortal.Add("EmployeeName");
            // Upper-case spelling kept as written; any match against template text uses this exact
            // form.
            lstCertificateClientPortal.Add("CERTFICATENAME");
            lstCertificateClientPortal.Add("UserName");
            lstCertificateClientPortal.Add("Password");
            lstCertificateClientPortal.Add("CertificateNumber");
            lstCertificateClientPortal.Add("Validity");
            lstCertificateClientPortal.Add("AssetNumber");
            lstCertificateClientPortal.Add("ClientCode");
            lstCertificateClientPortal.Add("LanguageId");

            // Localide and CodigoPostal are stored exactly as spelled, so template text must use
            // these forms to line up.
            lstPendingNotificationEmail = new System.Collections.ArrayList();
            lstPendingNotificationEmail.Add("EntityName");
            lstPendingNotificationEmail.Add("ScheduleDate");
            lstPendingNotificationEmail.Add("NotificationLink");
            lstPendingNotificationEmail.Add("InspectionAddress");
            lstPendingNotificationEmail.Add("Localide");
            lstPendingNotificationEmail.Add("SendDate");
            lstPendingNotificationEmail.Add("CodigoPostal");
            lstPendingNotificationEmail.Add("ScheduleCode");
            lstPendingNotificationEmail.Add("InspectionDate");
            lstPendingNotificationEmail.Add("AssetNumber");
            lstPendingNotificationEmail.Add("ClientCode");
            lstPendingNotificationEmail.Add("LanguageId");

            // Twenty names covering establishment location details, distributor, inspection result
            // and PDF link.
            lstDistributorPendingSendMail = new System.Collections.ArrayList();
            lstDistributorPendingSendMail.Add("EstablishmentName");
            lstDistributorPendingSendMail.Add("ScheduleDate");
            lstDistributorPendingSendMail.Add("EstablishmentAddress");
            lstDistributorPendingSendMail.Add("EstablishmentDoor");
            lstDistributorPendingSendMail.Add("EstablishmentFloor");
            lstDistributorPendingSendMail.Add("SendDate");
            lstDistributorPendingSendMail.Add("CodigoPostal");
            lstDistributorPendingSendMail.Add("DistributorName");
            lstDistributorPendingSendMail.Add("InspectionResult");
            lstDistributorPendingSendMail.Add("ScheduleCode");
            lstDistributorPendingSendMail.Add("TechnicoName");
            lstDistributorPendingSendMail.Add("EstablishmentBlock");
            lstDistributorPendingSendMail.Add("ClientName");
            lstDistributorPendingSendMail.Add("ClientAddress");
            lstDistributorPendingSendMail.Add("Localide");
            lstDistributorPendingSendMail.Add("PdfURL");
            lstDistributorPendingSendMail.Add("InspectionDate");
            lstDistributorPendingSendMail.Add("AssetNumber");
            lstDistributorPendingSendMail.Add("ClientCode");
            lstDistributorPendingSendMail.Add("LanguageId");
            // Placeholders for SMS text rather than email, using short field names.
            lstDatasourceSMS = new System.Collections.ArrayList();
            lstDatasourceSMS.Add("CName");
            lstDatasourceSMS.Add("Cphone");
            lstDatasourceSMS.Add("DateSch");
            lstDatasourceSMS.Add("TimeSch");
            lstDatasourceSMS.Add("Inphone");
            lstDatasourceSMS.Add("TCName");
            lstDatasourceSMS.Add("AssetNumber");
            lstDatasourceSMS.Add("ClientCode");
            lstDatasourceSMS.Add("LanguageId");

            // Registration mails offer only the user name and an activation link beside the usual
            // two trailing names.
            lstExternalUserRegistration = new System.Collections.ArrayList();
            lstExternalUserRegistration.Add("UserName");
            lstExternalUserRegistration.Add("ActivateLink");
            lstExternalUserRegistration.Add("ClientCode");
            lstExternalUserRegistration.Add("LanguageId");

            // Complaint fields; Description appears again in the two lists that follow, each as
            // its own separate entry.
            lstComplaints = new System.Collections.ArrayList();
            lstComplaints.Add("ComplaintName");
            lstComplaints.Add("Address");
            lstComplaints.Add("Telephone");
            lstComplaints.Add("Location");
            lstComplaints.Add("Email");
            lstComplaints.Add("FactDateTime");
            lstComplaints.Add("Description");
            lstComplaints.Add("ClientCode");
            lstComplaints.Add("LanguageId");

            // These two lists carry no ClientCode or LanguageId entries.
            lstThankYouOnSuccess = new System.Collections.ArrayList();
            // Three names only; Name and Description are shared by name with
            // lstSendMailForSupport.
            lstThankYouOnSuccess.Add("ComplaintID");
            lstThankYouOnSuccess.Add("Name");
            lstThankYouOnSuccess.Add("Description");

            lstSendMailForSupport = new System.Collections.ArrayList();
            // Support mail list adds Subject to the two names it shares with the thank-you list.
            lstSendMailForSupport.Add("Name");
            lstSendMailForSupport.Add("Description");
            lstSendMailForSupport.Add("Subject");

            //Mail templates for contract management
            lstContractStatus = new System.Collections.ArrayList();
            // The three contract lists each hold the same 19 names in the same order.
            lstContractStatus.Add("ClientName");
            lstContractStatus.Add("ProducerName");
            lstContractStatus.Add("ProducerContactName");
            lstContractStatus.Add("CommercialName");
            lstContractStatus.Add("ContractName");
            lstContractStatus.Add("ContractNumber");
            lstContractStatus.Add("CertificationLevel");
            lstContractStatus.Add("ContractValidFrom");
            lstContractStatus.Add("ContractValidTo");
            lstContractStatus.Add("SealRemovalDate");
            lstContractStatus.Add("ContractStatus");
            lstContractStatus.Add("AssetDescription");
            lstContractStatus.Add("AssetCode");
            lstContractStatus.Add("AssetLicenseNumber");
            lstContractStatus.Add("AssetCategory");
            lstContractStatus.Add("Brand");
            lstContractStatus.Add("Seal");
            lstContractStatus.Add("ClientCode");
            lstContractStatus.Add("LanguageId");

            // A separate ArrayList with the same contents as lstContractStatus, so adding to one
            // later does not change the other.
            lstContractNotificationData = new System.Collections.ArrayList();
            lstContractNotificationData.Add("ClientName");
            lstContractNotificationData.Add("ProducerName");
            lstContractNotificationData.Add("ProducerContactName");
            lstContractNotificationData.Add("CommercialName");
            lstContractNotificationData.Add("ContractName");
            lstContractNotificationData.Add("ContractNumber");
            lstContractNotificationData.Add("CertificationLevel");
            lstContractNotificationData.Add("ContractValidFrom");
            lstContractNotificationData.Add("ContractValidTo");
            lstContractNotificationData.Add("SealRemovalDate");
            lstContractNotificationData.Add("ContractStatus");
            lstContractNotificationData.Add("AssetDescription");
            lstContractNotificationData.Add("AssetCode");
            lstContractNotificationData.Add("AssetLicenseNumber");
            lstContractNotificationData.Add("AssetCategory");
            lstContractNotificationData.Add("Brand");
            lstContractNotificationData.Add("Seal");
            lstContractNotificationData.Add("ClientCode");
            lstContractNotificationData.Add("LanguageId");

            // Third copy of the contract names; it is likewise its own list instance.
            lstContractDetail = new System.Collections.ArrayList();
            lstContractDetail.Add("ClientName");
            lstContractDetail.Add("ProducerName");
            lstContractDetail.Add("ProducerContactName");
            lstContractDetail.Add("CommercialName");
            lstContractDetail.Add("ContractName");
            lstContractDetail.Add("ContractNumber");
            lstContractDetail.Add("CertificationLevel");
            lstContractDetail.Add("ContractValidFrom");
            lstContractDetail.Add("ContractValidTo");
            lstContractDetail.Add("SealRemovalDate");
            lstContractDetail.Add("ContractStatus");
            lstContractDetail.Add("AssetDescription");
            lstContractDetail.Add("AssetCode");
            lstContractDetail.Add("AssetLicenseNumber");
            lstContractDetail.Add("AssetCategory");
            lstContractDetail.Add("Brand");
            lstContractDetail.Add("Seal");
            lstContractDetail.Add("ClientCode");
            lstContractDetail.Add("LanguageId");

            //Template for BPM
            lstBPMTemplate = new System.Collections.ArrayList();
            // Seven names, ending with ClientCode and LanguageId, unlike most other BPM-related
            // lists.
            lstBPMTemplate.Add("ProjectName");
            lstBPMTemplate.Add("CompletedTaskName");
            lstBPMTemplate.Add("NextTaskName");
            lstBPMTemplate.Add("ProcessName");
            lstBPMTemplate.Add("EntityName");
            lstBPMTemplate.Add("ClientCode");
            lstBPMTemplate.Add("LanguageId");

            // Shares ProjectCode, ChecklistName, ActivityName, StartDate and InspectionDetails
            // with the audit lists, and it alone of these also carries WBS.
            lstBPMCreate = new System.Collections.ArrayList();
            lstBPMCreate.Add("ProjectCode");
            lstBPMCreate.Add("ChecklistName");
            lstBPMCreate.Add("ActivityName");
            lstBPMCreate.Add("WBS");
            lstBPMCreate.Add("StartDate");
            lstBPMCreate.Add("InspectionDetails");

            // Audit creation adds JobSite, AuditType, Assignee and UrlLink to the shared project
            // and checklist names, and drops WBS.
            lstAuditCreation = new System.Collections.ArrayList();
            lstAuditCreation.Add("ProjectCode");
            lstAuditCreation.Add("ChecklistName");
            lstAuditCreation.Add("ActivityName");
            lstAuditCreation.Add("StartDate");
            lstAuditCreation.Add("InspectionDetails");
            lstAuditCreation.Add("JobSite");
            lstAuditCreation.Add("AuditType");
            lstAuditCreation.Add("Assignee");
            lstAuditCreation.Add("UrlLink");

            // Same nine names as lstAuditCreation in the same order, plus NCDetails as a tenth.
            lstAuditCompletion = new System.Collections.ArrayList();
            lstAuditCompletion.Add("ProjectCode");
            lstAuditCompletion.Add("ChecklistName");
            lstAuditCompletion.Add("ActivityName");
            lstAuditCompletion.Add("StartDate");
            lstAuditCompletion.Add("InspectionDetails");
            lstAuditCompletion.Add("JobSite");
            lstAuditCompletion.Add("AuditType");
            lstAuditCompletion.Add("Assignee");
            lstAuditCompletion.Add("UrlLink");
            lstAuditCompletion.Add("NCDetails");

            // Cancellation list is ordered differently from the other audit lists, starting with
            // JobSite, and adds who cancelled and when.
            lstAuditCancel = new System.Collections.ArrayList();
            lstAuditCancel.Add("JobSite");
            lstAuditCancel.Add("ProjectCode");
            lstAuditCancel.Add("WBS");
            lstAuditCancel.Add("CancelledBy");
            lstAuditCancel.Add("CancelledDate");

            // Begins with the same five names as lstReport, then adds InitiatorEmail and
            // ProjectCode before the trailing two.
            lstProjectReport = new System.Collections.ArrayList();
            lstProjectReport.Add("User");
            lstProjectReport.Add("PdfURL");
            lstProjectReport.Add("EntityMainContact");
            lstProjectReport.Add("EntityName");
            lstProjectReport.Add("Ano");
            lstProjectReport.Add("InitiatorEmail");
            lstProjectReport.Add("ProjectCode");
            lstProjectReport.Add("ClientCode");
            lstProjectReport.Add("LanguageId");

            // Task creation placeholders: project, WBS, assignee name, due date, task name,
            // initiator and responsible person.
            lstTaskWorkflowCreate = new System.Collections.ArrayList();
            lstTaskWorkflowCreate.Add("ProjectCode");
            lstTaskWorkflowCreate.Add("WBS");
            lstTaskWorkflowCreate.Add("UserName");
            lstTaskWorkflowCreate.Add("DueDate");
            lstTaskWorkflowCreate.Add("TaskName");
            lstTaskWorkflowCreate.Add("Initiator");
            lstTaskWorkflowCreate.Add("Responsible");

            // Status mails share ProjectCode, TaskName and WBS with task creation and add Status
            // and CompletedDate.
            lstTaskWorkflowstatus = new System.Collections.ArrayList();
            lstTaskWorkflowstatus.Add("ProjectCode");
            lstTaskWorkflowstatus.Add("Status");
            lstTaskWorkflowstatus.Add("CompletedDate");
            lstTaskWorkflowstatus.Add("TaskName");
            lstTaskWorkflowstatus.Add("WBS");

            // Four names; lstTaskEscalation below holds the same four plus AllocatorUserName and
            // CreatedDate.
            lstTaskNotification = new System.Collections.ArrayList();
            lstTaskNotification.Add("ProjectCode");
            lstTaskNotification.Add("DueDate");
            lstTaskNotification.Add("TaskName");
            lstTaskNotification.Add("UserName");

            // UserName is the last entry here, after the two escalation-only names.
            lstTaskEscalation = new System.Collections.ArrayList();
            lstTaskEscalation.Add("ProjectCode");
            lstTaskEscalation.Add("DueDate");
            lstTaskEscalation.Add("TaskName");
            lstTaskEscalation.Add("AllocatorUserName");
            lstTaskEscalation.Add("CreatedDate");
            lstTaskEscalation.Add("UserName");

            // Document notification and escalation hold the same five names; only the position of
            // FileName differs between them.
            lstDocumentNotification = new System.Collections.ArrayList();
            lstDocumentNotification.Add("DueDate");
            lstDocumentNotification.Add("DocumentName");
            lstDocumentNotification.Add("FileName");
            lstDocumentNotification.Add("DocumentDetails");
            lstDocumentNotification.Add("UserName");

            lstDocumentEscalation = new System.Collections.ArrayList();
            lstDocumentEscalation.Add("DueDate");
            lstDocumentEscalation.Add("DocumentName");
            lstDocumentEscalation.Add("DocumentDetails");
            lstDocumentEscalation.Add("FileName");
            lstDocumentEscalation.Add("UserName");

            // Inspection notification mirrors the task creation names with InspectionCode and
            // InspectionName in place of project and task, plus CreatedDate.
            lstInspectionNotification = new System.Collections.ArrayList();
            lstInspectionNotification.Add("InspectionCode");
            lstInspectionNotification.Add("UserName");
            lstInspectionNotification.Add("DueDate");
            lstInspectionNotification.Add("InspectionName");
            lstInspectionNotification.Add("Initiator");
            lstInspectionNotification.Add("Responsible");
            lstInspectionNotification.Add("CreatedDate");


            lstScheduleApproval = new System.Collections.ArrayList();
            // Three entries: the inspection code, a creator name and the product.
            lstScheduleApproval.Add("InspectionCode");
            // This name contains a space, unlike the other entries, and is compared exactly as
            // written.
            lstScheduleApproval.Add("Created By");
            lstScheduleApproval.Add("ProductName");

            // Name spelled "Appoval" as declared; references must use this spelling.
            lstScheduleAppovalnotify = new System.Collections.ArrayList();
            // Approval notification replaces the creator name with UserName and adds Status.
            lstScheduleAppovalnotify.Add("InspectionCode");
            lstScheduleAppovalnotify.Add("UserName");
            lstScheduleAppovalnotify.Add("ProductName");
            lstScheduleAppovalnotify.Add("Status");


            // Same pattern as lstTaskEscalation but keyed by inspection, and it also carries
            // Status.
            lstInspectionEscalation = new System.Collections.ArrayList();
            lstInspectionEscalation.Add("InspectionCode");
            lstInspectionEscalation.Add("DueDate");
            lstInspectionEscalation.Add("InspectionName");
            lstInspectionEscalation.Add("AllocatorUserName");
            lstInspectionEscalation.Add("CreatedDate");
            lstInspectionEscalation.Add("Status");
            lstInspectionEscalation.Add("UserName");

            // Verification mails offer a link plus the account's name and credentials.
            lstMailVerification = new System.Collections.ArrayList();
            lstMailVerification.Add("FullName");
            lstMailVerification.Add("VerificationLink");
            lstMailVerification.Add("UserName");
            lstMailVerification.Add("Password");

            // Success mail keeps FullName, UserName and Password but drops VerificationLink.
            lstMailVerificationSuccess = new System.Collections.ArrayList();
            lstMailVerificationSuccess.Add("FullName");
            lstMailVerificationSuccess.Add("UserName");
            lstMailVerificationSuccess.Add("Password");
            }
        }
    }


    /// <summary>
    /// Lookup pair of mail-type id and description.
    /// </summary>
    public class EMailType
    {
        /// <summary>
        /// Int, the same type as PI_EmailTemplates.ID_PI_MailType, which holds it as a nullable
        /// int.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Display text for the mail type; no validation is applied.
        /// </summary>
        public string Description { get; set; }
    }
}
