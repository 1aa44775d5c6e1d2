/*
 * Reads and saves one set of project default values, fetched from the data layer with no key. The
 * set holds the gas type, request type, nature and service-type IDs. GetProjectDefaultValues maps
 * the stored row, or an empty entity when none exists. SaveProjectDefaultValuesConfig loads that
 * same row and overwrites its fields. It updates the row when one exists and inserts one
 * otherwise, taking audit dates from the client-specific clock of BaseBusiness.
 */
using System;
using System.ServiceModel.Web;
using LORLARIA.Data;
using CH.Business;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLProjectDefaultValuesConfig 
    {
        private readonly IDLProjectDefaultValuesConfig _IDLProjectDefaultValuesConfig;
        /// <summary>
        /// BaseBusiness instance used only for GetCurrentDateTime with a client ID.
        /// </summary>
        BaseBusiness getDate = new BaseBusiness();
        public BLProjectDefaultValuesConfig()
        {
            _IDLProjectDefaultValuesConfig = new DLProjectDefaultValuesConfig();
        }

        public ProjectDefaultValues GetProjectDefaultValues()
        {
            try
            {
                PI_ProjectDefaultValues objProjectDefaultvalue = _IDLProjectDefaultValuesConfig.GetProjectDefaultValues();
                // With no stored row, an empty entity is mapped, so callers get ID 0 and default
                // field values instead of null.
                if(objProjectDefaultvalue == null)
                {
                    objProjectDefaultvalue = new PI_ProjectDefaultValues();
                }
                // The client ID and audit fields are not copied into the returned object.
                return new ProjectDefaultValues
                {
                    ID = objProjectDefaultvalue.ID,
                    ID_PI_GasType = objProjectDefaultvalue.ID_PI_GasType,
                    ID_PI_RequestType = objProjectDefaultvalue.ID_PI_RequestType,
                    NaturezaId_CH_tblMastNatureza = objProjectDefaultvalue.NaturezaId_CH_tblMastNatureza,
                    PIServiceTypeId_PI_tblMasterServiceType = objProjectDefaultvalue.PIServiceTypeId_PI_tblMasterServiceType,
                    ServiceTypeId_CH_tblMastServiceType = objProjectDefaultvalue.ServiceTypeId_CH_tblMastServiceType

                };
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetProjectDefaultValues");
            }
        }

        # region To Save Project Default Values

        /// <summary>
        /// To Save Project Default Values
        /// </summary>
        /// <param name="objProjectDefaultValues">Project Default Values Details</param>
        /// <returns>Saved Project Default Values ID</returns>
        public long SaveProjectDefaultValuesConfig(ProjectDefaultValues objProjectDefaultValues)
        {
            try
            {
                // Loads the same row that GetProjectDefaultValues returns, so saving changes that
                // row when it exists.
                PI_ProjectDefaultValues objProDefaultValues = _IDLProjectDefaultValuesConfig.GetProjectDefaultValues();

                if (objProDefaultValues == null)
                {
                    objProDefaultValues = new PI_ProjectDefaultValues();
                }
                objProDefaultValues.ID = objProDefaultValues.ID;
                objProDefaultValues.ID_PI_RequestType = objProjectDefaultValues.ID_PI_RequestType;
                objProDefaultValues.NaturezaId_CH_tblMastNatureza = objProjectDefaultValues.NaturezaId_CH_tblMastNatureza;
                objProDefaultValues.ID_PI_GasType = objProjectDefaultValues.ID_PI_GasType;
                objProDefaultValues.PIServiceTypeId_PI_tblMasterServiceType = objProjectDefaultValues.PIServiceTypeId_PI_tblMasterServiceType;
                objProDefaultValues.ServiceTypeId_CH_tblMastServiceType = objProjectDefaultValues.ServiceTypeId_CH_tblMastServiceType;
                // The client ID comes from the input and also selects the clock used for the audit
                // date below.
                objProDefaultValues.ClientID_CH_tblClientBasic = objProjectDefaultValues.ClientID_CH_tblClientBasic;
                
                // An ID above 0 means a row was found, so it gets the modifier date and user and
                // is updated. Otherwise the creator date and user are set and a new row is
                // inserted.
                if (objProDefaultValues.ID > 0)
                {
                    objProDefaultValues.ModifiedDate = getDate.GetCurrentDateTime(objProjectDefaultValues.ClientID_CH_tblClientBasic);
                    objProDefaultValues.ModifierUserId = objProjectDefaultValues.ModifierUserId;
                    _IDLProjectDefaultValuesConfig.UpdateData(objProDefaultValues);
                }
                else
                {
                    objProDefaultValues.CreationDate = getDate.GetCurrentDateTime(objProjectDefaultValues.ClientID_CH_tblClientBasic);
                    objProDefaultValues.CreatorUserId = objProjectDefaultValues.CreatorUserId;
                    _IDLProjectDefaultValuesConfig.InsertData(objProDefaultValues);
                }
                // Returns the ID present on the entity after UpdateData or InsertData.
                return objProDefaultValues.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveProjectDefaultValuesConfig");
            }
        }

        # endregion
    }
}
