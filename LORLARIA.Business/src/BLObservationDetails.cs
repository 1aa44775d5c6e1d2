/*
 * Reads and writes the list items of one observation through a data-layer object created in the
 * constructor. Reading returns the stored strings for a parent ID, and saving inserts one row per
 * string. Both methods pass service faults through and wrap any other exception in a fault tagged
 * with the method's name.
 */
using System;
using System.Collections.Generic;
using CH.Business;
using PI.TranslationLayer;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business rules for the list items of an observation.
    /// </summary>
    public class BLObservationDetails
    {
        /// <summary>
        /// This is the only data access path. It is set once in the constructor and never replaced.
        /// </summary>
        private readonly IDLObservationDetails _IDLObservationDetails;
        public BLObservationDetails()
        {
            _IDLObservationDetails = new DLObservationDetails();
        }

        public List<string> GetListItemsByObservationId(long parentid)
        {
            try
            {
                // No range check is made here, so a zero or negative parentid reaches the data
                // layer as given.
                return _IDLObservationDetails.GetListItemsByObservationId(parentid);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetListItemsByObservationId");
            }
        }


        /// <summary>
        /// Each string becomes its own new row, with ID 0 and linked to parentId. An empty list
        /// inserts nothing, and repeated strings become separate rows.
        /// </summary>
        public bool SaveObservationDetails(int parentId, List<string> listItems)
        {
            try
            {
                LORLARIA.Data.PI_TblObservationDetails DataOBJ; _IDLObservationDetails.GetObservationDetailsByID(parentId);

                // A null listItems throws here and is wrapped by the general catch.
                foreach (string listItem in listItems)
                {
                    DataOBJ = new LORLARIA.Data.PI_TblObservationDetails();
                    DataOBJ.ID = 0;
                    DataOBJ.ObserId_PI_TblMastObservation = parentId;
                    DataOBJ.ListItem = listItem;
                    _IDLObservationDetails.InsertData(DataOBJ);
                }
                // Failure surfaces only as a fault, so false is never returned.
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveObservationDetails");
            }
        }
    }
}
