/*
 * Holds a budget plan header and its value rows. BudgetPlans carries period, establishment,
 * cluster, file and audit fields, and owns a list of BudgetPlanValues. Each value row points back
 * to its plan through ID_PI_BudgetPlan.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class BudgetPlans
    {
        public long ID { get; set; }
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<long> ID_PI_Cluster { get; set; }
        public Nullable<int> Month { get; set; }
        public Nullable<long> ParentID { get; set; }
        /// <summary>
        /// Year is a required int while Month is nullable, so a plan can carry a year with no
        /// month; Quarter is free text.
        /// </summary>
        public int Year { get; set; }
        public string EstablishmentName { get; set; }
        public string Quarter { get; set; }
        public string CommisionPlan { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string FileName { get; set; }
        public int ERPIntegrationCount { get; set; }
        /// <summary>
        /// Null until assigned, so callers must create the list before adding values to it.
        /// </summary>
        public List<BudgetPlanValues> lstBudgetPlanValues { get; set; }
    }

    public class BudgetPlanValues
    {
        public long ID { get; set; }
        public long ID_PI_BudgetPlan { get; set; }
        public long ID_PI_Entity { get; set; }
        public long ID_PI_Establishment { get; set; }
        /// <summary>
        /// Decimal, so percentages and amounts keep exact base-10 values without binary
        /// floating-point rounding.
        /// </summary>
        public decimal QR_Percentage { get; set; }
        public string ClusterName { get; set; }
        public decimal V1 { get; set; }
        public decimal V2 { get; set; }
        public decimal Commission { get; set; }
    }
}
