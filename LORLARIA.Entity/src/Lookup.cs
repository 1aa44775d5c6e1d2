/*
 * Describes lookup rows and the numeric codes that name them. A Lookup row pairs display text with
 * a long key and can carry a parent key, a category, a second key and extra text. LookupTypes
 * lists the kinds of lookup list, and many of its later names are aliases that reuse an earlier
 * number. The smaller nested enums give fixed codes for scanner types, priorities, severities,
 * sub-task categories, contract statuses and repeat intervals. DefaultAnswersLookup is a separate
 * row shape for default answers. None of these types has methods or shared state; they only carry
 * data.
 */
using System;

namespace LORLARIA.Entity
{
    /// <summary>
    /// The enums are nested, so outside this class they are written as Lookup.LookupTypes,
    /// Lookup.Priorities and so on.
    /// </summary>
    public class Lookup
    {

        /// <summary>
        /// Numeric codes are persisted or passed around, so an existing value must never be
        /// renumbered.
        /// </summary>
        public enum LookupTypes
        {
            /// <summary>
            /// Numbering starts at 1, so default(LookupTypes), which is 0, matches no member; an
            /// unset field of this type reads as 0 and its ToString gives "0".
            /// </summary>
            Client = 1,
            Employees = 2,
            Projects = 3,
            Entity = 4,
            InspectionType = 5,
            ProductType = 6,
            Distributor = 7,
            Natureza = 8,
            Region = 9,
            Title = 10,
            CorrectiveActionsGroup = 11,
            CorrectiveActions = 12,
            EntityType = 13,
            CheckList = 14,
            Country = 15,
            PostalCode = 16,
            ProjectCode = 17,
            ScheduleCode = 18,
            GasType = 19,
            StatusInformation = 20,
            DeActiveCheckList = 21,
            EquipmentType = 22,
            EquipmentSerialNumber = 23,
            Technician = 24,
            RecommendationComment = 25,
            TransactionType = 26,
            EntityBasedonScheduleCode = 27,
            InspectionResultText = 28,
            TransactionTypeWithOutIP_IC = 29,
            TransactionScheduleCode = 30,
            DefaultSalesmans = 31,
            EconomicActivities = 32,
            PaymentMethod = 33,
            District = 34,
            EntityTypeWithoutClient = 35,
            InspectionCancelGroup = 36,
            InspectionCancel = 37,
            DocumentNumberManager = 38,
            PIArticles = 39,
            ProductEmployee = 40,
            ProductDescriptions = 41,
            EntityNIF = 42,
            Objects = 43,
            ObjectsNIF = 44,
            Rig = 45,
            ObjectsinProject = 46,
            Location = 47,
            ObjectCategory = 48,
            ObjectSubCategory = 49,
            UserGroup = 50,
            RepeatQuestionsGroup = 51,
            Designation = 52,
            AccessLevel = 53,
            TechnicoType = 54,
            Languages = 55,
            Cluster = 56,
            ClusterObjects = 57,
            FunctionalUsers = 58,
            FunctionalUsersENT = 59,
            FunctionalUsersEST = 60,
            Priority = 61,
            Severity = 62,
            InspectionCode = 63,
            Status = 64,
            ColumnsList = 65,
            /// <summary>
            /// ColumnNames and Products share 66, so they are the same value: comparisons cannot
            /// tell them apart, and ToString of 66 returns only one of the two names.
            /// </summary>
            ColumnNames = 66,
            Products = 66,
            ReportFormat = 67,
            MailTypes = 68,
            ContractTypes = 69,
            AssetCategories = 70,
            EntityCommerical = 71,
            ContractStatus = 72,
            ProducerAssets = 73,
            EntityTypeClient = 74,
            Brand = 75,
            BrandEntities = 76,
            UsersProduct = 77,
            CertificationLevel = 78,
            InspectionResultDisplayText = 79,
            ServiceEmailTemplate = 80,
            AllChecklist = 81,
            ReportTemplate = 82,
            ReportAnswerType = 83,
            Bookmarks = 84,
            InspectionResult = 85,
            DocumentType = 86,
            GroupByColumns = 87,
            KPIIndicator = 88,
            KPItypes = 89,
            FileTypes = 90,
            PredefinedCmnts = 91,
            TemplateCheckList = 92,
            ResponseType = 93,
            ScannerType = 94,
            ParentObject = 95,
            DynamicPanel = 96,
            TaskType = 97,
            GenericReportList = 98,
            ComponentType = 99,
            AllComponentTypes = 100,
            AllAsset = 101,
            AttributesFamily = 102,
            CertificationLevelPortal = 103,
            BPMTask = 104,
            InspectionProduct = 105,
            PeriodicType = 106,
            ObjectGroupAttribute = 107,
            OrgHierarchyType = 108,
            OrgHierarchy = 109,
            BPMDefinition = 110,
            OrgHierarchyByType = 111,
            StatusGroupInformation = 112,
            UserGroupUsers = 113,
            ProductUserEntity = 114,
            TaskWorkflow = 115,
            EscalationWorkflow = 116,
            AuditEmployees = 117,
            DocumentValueType = 118,
            DocNoType = 119,
            ComparisonType = 120,
            SubTaskCategory = 121,
            HorizondalDeployment = 122,
            NCClassification = 123,
            Branch = 124,
            InspectionProducts = 125,
            ProductswithoutNc = 126,
            ActivityStatusInformation = 127,
            AllProductChecklist = 128,
            AllEntityProduct = 129,
            /// <summary>
            /// Declared out of numeric order; 130 is at the end, so new entries must check for used
            /// numbers and not just take the next line.
            /// </summary>
            EmailTemplateDescriptions = 131,
            TaskTypes = 132,
            StatusGroupInformationById = 130,
            // The names below are those the lookup callers use; a name that stands for a type
            // above takes its value, the others go on from 133.
            Entity_Type = EntityType,
            /// <summary>
            /// Each alias takes the number of the member it names; here Object and Objects are both
            /// 43, so Enum.Parse on either name gives the same value, while ToString of 43 yields
            /// only one of them.
            /// </summary>
            Object = Objects,
            Object_NIF = ObjectsNIF,
            /// <summary>
            /// Object_NIF, ObjectNIF and ObjectsNIF are three names for 44; a switch can hold only
            /// one case label for that value.
            /// </summary>
            ObjectNIF = ObjectsNIF,
            ObjectsInProject = ObjectsinProject,
            RepeatQuestionsGroups = RepeatQuestionsGroup,
            Designations = Designation,
            AccessLevels = AccessLevel,
            EquipmentTypes = EquipmentType,
            EquipmentSerialNo = EquipmentSerialNumber,
            Checklist = CheckList,
            MailType = MailTypes,
            ContractType = ContractTypes,
            AssetCategory = AssetCategories,
            ProducerAsset = ProducerAssets,
            BrandEntity = BrandEntities,
            Statusinformation = StatusInformation,
            KPIIndicators = KPIIndicator,
            KPITypes = KPItypes,
            PredefinedComments = PredefinedCmnts,
            ScannerTypes = ScannerType,
            ParentObjects = ParentObject,
            BPMTasks = BPMTask,
            EmailTemplatedescription = EmailTemplateDescriptions,
            /// <summary>
            /// CLIENT differs from Client only in letter case; C# treats them as separate names,
            /// and both are 1.
            /// </summary>
            CLIENT = Client,
            RIG = Rig,
            Employee = Employees,
            /// <summary>
            /// Nature and Natureza are both 8.
            /// </summary>
            Nature = Natureza,
            /// <summary>
            /// From here the values run one apart, from 133 up to 236, and none repeats a number
            /// used above.
            /// </summary>
            NIF = 133,
            CANCELLATIONGROUP = 134,
            CANCELLATION = 135,
            CHEMPToUser = 136,
            AuditorPAtoUser = 137,
            Type = 138,
            ProductEntity = 139,
            InstallationType = 140,
            InspectionTyoe = 141,
            ProjectCodes = 142,
            TechnicianType = 143,
            /// <summary>
            /// UserGroups is 144, not an alias of UserGroup (50). Code that checks for one of them
            /// does not match the other, and the same holds for pairs such as TaskType (97) and
            /// TaskTypes (132).
            /// </summary>
            UserGroups = 144,
            FunctionalUsersInEntity = 145,
            FunctionalUsersInEstablishment = 146,
            TaskCategory = 147,
            TaskPriority = 148,
            TaskSeverity = 149,
            chkInspectionType = 150,
            UserInspection = 151,
            EntityInspectionType = 152,
            AddProductinNC = 153,
            ReportList = 154,
            QuestionResultType = 155,
            ClientEntityType = 156,
            ClientCommercial = 157,
            PortalCertificationLevel = 158,
            MailTemplate = 159,
            ActiveChecklist = 160,
            ActiveChecklistProductional = 161,
            ReportResultType = 162,
            ApproveResultType = 163,
            CancelGroup = 164,
            CancelReason = 165,
            KPIFileTypes = 166,
            CheckListTemplate = 167,
            GenericReports = 168,
            ActiveComponents = 169,
            AllComponents = 170,
            DynamicAttributesFamilies = 171,
            AssetMaster = 172,
            UserInspectionType = 173,
            Structure = 174,
            ChildOrganizationHierarchy = 175,
            OrganizationHierarchy = 176,
            ActiveStatusGroup = 177,
            UserGroupWiseUsers = 178,
            StatusGroup = 179,
            WorkflowTask = 180,
            EscalationWorkflowTask = 181,
            HorizontalDeploymentGroup = 182,
            NonConformityClassification = 183,
            ResultValueType = 184,
            ReportDocumentType = 185,
            BranchWiseType = 186,
            ScoreServerity = 187,
            CorrectiveActionGroup = 188,
            CorrectiveActionsConfig = 189,
            ImportType = 190,
            EmailTemplate = 191,
            LetterTemplate = 192,
            /// <summary>
            /// MailType1 is 193, apart from MailType, which is 68 through MailTypes.
            /// </summary>
            MailType1 = 193,
            LetterMailReceiver = 194,
            PI_AddressType = 195,
            Localidade = 196,
            ImportDate = 197,
            InspectionResultMailType = 198,
            ScheduleName = 199,
            CommercializerEntity = 200,
            EntityEmployeeInProduct = 201,
            InvoicePaymentType = 202,
            CertificateStatus = 203,
            CertificateShareOptions = 204,
            Assessments = 205,
            CompanyScop = 206,
            EstablishmentLID = 207,
            EstablishmentCompanyScop = 208,
            LocationMaster = 209,
            Zipcode = 210,
            Service = 211,
            EmployeeGPT = 212,
            Analist = 213,
            Engineers = 214,
            TaskStatus = 215,
            PITaskType = 216,
            NonInvoiceReason = 217,
            /// <summary>
            /// This member of LookupTypes is 218. It is a different thing from the nested
            /// Priorities enum below, which has its own members and values.
            /// </summary>
            Priorities = 218,
            Repair = 219,
            Email = 220,
            PIContractType = 221,
            PIAssetCategory = 222,
            PIAsset = 223,
            PIContractStatus = 224,
            MasterServiceType = 225,
            MasterServiceTypeByLanguage = 226,
            PIEntityType = 227,
            PIClient = 228,
            Manufacturer = 229,
            RequestType = 230,
            PITechnicalProblem = 231,
            AssetServiceType = 232,
            BusinessVerticalLID = 233,
            BusinessVertical = 234,
            PIActionContract = 235,
            /// <summary>
            /// 236 is the highest value, so 237 is the next unused number.
            /// </summary>
            PITypeAction = 236
        }

