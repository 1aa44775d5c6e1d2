/*
 * Business logic for Natureza records. It maps CH_tblMastNatureza rows from the IDLNatureza data
 * layer into Natureza objects, carrying the bookmark text, validity duration and type, and the
 * IsActive flag. It saves a Natureza as an insert or an update, and deletes one only when no
 * dependents exist. One data layer instance from the constructor serves every method. Each method
 * passes WebFaultException<ExceptionContainer> on unchanged and wraps other errors with its own
 * name.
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
    public class BLNatureza
    {
        /// <summary>
        /// Set once in the constructor, so every method uses a DLNatureza.
        /// </summary>
        private readonly IDLNatureza _IDLNatureza;
        public BLNatureza()
        {
            _IDLNatureza = new DLNatureza();
        }

        /// <summary>
        /// Get all Naturezas
        /// </summary>
        /// <param name="jtStartIndex">start index value</param>
        /// <param name="jtPageSize">pagesize value</param>
        /// <returns>All Naturezas</returns>
        public List<Natureza> GetAllNaturezasPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)

        {
            // The specific catch stays first so faults already carrying an ExceptionContainer
            // reach the caller without being wrapped again.
            try
            {
                // RecordCount is filled by the data layer through the ref parameter. All seven
                // Natureza fields are copied for each row.
                return _IDLNatureza.GetAllNaturezasPaging(ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new Natureza
                {
                    NaturezaId = a.NaturezaId,
                    ClientID = a.ClientID,
                    Description = a.Description,
                    BookMarkText=a.BookMarkText,
                    ValdidtyDuration=a.ValdidtyDuration,
                    ValdidtyType=a.ValdidtyType,
                    IsActive=a.IsActive
                  }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllNaturezasPaging"); }
        }

        /// <summary>
        /// Get Naturezabyid
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns>Get Naturezabyid</returns>
        public Natureza GetNaturezabyID(int ID)
        {
            try
            {
                // The empty object is built first because it is also the result for IDs of zero or
                // below. Unlike the other by-ID reads here, an invalid ID returns a blank Natureza
                // instead of throwing.
                Natureza objNatureza = new Natureza();
                if (ID > 0)
                {
                    // When no row matches, the reads below throw, and that is wrapped as a
                    // GetNaturezabyID error.
                    CH_tblMastNatureza NaturezaValue = _IDLNatureza.GetNaturezabyID(ID);
                    objNatureza.ClientID = NaturezaValue.ClientID;
                    objNatureza.NaturezaId = NaturezaValue.NaturezaId;
                    objNatureza.Description = NaturezaValue.Description;
                    objNatureza.BookMarkText = NaturezaValue.BookMarkText;
                    objNatureza.ValdidtyDuration = NaturezaValue.ValdidtyDuration;
                    objNatureza.ValdidtyType = NaturezaValue.ValdidtyType;
                    objNatureza.IsActive = NaturezaValue.IsActive;
                    return objNatureza;
                }
                else
                    return objNatureza;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetNaturezabyID"); }
        }

        /// <summary>
        /// Save Natureza Details
        /// </summary>
        /// <param name="objNatureza">Natureza Values</param>
        /// <returns>NaturezaID</returns>
        public long SaveNatureza(Natureza objNatureza)
        {
            try
            {
                // A description of only spaces counts as empty. A null description throws and is
                // wrapped by the general catch.
                if (objNatureza.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveNatureza");

                // A null ClientID is checked as client 0. A count above zero stops the save before
                // anything is fetched or written.
                if (_IDLNatureza.CheckDuplicateRecords(objNatureza.ClientID.GetValueOrDefault(), objNatureza.NaturezaId, objNatureza.Description) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveNatureza");

                // The data layer is called directly, not GetNaturezabyID above, so NaturezaId 0
                // reaches it. A missing row gives a new entity.
                CH_tblMastNatureza objNaturezaValue = _IDLNatureza.GetNaturezabyID(objNatureza.NaturezaId);
                if (objNaturezaValue == null)
                    objNaturezaValue = new CH_tblMastNatureza();

                objNaturezaValue.NaturezaId = objNatureza.NaturezaId;
                objNaturezaValue.Description = objNatureza.Description;
                objNaturezaValue.ClientID = objNatureza.ClientID;
                objNaturezaValue.BookMarkText = objNatureza.BookMarkText;
                objNaturezaValue.ValdidtyDuration = objNatureza.ValdidtyDuration;
                objNaturezaValue.ValdidtyType = objNatureza.ValdidtyType;
                objNaturezaValue.IsActive = objNatureza.IsActive;
                // The branch follows the incoming ID. NaturezaId 5 updates the fetched row, and
                // NaturezaId 0 inserts. No creation or modification stamps are set on either path.
                if (objNaturezaValue.NaturezaId > 0)
                    _IDLNatureza.Update(objNaturezaValue);
                else
                    _IDLNatureza.InsertData(objNaturezaValue);
                // Returns the ID on the entity after the data call; for an insert, this depends on
                // what InsertData leaves there.
                return objNaturezaValue.NaturezaId;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveNatureza"); }
        }

        public bool DeleteNatureza(int ID)
        {
            try
            {
                // Deletion goes ahead only when the dependency count is exactly zero. Otherwise
                // the dependency message is thrown, and a missing row throws Record not Found.
                if (_IDLNatureza.CheckDependencyRecords(ID) == 0)
                {
                    CH_tblMastNatureza NaturezaObj = new CH_tblMastNatureza();

                    NaturezaObj = _IDLNatureza.GetNaturezabyID(ID);
                    if (NaturezaObj != null)
                    {
                        _IDLNatureza.Remove(NaturezaObj);
                        return true;
                    }
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteNatureza");
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteNatureza");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteNatureza"); }
        }
    }
}
