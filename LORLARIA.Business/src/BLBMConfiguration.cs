/*
 * Reads and writes one set of BM configuration values through the data layer, converting between
 * the data record and the entity. GetBMConfigurationValues fetches the stored record, substitutes
 * an ID 0 record when none exists and turns null day counts into 0. SaveBMConfigurationValues
 * fetches the same record and overwrites its fields from the entity. It then updates the record
 * when its ID is positive and inserts it otherwise. Both methods rethrow WebFaultException
 * unchanged and wrap any other exception through ExceptionContainer.PIException, labelled with the
 * method name.
 */
using LORLARIA.Entity;
using System;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLBMConfiguration
    {
        /// <summary>
        /// Data access object created in the constructor; every read and write in both methods goes
        /// through it.
        /// </summary>
        private readonly LORLARIA.Data.IDLBMConfiguration _dlBMConfiguration;

        /// <summary>
        /// BL Constructor
        /// </summary>
        public BLBMConfiguration()
        {
            this._dlBMConfiguration = new LORLARIA.Data.DLBMConfiguration();
        }

        /// <summary>
        /// Gets the configuration values
        /// </summary>
        /// <returns>Configuration values</returns>
        public BMConfiguration GetBMConfigurationValues()
        {
            try
            {
                LORLARIA.Data.BM_Configuration item = _dlBMConfiguration.GetConfigurationValues();
                // With no stored record, a blank record with ID 0 stands in, so the caller gets
                // zeros and the record's default owner and contract-type values instead of null.
                // ID 0 tells the caller that nothing is saved yet.
                if (item == null)
                {
                    item = new LORLARIA.Data.BM_Configuration();
                    item.ID = 0;
                }

                BMConfiguration objConfigValues = new BMConfiguration()
                {
                    ID = item.ID,
                    SignaturePossibleDays = !item.SignaturePossibleDays.HasValue ? 0 : item.SignaturePossibleDays.Value,
                    CandidaturePossibleDays = !item.CandidaturePossibleDays.HasValue ? 0 : item.CandidaturePossibleDays.Value,
                    ContractValidDays = !item.ContractValidDays.HasValue ? 0 : item.ContractValidDays.Value,
                    SealRemovalDays = !item.SealRemovalDays.HasValue ? 0 : item.SealRemovalDays.Value,
                    ID_PI_Entity_Owner = item.ID_PI_Entity_Owner,
                    ID_PI_ContractType = item.ID_PI_ContractType
                };
                return objConfigValues;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> exBMConfigInfo)
            {
                // Faults already in the service fault format pass through as they are, so the
                // general handler below does not wrap them a second time.
                throw exBMConfigInfo;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetBMConfigurationValues");
            }
        }
        public long SaveBMConfigurationValues(LORLARIA.Entity.BMConfiguration objConfigValues)
        {
            try
            {
                LORLARIA.Data.BM_Configuration item = _dlBMConfiguration.GetConfigurationValues();
                if (item == null)
                {
                    item = new LORLARIA.Data.BM_Configuration();
                }
                item.ID = item.ID;
                item.CandidaturePossibleDays = objConfigValues.CandidaturePossibleDays;
                item.SignaturePossibleDays = objConfigValues.SignaturePossibleDays;
                item.ContractValidDays = objConfigValues.ContractValidDays;
                item.SealRemovalDays =objConfigValues.SealRemovalDays;
                item.ID_PI_ContractType = objConfigValues.ID_PI_ContractType;
                item.ID_PI_Entity_Owner = objConfigValues.ID_PI_Entity_Owner;

                // A positive ID means the record came from storage, so it is updated with the
                // modifier fields. A missing record keeps ID 0 and is inserted with the creator
                // fields. Only the audit pair for the chosen branch is copied from the entity.
                if (item.ID > 0)
                {
                    item.ModifiedDate = objConfigValues.ModifiedDate;
                    item.ModifiedUserId = objConfigValues.ModifierUserId;
                    _dlBMConfiguration.UpdateData(item);
                }
                else
                {
                    item.CreatedDate = objConfigValues.CreationDate;
                    item.CreatedUserId = objConfigValues.CreatorUserId;
                    _dlBMConfiguration.InsertData(item);
                }
                // Returns the record's ID as it stands after the data-layer call; for an update
                // this is the existing ID.
                return item.ID;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> exBMConfigInfo)
            {
                throw exBMConfigInfo;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveBMConfigurationValues");
            }
        }
    }
}
