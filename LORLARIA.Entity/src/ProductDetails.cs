/*
 * Four data-only classes with auto-properties and no behaviour: ProductDetails carries product
 * settings and owns a list of ProfileImages entries, ProjectBasics carries project fields, and
 * ProductWorkflowMappingdetails pairs a product with task and escalation workflow identifiers. No
 * class checks, converts or links values, so any rule about them belongs to the code that fills
 * and reads these objects. Nullable properties let "not set" differ from false or zero.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    /// <summary>
    /// The Nullable&lt;bool&gt; flags here have three states, so callers must treat null apart from
    /// false instead of assuming a default.
    /// </summary>
    public class ProductDetails
    {
        public Nullable<int> dbPIServiceTypeId { get; set; }
      public Nullable<int> dbServiceTypeId { get; set; }
        public string dbDescription { get; set; }
        public string dbProductCode { get; set; }
        public Nullable<bool> isDynamicResultMapping { get; set; }
        public string ResultType { get; set; }
        public Nullable<long> dbID_AttributesFamily { get; set; }
        public Nullable<bool> isProductAsMenu { get; set; }
        public string dbMenuImageUrl { get; set; }
        public Nullable<bool> dbIsTaskproduct { get; set; }
        public Nullable<long> dbTaskNCWorkflowId { get; set; }
        public Nullable<long> dbEscalationNCWorkflowId { get; set; }
        public Nullable<long> dbTaskObservationWorkflowId { get; set; }
        public Nullable<long> dbEscalationObservationWorkflowId { get; set; }
        public Nullable<bool> IsAllUser { get; set; }
        /// <summary>
        /// The list is never created by this class, so it stays null until a caller assigns one;
        /// add to it only after checking or assigning.
        /// </summary>
        public List<ProfileImages> ProfileImages { get; set; }
        
        public Nullable<long> dbEscalationInspectionWorkflowId { get; set; }
        public Nullable<int> rescheduleAuditConfiguration { get; set; }

        public Nullable<bool> isEnableNotification { get; set; }
        public Nullable<bool> dbIsObjectTypeMapping { get; set; }
        public string dbObjectTypes { get; set; }
        
        /// <summary>
        /// ImageName and ImageUrl are separate arrays, both null by default, and nothing here ties
        /// their lengths together; any pairing by index is up to the code that sets them.
        /// </summary>
        public string[] ImageName { get; set; }
        public string[] ImageUrl { get; set; }
    }

    /// <summary>
    /// ID and CheckListExecutionID are plain longs, so an unset entry reads as 0 rather than null.
    /// </summary>
    public class ProfileImages
    {
        public string ImagePath { get; set; }
        public long ID { get; set; }
        public string ImageName { get; set; }
        public long CheckListExecutionID { get; set; }
        public string DocumentName { get; set; }
        public bool IsAnnexureReport { get; set; }
    }

    public class ProjectBasics
    {
        public long ProjectId { get; set; }

        public string ProjectName { get; set; }

        public string ProjectShortName { get; set; }


        public Nullable<int> ClientId { get; set; }

        /// <summary>
        /// StartDate and the later startDate differ only by letter case and are two separate
        /// properties, so setting one leaves the other unchanged.
        /// </summary>
        public Nullable<System.DateTime> StartDate { get; set; }

        public Nullable<int> CreatorUserId { get; set; }

        public Nullable<System.DateTime> CreationDate { get; set; }

        public Nullable<int> ModifierUserId { get; set; }

        public Nullable<System.DateTime> ModifiedDate { get; set; }

        public Nullable<long> EntityId_PI_Entity { get; set; }
        public string EntityName { get; set; }

        public Nullable<System.DateTime> RequestDate { get; set; }
        public Nullable<int> PIServiceTypeID { get; set; }

        public Nullable<int> StatusID_PI_StatusInformation { get; set; }


        public string ProjectCode { get; set; }


        public Nullable<System.DateTime> PreferencedDate { get; set; }

        public Nullable<long> ID_PI_GasType { get; set; }

        /// <summary>
        /// These plain bools read as false when unset, unlike the nullable fields around them.
        /// </summary>
        public bool IsTaxadeUrgencia { get; set; }


        public bool IsTraducao { get; set; }

        public bool IsRelatorioProjectLevel { get; set; }

        public string ProjectObservations { get; set; }

        public Nullable<int> GestorCommercialId { get; set; }
        public string ProductName { get; set; }
        #region SpokeInteraction

        public Nullable<long> ID_PI_BPMDefinition { get; set; }

        #endregion

        public Nullable<System.DateTime> startDate { get; set; }

        public string Checklist { get; set; }

        public string ModifiedUserName { get; set; }

       public  string WBSName { get; set; }
       public long WBSId { get; set; }

       public Nullable<long> Typeofaudit { get; set; }
       public string scopeofAudit { get; set; }
    }

    /// <summary>
    /// The user ids and dates are not nullable, so an unset mapping reads 0 and DateTime.MinValue,
    /// while the three workflow and task-type ids may be null.
    /// </summary>
    public class ProductWorkflowMappingdetails
    {
        public long ID { get; set; }
        public Int32 ProductID { get; set; }
        public Nullable<long> ID_PI_TaskType { get; set; }
        public Nullable<long> ID_PI_TaskWorkFlow { get; set; }
        public Nullable<long> ID_PI_EscalationWorkFlow { get; set; }
        public string TaskType { get; set; }
        public string WorkflowDescription { get; set; }
        public string EscalationDescription { get; set; }
        public Int32 CreatedUserId { get; set; }
        public DateTime CreatedDate { get; set; }
        public Int32 ModifiedUserId { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
  
}
