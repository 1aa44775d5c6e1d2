/*
 * Manages contract type master records through one data-access object: a paged list scoped to a
 * business vertical, a lookup by ID, a single save path that either inserts or updates, and a
 * delete guarded by a dependency check. Paging and saving both turn the caller's client and
 * vertical pair into a business vertical ID through BLBusinessVerticals before they call the data
 * layer. Records are copied between the data-layer PI_ContractType and the ContractType entity,
 * and the audit fields are renamed on the way. Each method lets
 * WebFaultException<ExceptionContainer> faults pass unchanged and wraps any other exception with
 * ExceptionContainer.PIException, tagged with the method name.
 */
#region NameSpaces Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.Web;
using System.ServiceModel.Web;
using System.Data;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

#endregion NameSpaces Using

namespace LORLARIA.Business
{
    public class BLContractType
    {
        #region Declarations

        /// <summary>
        /// Data-access object created once in the constructor and shared by every method of this
        /// instance; all reads and writes of contract types go through it.
        /// </summary>
        private readonly IDLPIContractType _IDLPIContractType;

        #endregion Declarations

        #region Constructor

        public BLContractType()
        {
            _IDLPIContractType = new DLPIContractType();
        }

        #endregion Constructor

        #region Paging and Search

        /// <summary>
        /// Gets all ContractType Paging Functionality and Filter option are included.
        /// </summary>
        /// <param name="Search">Enter Phrase to search.</param>
        /// <param name="jtStartIndex">Paging start index.</param>
        /// <param name="jtPageSize">No. of records displayed in the grid on one single page on the grid.</param>
        /// <param name="jtSorting">Enter Column name and Sorting type (Decending or Accending) to sort</param>
        /// <param name="RecordCount">Enter the record count for Paging -- return the no. of record that matches the phrase.</param>
        /// <returns>List of ContractType object.</returns>
        public List<ContractType> GetAllContractTypePaging(int ClientID, long VerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                BLBusinessVerticals objBLBusinessVerticals = new BLBusinessVerticals();
                // The grid is filtered by the business vertical ID resolved from the client and
                // vertical pair, not by either raw value.
                Int64 businessVerticalID = objBLBusinessVerticals.GetBusinessVerticalId(ClientID, VerticalId);
                // The data layer fills RecordCount through an out argument with the number of
                // matching rows, while the returned list holds only the requested page. Each row
                // is projected so that CreatedDate becomes CreationDate, CreatedUserId becomes
                // CreatorUserId and ModifiedUserId becomes ModifierUserId.
                return _IDLPIContractType.GetAllContractTypePaging(businessVerticalID, Search, jtStartIndex, jtPageSize, jtSorting, out RecordCount).Select(a => new ContractType()
                {
                    ID = a.ID,
                    Code = a.Code,
                    Description = a.Description,
                    Active = a.Active,
                    CreationDate = a.CreatedDate,
                    CreatorUserId = a.CreatedUserId,
                    ModifiedDate = a.ModifiedDate,
                    ModifierUserId = a.ModifiedUserId
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults of type WebFaultException<ExceptionContainer> are rethrown as they are,
                // so the general catch below does not wrap them a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllContractTypePaging");
            }
        }

        #endregion Paging and Search

        #region CRUD Operations

        /// <summary>
        /// Method to get ContractType detail by ID
        /// </summary>
        /// <param name="ID">ContractType ID to get Details</param>
        /// <returns>ContractType Details</returns>
        public ContractType GetContractTypebyID(int ID)
        {
            try
            {
                // Only positive IDs reach the data layer; zero or a negative value raises the
                // 'Invalid ContractType ID' fault instead.
                if (ID > 0)
                {
                    PI_ContractType objResult = _IDLPIContractType.GetContractTypebyID(ID);
                    // Copies the data-layer row into the entity, mapping the Created and Modified
                    // columns onto the Creator, Creation, Modifier and Modified properties.
                    ContractType objContractType = new ContractType()
                    {
                        ID = objResult.ID,
                        Code = objResult.Code,
                        Description = objResult.Description,
                        Active = objResult.Active,
                        CreatorUserId = objResult.CreatedUserId,
                        CreationDate = objResult.CreatedDate,
                        ModifierUserId = objResult.ModifiedUserId,
                        ModifiedDate = objResult.ModifiedDate
                    };
                    return objContractType;
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid ContractType ID", "GetContractTypebyID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetContractTypebyID");
            }
        }

        /// <summary>
        /// Method to insert or Update Existing or New ContractType Details.
        /// </summary>
        /// <param name="objContract">ContractType object</param>
        /// <returns></returns>
        public Int64 SaveContractType(ContractType objContractType)
        {
            try
            {
                // The record is rejected only when Code and Description are both blank after
                // trimming. For example, Code 'FT' with an empty Description passes this check.
                if((objContractType.Code.Trim() == String.Empty) && (objContractType.Description.Trim() == String.Empty))
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveContractType");
                }

                // Runs before any write. The record's own ID is sent to the duplicate query
                // together with Code and Description, and any count above zero stops the save.
                if (_IDLPIContractType.CheckDuplicateRecords(objContractType.ID, objContractType.Code, objContractType.Description) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveContractType");
                }

                // An existing row is loaded so that unmapped columns keep their stored values on
                // update; when the lookup yields null, a fresh entity is used instead.
                PI_ContractType objResult = _IDLPIContractType.GetContractTypebyID(objContractType.ID);

                if (objResult == null)
                {
                    objResult = new PI_ContractType();
                }
                BLBusinessVerticals objBLBusinessVerticals = new BLBusinessVerticals();
                // The vertical link is recomputed on every save from the caller's ClientID and
                // VerticalID, so an update can move the record to another business vertical.
                Int64 businessVerticalID = objBLBusinessVerticals.GetBusinessVerticalId(objContractType.ClientID, objContractType.VerticalID);

                objResult.ID = objContractType.ID;
                objResult.Description = objContractType.Description;
                objResult.ID_BusinessVerticals = businessVerticalID;
                objResult.Code = objContractType.Code;
                objResult.Active = objContractType.Active;
                // A positive ID means update and stamps the modifier fields from the server clock.
                // Zero or below means insert and stamps the creator fields instead, so only one
                // pair of audit fields is set per save.
                if (objResult.ID > 0)
                {
                    objResult.ModifiedDate = DateTime.Now;
                    objResult.ModifiedUserId = objContractType.ModifierUserId;
                    _IDLPIContractType.Update(new PI_ContractType[] { objResult });
                }
                else
                {
                    objResult.CreatedDate = DateTime.Now;
                    objResult.CreatedUserId = objContractType.CreatorUserId;
                    _IDLPIContractType.InsertData(objResult);
                }
                // For an insert, this is whatever ID the entity holds after InsertData returns.
                return objResult.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveContractType");
            }
        }

        /// <summary>
        /// Method to delete ContractType after checking proper function.
        /// </summary>
        /// <param name="ID">ContractType ID need to be deleted.</param>
        /// <returns></returns>
        public Boolean DeleteContractType(int ID)
        {
            try
            {
                // Deletion is allowed only when the dependency count is exactly zero; otherwise
                // the dependency fault is raised before the record is even read.
                if (_IDLPIContractType.CheckDependencyRecords(ID) == 0)
                {
                    PI_ContractType objData = new PI_ContractType();
                    objData = _IDLPIContractType.GetContractTypebyID(ID);
                    if (objData != null)
                    {
                        _IDLPIContractType.Remove(new PI_ContractType[] { objData });
                        // This method never returns false, because each failure path throws.
                        return true;
                    }
                    else
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteContractType");
                    }
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteContractType");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteContractType");
            }
        }

        #endregion CRUD Operations

    }
}