        /// <summary>
        /// The enum type ScannerType is distinct from LookupTypes.ScannerType, which is 94; the two
        /// share a name only.
        /// </summary>
        public enum ScannerType
        {
            QR = 1,
            /// <summary>
            /// No explicit value, so it is 2, one after QR; inserting a member before it would
            /// shift it.
            /// </summary>
            LPR
        }

        /// <summary>
        /// No member is 0, so a default Priorities value matches none of High, Medium or Low.
        /// </summary>
        public enum Priorities
        {
            High = 1,
            /// <summary>
            /// Medium is 2 and Low is 3, counted up from High = 1; reordering the members changes
            /// the stored values.
            /// </summary>
            Medium,
            Low,
        }

        /// <summary>
        /// Distinct from LookupTypes.Severity (62) and TaskSeverity (149); these are codes within a
        /// severity list, not list kinds.
        /// </summary>
        public enum Severities
        {
            Critical = 1,
            /// <summary>
            /// Major is 2 and Minor is 3; member order sets the values.
            /// </summary>
            Major,
            Minor,
        }

        /// <summary>
        /// Both values are explicit, so reordering these two members does not change what is
        /// stored.
        /// </summary>
        public enum SubTaskCategory
        {
            RootCauseCorrectiveAction = 1,
            ImmediateAction = 2
        }
        /// <summary>
        /// Contract is 1 and Candidature is 2; a default value of 0 is neither.
        /// </summary>
        public enum ContractStatus
        {
            Contract = 1,
            /// <summary>
            /// Implicitly 2.
            /// </summary>
            Candidature
        }
        /// <summary>
        /// Values are approximate day counts; for example Quartely is 90 and Yearly is 360, not
        /// calendar lengths.
        /// </summary>
        public enum PeriodicType
        {
            /// <summary>
            /// The numbers are usable as day counts, so twelve Monthly steps cover 360 days, five
            /// short of a 365-day year.
            /// </summary>
            Daily = 1,
            Weekly = 7,
            Monthly = 30,
            Quartely = 90,
            Semestrely = 180,
            Yearly = 360
        }

