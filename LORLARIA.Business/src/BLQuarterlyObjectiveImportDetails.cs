/*
 * Business-layer access to quarterly objective import detail rows. It converts between the
 * service-facing QuarterlyObjectiveImportDetails objects, whose properties carry a db prefix, and
 * the data-layer PI_QuaterlyObjectiveDetails records. All persistence goes through one data-access
 * object created in the constructor. Saving looks up a record by ID, copies the caller's fields
 * onto it, then updates or inserts it. In most methods a WebFaultException carrying an
 * ExceptionContainer is rethrown, and any other exception is wrapped by
 * ExceptionContainer.PIException together with the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CH.Business;
using System.Data;
using System.Data.SqlClient;

namespace LORLARIA.Business
{
    using LORLARIA.Entity;
    using LORLARIA.Data;
    using PI.TranslationLayer;
    using Translation = PI.TranslationLayer.Translation;
    using System.ServiceModel.Web;

    public class BLQuarterlyObjectiveImportDetails
    {
        /// <summary>
        /// Data-access object that every read, write, delete and dependency check in this class
        /// goes through; it is assigned only in the constructor.
        /// </summary>
        private readonly IDLQuarterlyObjectiveImportDetail _IDLPIQuarterlyObjectiveImportDetail;

        public BLQuarterlyObjectiveImportDetails()
        {
            // The constructor always uses the concrete data class, so each instance of this class
            // gets its own data-access object.
            _IDLPIQuarterlyObjectiveImportDetail = new DLQuarterlyObjectiveImportDetails();
        }

        /// <summary>
        /// Saves as an upsert keyed on dbID. An ID of 0 inserts with the creation fields and clears
        /// the modified fields. A positive ID updates and stamps ModifiedDate with the server's
        /// local time.
        /// </summary>
        public Int64 SaveQuarterlyObjectiveImportDetails(QuarterlyObjectiveImportDetails objDetails)
        {
            try
            {
                /* To get Records from ID*/

                LORLARIA.Data.PI_QuaterlyObjectiveDetails objEntQuarterlyObjective = _IDLPIQuarterlyObjectiveImportDetail.GetQuarterlyObjectiveImportDetailbyID(objDetails.dbID);

                /* If NULL then Create New table Object */
                if (null == objEntQuarterlyObjective) { objEntQuarterlyObjective = new LORLARIA.Data.PI_QuaterlyObjectiveDetails(); }

                // The input ID is copied even when the lookup above returned nothing, so the
                // branch below is chosen by the caller's ID rather than by whether a row was
                // found.
                objEntQuarterlyObjective.ID = objDetails.dbID;
                objEntQuarterlyObjective.ERP_Code = objDetails.dbERP_Code;
                objEntQuarterlyObjective.ID_PI_ESTABLISHMENT = objDetails.dbID_PI_ESTABLISHMENT;
                objEntQuarterlyObjective.ID_PI_QuaterlyObjectiveImport = objDetails.dbID_PI_QuaterlyObjectiveImport;
                objEntQuarterlyObjective.Quarter = objDetails.dbQuarter;
                objEntQuarterlyObjective.Year = objDetails.dbYear;
                objEntQuarterlyObjective.RealPoints = objDetails.dbRealPoints;
                
                // For example, dbID 0 takes the insert path and dbID 17 takes the update path.
                if (objEntQuarterlyObjective.ID > 0)
                {

                    objEntQuarterlyObjective.ModifiedDate = System.DateTime.Now;
                    // On update, CreationDate and CreatorUserID are not assigned, so they keep the
                    // values loaded from the existing record.
                    objEntQuarterlyObjective.ModifiedUserID = objDetails.dbModifiedUserID;
                    _IDLPIQuarterlyObjectiveImportDetail.Update(objEntQuarterlyObjective);
                    
                }
                else
                {

                    // Unlike ModifiedDate on the update path, the creation date comes from the
                    // caller and not from the server clock.
                    objEntQuarterlyObjective.CreationDate = objDetails.dbCreationDate;
                    objEntQuarterlyObjective.CreatorUserID = objDetails.dbCreatorUserID;
                    objEntQuarterlyObjective.ModifiedDate = null;
                    objEntQuarterlyObjective.ModifiedUserID = null;
                    _IDLPIQuarterlyObjectiveImportDetail.InsertData(objEntQuarterlyObjective);
                    

                }

                // The ID is read after the Update or InsertData call has run.
                return objEntQuarterlyObjective.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // An exception that already carries an ExceptionContainer is passed on unchanged,
                // so it is not wrapped a second time by the catch below.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with this method's name so the caller can tell
                // where it came from.
                throw ExceptionContainer.PIException(ex, "SaveQuarterlyObjectiveImportDetails");
            }
        }

        public Boolean DeleteQuarterlyObjectiveDetails(Int64 ID)
        {
            // There is no try/catch here, unlike the other methods, so exceptions from the data
            // layer reach the caller without being wrapped.
            return _IDLPIQuarterlyObjectiveImportDetail.DeleteQuarterlyObjectiveDetails(ID);
        }

        /// <summary>
        /// Throws a translated exception when dependent detail rows exist, instead of returning
        /// false. A return value of true always means none were found.
        /// </summary>
        public Boolean CheckDependencyRecordsWhenObjectDeleted(Int64 ID)
        {
            try
            {
                // The data layer returns a count of dependent rows. For example, a count of 3
                // throws, and a count of 0 falls through to return true.
                if (_IDLPIQuarterlyObjectiveImportDetail.CheckDependencyRecordsWhenObjectDeleted(ID) > 0)
                {
                    // The message is looked up by its translation key, with the English text used
                    // as the fallback.
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecordsQuarterlyImportDetails", "Unable to delete. Record used in Quarterly Import Details screen."), "CheckDependencyRecordsWhenObjectDeleted");

                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckDependencyRecordsWhenObjectDeleted");
            }
        }

        /// <summary>
        /// Maps one page of detail rows for an import to entity objects. The data layer sets
        /// recordcount to the total number of matches.
        /// </summary>
        public List<QuarterlyObjectiveImportDetails> GetImportQuarterlyRecordsDetails(Int64 ID, Int32 jtStartIndex, Int32 jtPageSize, ref Int64 recordcount, string Search)
        {
            try
            {
                List<LORLARIA.Data.PI_QuaterlyObjectiveDetails> objData = new List<LORLARIA.Data.PI_QuaterlyObjectiveDetails>();

                // Search is passed before the paging values, so this argument order differs from
                // this method's own parameter order. The recordcount reference goes straight to
                // the data layer.
                return _IDLPIQuarterlyObjectiveImportDetail.GetImportDetailsPaging(ID, Search, jtStartIndex, jtPageSize, ref recordcount).Select(a =>
                {
                    // Every column is mapped back. ModifiedDate and ModifiedUserID stay null for
                    // rows that were inserted and never updated.
                    return new QuarterlyObjectiveImportDetails()
                    {
                        dbID = a.ID,
                        dbERP_Code = a.ERP_Code,
                        dbID_PI_ESTABLISHMENT = a.ID_PI_ESTABLISHMENT,
                        dbQuarter = a.Quarter,
                        dbRealPoints = a.RealPoints,
                        dbYear = a.Year,
                        dbID_PI_QuaterlyObjectiveImport = a.ID_PI_QuaterlyObjectiveImport,
                        dbCreationDate = a.CreationDate,
                        dbCreatorUserID = a.CreatorUserID,
                        dbModifiedDate = a.ModifiedDate,
                        dbModifiedUserID = a.ModifiedUserID,
                    };

                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Mapping or data-layer failures are wrapped with this method's name.
                throw ExceptionContainer.PIException(ex, "GetImportQuarterlyRecordsDetails");
            }
        }

    }



}
