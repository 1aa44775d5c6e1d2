/*
 * Business layer for score configuration rows, each public method wrapping one call to the
 * DLGYRScoreConfiguration instance built in the constructor and mapping between the
 * LORLARIA.Entity type callers use and the LORLARIA.Data row the data layer stores. Listing first
 * resolves a business vertical, then filters and pages in memory. Reading by ID copies a row into
 * a new entity, and saving picks insert or update from the ID. Deleting removes a looked-up row.
 * Every method rethrows WebFaultException<ExceptionContainer> unchanged and wraps any other
 * exception through ExceptionContainer.PIException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using LORLARIA.Data;
using PI.Utilities;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLGYRScoreConfiguration
    {
        private readonly IDLGYRScoreConfiguration _IDLGYRScoreConfiguration;

        public BLGYRScoreConfiguration()
        {
            _IDLGYRScoreConfiguration = new DLGYRScoreConfiguration();
        }

        /// <summary>
        /// Example: if the search matches 50 rows and 12 carry ID_ReportConfig, jtStartIndex 10
        /// with jtPageSize 10 gives RecordCount 12 and a page of 2 rows. A start index past the
        /// filtered rows gives an empty list.
        /// </summary>
        public List<LORLARIA.Entity.PI_DORBEBEXScoreConfiguration> GetAllDORBEBEXScoreConfigurationPaging(long ID_ReportConfig,int ClientID, long VerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                BLBusinessVerticals blBusinessVerticals = new BLBusinessVerticals();
                // ClientID and VerticalId are turned into the business vertical ID that the data
                // layer filters by; the raw VerticalId is not passed on.
                var businessVerticalId = blBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);
                // The report-config filter runs on the whole sorted list, and RecordCount and the
                // page are taken from the filtered rows.
                var configurations = _IDLGYRScoreConfiguration.GetAllDORBEBEXScoreConfigurationPaging(businessVerticalId, Search, 0, int.MaxValue, jtSorting, ref RecordCount).Where(a => a.ID_PI_ClientReportsConfig == ID_ReportConfig).ToList();
                RecordCount = configurations.Count;
                return configurations.Skip(jtStartIndex).Take(jtPageSize).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Without this clause the general catch below would also catch these faults and
                // wrap them a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllTaskStatusPaging");
            }
        }

        public LORLARIA.Entity.PI_DORBEBEXScoreConfiguration GetDORBEBEXScoreConfigurationbyID(int ID)
        {
            try
            {
                if (ID > 0)
                {
                    // If no row has this ID, reading its properties below throws, and the general
                    // catch wraps that exception.
                    var objTaskStatus = _IDLGYRScoreConfiguration.GetDORBEBEXScoreConfigurationbyID(ID);

                    return new LORLARIA.Entity.PI_DORBEBEXScoreConfiguration {
                        ID = objTaskStatus.ID,
                        Color = objTaskStatus.Color,
                        CreatedDate = objTaskStatus.CreatedDate,
                        CreatedUserID = objTaskStatus.CreatedUserID,
                        Description = objTaskStatus.Description,
                        ID_PI_ComparisonType = objTaskStatus.ID_PI_ComparisonType,
                        ModifiedUserID = objTaskStatus.ModifiedUserID,
                        ModifiedDate = objTaskStatus.ModifiedDate,
                        ScoreConfigurationType = objTaskStatus.ScoreConfigurationType,
                        value1 = objTaskStatus.value1,
                        value2 = objTaskStatus.value2
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid Task Status ID", "GetTaskStatusbyID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTaskStatusbyID");
            }

        }
        /// <summary>
        /// Inserts or updates one configuration row and returns its ID. When the incoming ID finds
        /// no stored row, a new data object is filled instead. The branch is chosen from the ID
        /// alone, so an ID above 0 with no stored row still goes to Update.
        /// </summary>
        public long SaveDORBEBEXConfiguration(LORLARIA.Entity.PI_DORBEBEXScoreConfiguration objConfigurationData)
        {
            try
            {
                var objTaskStatus = _IDLGYRScoreConfiguration.GetDORBEBEXScoreConfigurationbyID(objConfigurationData.ID);

                if (objTaskStatus == null)
                {
                    objTaskStatus = new LORLARIA.Data.PI_DORBEBEXReportConfiguration();

                }
                objTaskStatus.ID = objConfigurationData.ID;
                objTaskStatus.Color = objConfigurationData.Color;
                // The modified pair is copied from the input first; the created pair is copied
                // only for new rows, so updates keep the stored values. Only the pair for the
                // current branch is then overwritten.
                if (objTaskStatus.ID <= 0)
                {
                    objTaskStatus.CreatedDate = objConfigurationData.CreatedDate;
                    objTaskStatus.CreatedUserID = objConfigurationData.CreatedUserID;
                }
                objTaskStatus.Description = objConfigurationData.Description;
                // A null comparison type on the entity is stored as 0.
                objTaskStatus.ID_PI_ComparisonType = objConfigurationData.ID_PI_ComparisonType.GetValueOrDefault();
                objTaskStatus.ModifiedUserID = objConfigurationData.ModifiedUserID;
                objTaskStatus.ModifiedDate = objConfigurationData.ModifiedDate;
                objTaskStatus.ScoreConfigurationType = objConfigurationData.ScoreConfigurationType;
                objTaskStatus.value1 = objConfigurationData.value1;
                objTaskStatus.value2 = objConfigurationData.value2;
                // GetAllDORBEBEXScoreConfigurationPaging filters on this value, so a row saved
                // with a different report config is not listed under that one.
                objTaskStatus.ID_PI_ClientReportsConfig = objConfigurationData.ID_PI_ClientReportsConfig;

                if (objTaskStatus.ID > 0)
                {
                    // Updates stamp the server's local time, replacing any ModifiedDate copied
                    // from the input.
                    objTaskStatus.ModifiedDate = DateTime.Now;
                    objTaskStatus.ModifiedUserID = objConfigurationData.ModifiedUserID;
                    _IDLGYRScoreConfiguration.Update(objTaskStatus);
                }
                else
                {
                    // Inserts stamp the server's local time as the creation date; ModifiedDate
                    // keeps whatever value came from the input.
                    objTaskStatus.CreatedDate = DateTime.Now;
                    objTaskStatus.CreatedUserID = objConfigurationData.CreatedUserID;
                    _IDLGYRScoreConfiguration.InsertData(objTaskStatus);
                }
                // The ID is read after the data call, so for an insert the caller gets whatever ID
                // InsertData leaves on the object.
                return objTaskStatus.ID;
            }

            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveDORBEBEXConfiguration");
            }
        }


        /// <summary>
        /// Returns true after removing the row; a missing row throws Record not Found, so the
        /// method returns true or throws, never false.
        /// </summary>
        public bool DeleteDORBEBEXConfiguration(int ID)
        {
            try
            {
                LORLARIA.Data.PI_DORBEBEXReportConfiguration objTaskStatus = new LORLARIA.Data.PI_DORBEBEXReportConfiguration();

                objTaskStatus = _IDLGYRScoreConfiguration.GetDORBEBEXScoreConfigurationbyID(ID);

                if (objTaskStatus != null)
                {
                    _IDLGYRScoreConfiguration.Remove(objTaskStatus);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteTaskStatus");
                }
            }

            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteTaskStatus");
            }
        }
    }
}
