/*
 * Business logic for region records. It maps CH_tblMastRegions rows from the IDLRegion data layer
 * into Region objects, including the colour code, for paged lists and single reads. It saves a
 * Region as an insert or an update after checking for an empty description and for duplicates, and
 * deletes one only when no dependents exist. One data layer instance from the constructor serves
 * every call. Faults already carrying an ExceptionContainer pass through, and other exceptions are
 * wrapped with the method name.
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
    public class BLRegion
    {
        /// <summary>
        /// Set only in the constructor, so every method here uses a DLRegion.
        /// </summary>
        private readonly IDLRegion _IDLRegion;
        public BLRegion()
        {
            _IDLRegion = new DLRegion();
        }

        /// <summary>
        /// Get all Regions
        /// </summary>
        /// <param name="jtStartIndex">start index value</param>
        /// <param name="jtPageSize">pagesize value</param>
        /// <returns>All Regions</returns>
        public List<Region> GetAllRegionsPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)

        {
            // The specific catch must precede the general one, or faults already carrying an
            // ExceptionContainer would be wrapped twice.
            try
            {
                // The data layer fills the caller's total through the ref RecordCount. ID, client,
                // description and ColorCode are copied for each row.
                return _IDLRegion.GetAllRegionsPaging(ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new Region
                {
                    RegionId = a.RegionId,
                    ClientID = a.ClientID,
                    Description = a.Description,
                    ColorCode=a.ColorCode
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllRegionsPaging"); }
        }

        /// <summary>
        /// Get Regionbyid
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns>Get Regionbyid</returns>
        public Region GetRegionbyID(int ID)
        {
            try
            {
                // IDs of zero or below throw a fixed, untranslated message. A missing row makes
                // the reads below throw, and the error is wrapped as a GetRegionbyID failure.
                if (ID > 0)
                {
                    CH_tblMastRegions RegionValue = _IDLRegion.GetRegionbyID(ID);
                    return new Region
                    {
                        ClientID = RegionValue.ClientID,
                        RegionId = RegionValue.RegionId,
                        Description = RegionValue.Description,
                        ColorCode=RegionValue.ColorCode
                    };
                }
                else
                    throw ExceptionContainer.PIException("Invalid Region ID", "GetRegionbyID");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetRegionbyID"); }
        }

        /// <summary>
        /// Save Region Details
        /// </summary>
        /// <param name="objRegion">Region Values</param>
        /// <returns>RegionID</returns>
        public long SaveRegion(Region objRegion)
        {
            try
            {
                // A description of only spaces counts as empty. A null description throws and is
                // wrapped.
                if (objRegion.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveRegion");

                // A null ClientID is checked as client 0, and a duplicate count above zero stops
                // the save.
                if (_IDLRegion.CheckDuplicateRecords(objRegion.ClientID.GetValueOrDefault(), objRegion.RegionId, objRegion.Description) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveRegion");

                // The data layer is called directly, so RegionId 0 is not rejected. A missing row
                // is replaced by a new entity.
                CH_tblMastRegions objRegionValue = _IDLRegion.GetRegionbyID(objRegion.RegionId);
                if (objRegionValue == null)
                    objRegionValue = new CH_tblMastRegions();

                objRegionValue.RegionId = objRegion.RegionId;
                objRegionValue.Description = objRegion.Description;
                objRegionValue.ClientID = objRegion.ClientID;
                objRegionValue.ColorCode = objRegion.ColorCode;

                // RegionId 3 overwrites and updates the fetched row, and RegionId 0 inserts. An ID
                // above zero with no stored row still goes to Update.
                if (objRegionValue.RegionId > 0)
                    _IDLRegion.Update(objRegionValue);
                else
                    _IDLRegion.InsertData(objRegionValue);
                // Returns the ID on the entity after the data call, which for inserts depends on
                // what InsertData leaves on the object.
                return objRegionValue.RegionId;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveRegion"); }
        }

        public bool DeleteRegion(int ID)
        {
            try
            {
                // Only a dependency count of exactly zero allows removal. Any other count throws
                // the dependency message, and a missing row throws Record not Found.
                if (_IDLRegion.CheckDependencyRecords(ID) == 0)
                {
                    CH_tblMastRegions RegionObj = new CH_tblMastRegions();

                    RegionObj = _IDLRegion.GetRegionbyID(ID);
                    if (RegionObj != null)
                    {
                        _IDLRegion.Remove(RegionObj);
                        return true;
                    }
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteRegion");
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteRegion");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteRegion"); }
        }
    }
}
