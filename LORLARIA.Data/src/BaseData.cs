using CH.Business;
using LORLARIA.Entity;
using System;
using System.Data.Common;
using System.Linq;

namespace LORLARIA.Data
{
    public class BaseData
    {     
        /// <summary>
        /// Provide current date time
        /// </summary>
        public static DateTime GetCurrentDateTime(int ClientID)
        {
            try
            {
                string TimeZone = string.Empty;
                // A ClientID of zero or less skips the lookup, leaving TimeZone empty so server
                // local time is returned.
                if (ClientID > 0)
                {
                    using (pidevEntities context = new pidevEntities())
                    {
                        // Only the first matching settings row is used; a missing row or a null
                        // TimeZone also falls back to server time.
                        TimeZone = context.PI_EnterpriseSettings.Where(a => a.ClientID_CH_tblClientBasic == ClientID).Select(a => a.TimeZone).FirstOrDefault();
                    }
                }
                DateTime currentDateTime = DateTime.Now;

                if (!string.IsNullOrEmpty(TimeZone))
                {
                    TimeZoneInfo TZ = TimeZoneInfo.FindSystemTimeZoneById(TimeZone);
                    // DateTime.Now is server local time, so it is moved to UTC before conversion;
                    // ConvertTimeFromUtc rejects a value whose Kind is Local.
                    return TimeZoneInfo.ConvertTimeFromUtc(currentDateTime.ToUniversalTime(), TZ);
                }
                else
                {
                    return DateTime.Now;
                }
            }
            catch (Exception)
            {
                // An unknown time zone id, a failed query or any other error falls back to server
                // local time rather than throwing to the caller.
                return DateTime.Now;
            }
        }

        #region Enumerator

        /// <summary>
        /// Attribute Families
        /// </summary>
        public enum AttributeFamily
        {
            /// <summary>
            /// Values are set explicitly and may be stored or compared as integers, so keep
            /// existing numbers unchanged when adding members.
            /// </summary>
            Entity= 0,
            Object=1,
            Project=2,
            ProjectObject=3,
            Schedule=4,
            Contracts=5,
            Assets=6,
            ContractAssets=7,
            DynamicAttribute=8,
            TaskManager =9,
            TaskDetails = 10,
            SubTask = 11,
            // Other names the business layer uses for the families above; they share the value,
            // so the data layer reads the same tables for them.
            Establishment = Object,
            InvoiceObject = Object,
            InvoiceEntity = Entity,
            Process = Project,
            AssetMaster = Assets,
            // Families of their own, told apart by their attribute code.
            EquipmentPool = 12,
            POOBJECT = 13,
            PersonStaticData = 14,
            PersonCommonData = 15,
            TEMPLATE_MANAGEMENT = 16,
            T_D_MANAGEMENT = 17,
            INTERNAL_ENTITIES = 18,
            INTERNAL_OBJECTS = 19,
            STATIC_DATA_ACTIONS = 20,
            Action = 21,
            CommonAction = 22
        }

        public enum OperationalChart
        {            
            Demands,
            Scheduled,
            Execution
        }
        public enum OperationalChartShowBy
        {            
            InspectionType,
            InspectionStatus
        }
        public enum AttributeColumnType
        {
            All,
            Static,
            Dynamic,
            // Other column types the business layer names; BLAttributes sends no column filter
            // for them, so they list every column as All does.
            Base,
            Basic,
            Custom,
            General,
            Logical_Name,
            SmallTextBox,
            Text
        }
        #endregion

        /// <summary>
        /// Constants that the business layer compares with what the data layer reports.
        /// </summary>
        public class Constants
        {
            public class CommonConstants
            {
                /// <summary>
                /// The message DLADODynamicAttributes throws when the client's dynamic procedure
                /// for the vertical does not exist.
                /// </summary>
                public const string MsgEnterpriceConfigurationIssue = "msg_EnterpriceConfigurationIssue";
            }
        }

        /// <summary>
        /// Enumerations shared with the business layer.
        /// </summary>
        public class Enumeration
        {
            public class DynamicFilter
            {
                /// <summary>
                /// How a list filter column compares its value; NONE applies no condition, IN marks a
                /// column whose value holds the whole condition.
                /// </summary>
                public enum CONDITION
                {
                    NONE = 0,
                    IN = 1
                }
            }
        }
    }
}