        /// <summary>
        /// The text shown for the row; Value is the key stored or passed back.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Long, wide enough for any key from the lookup types above.
        /// </summary>
        public long Value { get; set; }

        /// <summary>
        /// Nullable, so null (not stated) stays distinct from false (explicitly not the default).
        /// </summary>
        public bool? IsDefault { get; set; }

        /// <summary>
        /// A free string beside the LookupTypes enum; nothing here ties the two together.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Null when the row has no parent row.
        /// </summary>
        public long? ParentId { get; set; }

        /// <summary>
        /// Extra text beside Description; nothing here requires it to be set.
        /// </summary>
        public string SubDescription { get; set; }

        /// <summary>
        /// A general-purpose text field; its meaning depends on the list it comes from.
        /// </summary>
        public string Attribute1 { get; set; }
        /// <summary>
        /// Non-nullable, so a row with no category reads as 0.
        /// </summary>
        public int Category_ID { get; set; }
        /// <summary>
        /// A second key and its text carried beside Value (such as the employee of an entity).
        /// </summary>
        public int SubId { get; set; }
        /// <summary>
        /// Holds the text for SubId, as Description does for Value; it stays null when SubId is
        /// unset, while SubId reads as 0.
        /// </summary>
        public string SubIdDescription { get; set; }
    }

    /// <summary>
    /// Like Lookup, but IsDefault is non-nullable and the row also carries its own default-answer
    /// key.
    /// </summary>
    public class DefaultAnswersLookup
    {
        /// <summary>
        /// The text shown for the default answer.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The answer key; it is long, like Lookup.Value.
        /// </summary>
        public long Value { get; set; }

        /// <summary>
        /// False when unset, so a missing flag and an explicit false cannot be told apart.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Free text, as in Lookup.Type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// A separate key from Value, so a row carries both the answer key and the key of its
        /// default-answer record.
        /// </summary>
        public long ID_DefaultAnswers { get; set; }
    }
}
