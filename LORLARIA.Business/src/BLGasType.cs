/*
 * Business logic for gas type records. It maps PI_GasType rows from the IDLPIGasType data layer
 * into GasType objects for paged lists and single reads, including the IsActive flag and the audit
 * fields. It saves a GasType as an insert or an update with creation or modification stamps, and
 * deletes a record only when no dependents exist and the row is found. A single data layer
 * instance, made in the constructor, serves all calls. Other exceptions are wrapped with the
 * method name, while WebFaultException<ExceptionContainer> passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using PI.Connector;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using System.Data.SqlClient;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using CH.Data;
using System.Data;

namespace LORLARIA.Business
{
    public class BLGasType
    {
        /// <summary>
        /// Assigned only in the constructor, so every method here works against a DLPIGasType.
        /// </summary>
        private readonly  IDLPIGasType _IDLPIGasType;

        public BLGasType()
        {
            _IDLPIGasType = new DLPIGasType();
        }

        /// <summary>
        /// Get all GasTypes
        /// </summary>
        /// <param name="jtStartIndex">start index value</param>
        /// <param name="jtPageSize">pagesize value</param>
        /// <returns>All GasTypes</returns>
        public List<GasType> GetAllGasTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            // The specific catch must stay ahead of the general one, otherwise faults already
            // carrying an ExceptionContainer would be wrapped a second time.
            try
            {
                // The data layer fills the caller's total through the ref RecordCount. Each row
                // keeps its IsActive flag and audit fields in the mapped result.
                return _IDLPIGasType.GetAllGasTypesPaging(ClientID,Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new GasType
                {
                    ID = a.ID,
                    ClientID = a.ClientID,
                    Description = a.Description,
                    IsActive = a.IsActive,
                    CreationDate=a.CreationDate,
                    CreatorUserId=a.CreatorUserId,
                    ModifiedDate=a.ModifiedDate,
                    ModifierUserId=a.ModifierUserId,
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllGasTypesPaging"); }
        }

        /// <summary>
        /// Get GasTypebyid
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns>Get GasTypebyid</returns>
        public GasType GetGasTypebyID(int ID)
        {
            try
            {
                
                // IDs of zero or below throw a fixed, untranslated message. When the row is
                // missing, the reads below throw, and the error is wrapped as a GetGasTypebyID
                // failure.
                if (ID > 0)
                {
                    PI_GasType gasTypeValue = _IDLPIGasType.GetGasTypebyID(ID);
                    return new GasType
                    {
                        ClientID = gasTypeValue.ClientID,
                        ID = gasTypeValue.ID,
                        IsActive = gasTypeValue.IsActive,
                        Description = gasTypeValue.Description,
                        CreatorUserId=gasTypeValue.CreatorUserId,
                        CreationDate= gasTypeValue.CreationDate,
                        ModifierUserId= gasTypeValue.ModifierUserId,
                        ModifiedDate=gasTypeValue.ModifiedDate
                    };
                }
                else
                    throw ExceptionContainer.PIException("Invalid GasType ID", "GetGasTypebyID");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetGasTypebyID"); }
        }

        /// <summary>
        /// Save GasType Details
        /// </summary>
        /// <param name="objGasType">GasType Values</param>
        /// <returns>ID</returns>
        public long SaveGasType(GasType objGasType)
        {
            try
            {
                // A description of only spaces counts as empty. A null description throws here and
                // is wrapped.
                if (objGasType.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing","Please fill the Mandatory Fields"), "SaveGasType");

                // A null ClientID is checked as client 0. Any duplicate count above zero aborts
                // the save before a row is fetched.
                if (_IDLPIGasType.CheckDuplicateRecords(objGasType.ClientID.GetValueOrDefault(), objGasType.ID, objGasType.Description) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords","Record already exists.. Please try another value"), "SaveGasType");

                // The data layer is called directly, so ID 0 is not rejected. A missing row yields
                // a new entity that the branch below will insert.
                PI_GasType objGasTypeValue = _IDLPIGasType.GetGasTypebyID(objGasType.ID);
                if (objGasTypeValue == null)
                    objGasTypeValue = new PI_GasType();

                objGasTypeValue.ID = objGasType.ID;
                objGasTypeValue.Description = objGasType.Description;
                objGasTypeValue.ClientID = objGasType.ClientID;
                // IsActive is copied on both paths, so a save can also switch a gas type on or
                // off.
                objGasTypeValue.IsActive = objGasType.IsActive;
                
                // An ID above zero means update, with ModifiedDate set to the server's local time
                // and the modifier taken from the caller. Otherwise the row is inserted with the
                // creation pair.
                if (objGasTypeValue.ID > 0)
                {
                    objGasTypeValue.ModifiedDate = DateTime.Now;
                    objGasTypeValue.ModifierUserId = objGasType.ModifierUserId;
                    _IDLPIGasType.Update(objGasTypeValue);
                }
                else
                {
                    objGasTypeValue.CreationDate = DateTime.Now;
                    objGasTypeValue.CreatorUserId = objGasType.CreatorUserId;
                    // On insert the modification pair is cleared explicitly, so a new gas type
                    // never carries the modifier the caller sent.
                    objGasTypeValue.ModifiedDate = null;
                    objGasTypeValue.ModifierUserId = null;
                    _IDLPIGasType.InsertData(objGasTypeValue);
                }
                // Returns the ID held by the entity after the data call, so for inserts it
                // reflects what InsertData leaves on the object.
                return objGasTypeValue.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveGasType"); }
        }

        public bool DeleteGasType(int ID)
        {
            try
            {
                // Removal happens only when the dependency count is exactly zero. Any other count
                // throws the dependency message, and a missing row throws Record not Found.
                if (_IDLPIGasType.CheckDependencyRecords(ID) == 0)
                {
                    PI_GasType gasTypeObj = new PI_GasType();
                    gasTypeObj = _IDLPIGasType.GetGasTypebyID(ID);
                    if (gasTypeObj != null)
                    {           
                        _IDLPIGasType.Remove(gasTypeObj);
                        return true;
                    }
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound","Record not Found"), "DeleteGasType");
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords","Dependency records found.. Unable to delete"), "DeleteGasType");

            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteGasType"); }
        }
    }
}
