/*
 * Business logic for country master records. It maps rows from the IDLCountry data layer into
 * Country objects for paged lists and single reads, and it saves a validated Country as an insert
 * or an update. It also deletes a country once it has no dependent records, and turns a
 * description into an ID, creating the row when nothing matches. Except for the description
 * lookup, each method passes WebFaultException<ExceptionContainer> on unchanged and wraps any
 * other exception with its own method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Utilities;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLCountry
    {
        /// <summary>
        /// Created once in the only constructor and used by every method, so each BLCountry
        /// instance always works against a DLCountry.
        /// </summary>
        private readonly IDLCountry _IDLCountry;
        public BLCountry()
        {
            _IDLCountry = new DLCountry();
        }

        /// <summary>
        /// Get all Countries
        /// </summary>
        /// <param name="jtStartIndex">start index value</param>
        /// <param name="jtPageSize">pagesize value</param>
        /// <returns>All Countries</returns>
        public List<Country> GetAllCountriesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)

        {
            // The specific catch must stay ahead of the general one. Faults that already carry an
            // ExceptionContainer pass through as they are. Anything else is wrapped once and
            // tagged with this method's name.
            try
            {
                // RecordCount goes by reference straight to the data layer, which fills in the
                // caller's total for paging. Only ID, client and description are copied, so Code
                // stays unset in list results.
                return _IDLCountry.GetAllCountriesPaging(ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new Country
                {
                    CountryID  = a.CountryId,
                    ClientID = a.ClientID,
                    Description = a.Description,
                  }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllCountriesPaging"); }
        }

        /// <summary>
        /// Get Countrybyid
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns>Get Countrybyid</returns>
        public Country GetCountrybyID(int ID)
        {
            try
            {
                // IDs of zero or below are rejected with a fixed, untranslated message before the
                // data layer is called.
                if (ID > 0)
                {
                    // If no row matches, the property reads below throw, and the general catch
                    // reports that as a GetCountrybyID failure.
                    CH_tblMastCountry CountryValue = _IDLCountry.GetCountrybyID(ID);
                    return new Country
                    {
                        ClientID = CountryValue.ClientID,
                        CountryID = CountryValue.CountryId,
                        Code = CountryValue.CountryCode,
                        Description = CountryValue.Description
                    };
                }
                else
                    throw ExceptionContainer.PIException("Invalid Country ID", "GetCountrybyID");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetCountrybyID"); }
        }

        /// <summary>
        /// Save Country Details
        /// </summary>
        /// <param name="objCountry">Country Values</param>
        /// <returns>CountryID</returns>
        public long SaveCountry(Country objCountry)
        {
            try
            {
                // Trim makes a description of only spaces count as empty. A null description
                // throws here and is wrapped like any other error.
                if (objCountry.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveCountry");

                // A null ClientID is checked as client 0. The record's own ID is passed with the
                // description, and any count above zero stops the save before anything is written.
                if (_IDLCountry.CheckDuplicateRecords(objCountry.ClientID.GetValueOrDefault(), objCountry.CountryID, objCountry.Description) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCountry");
                
                // This calls the data layer directly rather than GetCountrybyID above, so an ID of
                // 0 is not rejected here. A missing row gives a fresh entity instead.
                CH_tblMastCountry objCountryValue = _IDLCountry.GetCountrybyID(objCountry.CountryID);
                if (objCountryValue == null)
                    objCountryValue = new CH_tblMastCountry();

                objCountryValue.CountryId = objCountry.CountryID;
                objCountryValue.Description = objCountry.Description;
                objCountryValue.CountryCode = objCountry.Code;
                // Both code columns receive the same Code value from the caller.
                objCountryValue.Code_PI = objCountry.Code;
                objCountryValue.ClientID = objCountry.ClientID;
                // The branch follows the incoming ID. CountryID 7 overwrites the fetched row and
                // updates it, while CountryID 0 inserts a new row. An ID above zero with no stored
                // row still goes to Update.
                if (objCountryValue.CountryId > 0)
                   _IDLCountry.Update(objCountryValue);
                   
                else
                    _IDLCountry.InsertData(objCountryValue);
                // Returns whatever ID the entity holds after the data call, so for an insert the
                // result depends on what InsertData leaves on the object.
                return objCountryValue.CountryId;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveCountry"); }
        }

        public bool DeleteCountry(int ID)
        {
            try
            {
                CH_tblMastCountry countryObj = new CH_tblMastCountry();

                // Deletion goes ahead only when the dependency count is exactly zero. Any other
                // count throws the dependency message instead.
                if (_IDLCountry.CheckDependencyRecords(ID) == 0)
                {
                    countryObj = _IDLCountry.GetCountrybyID(ID);
                    if (countryObj != null)
                    {                      
                        _IDLCountry.Remove(countryObj);
                        return true;
                    }
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound","Record not Found"), "DeleteCountry");
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords","Dependency records found.. Unable to delete"), "DeleteCountry");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteCountry"); }
        }

        /// <summary>
        /// This method has no try/catch, so data layer errors reach the caller unwrapped. A lookup
        /// result of 0 counts as no match. In that case a row holding only the description and
        /// client is inserted, and the ID left on it is returned.
        /// </summary>
        public int GetCountryIdbyDescription(int clientId, string description, int userId)
        {
            int countryId = _IDLCountry.GetCountryIdbyDescription(description, clientId);

            if (countryId == 0)
            {
                CH_tblMastCountry newCountry = new CH_tblMastCountry();
                newCountry.CountryId = 0;
                newCountry.Description = description;
                newCountry.ClientID = clientId;
                _IDLCountry.InsertData(newCountry);
                return newCountry.CountryId;
            }
            else
            {
                return countryId;
            }

        }
    }
}
