/*
 * Adds validation and error handling around the bookmark data layer. Reads either pass the data
 * layer's list straight through or copy one stored row into a BookmarkMaster. Saves first check
 * for a duplicate description within the client, then load the stored row, copy the input onto it,
 * and choose update or insert by ID. Deletes look the row up before removing it. Every public
 * method rethrows a WebFaultException<ExceptionContainer> unchanged and wraps any other exception
 * with its own method name.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;

namespace LORLARIA.Business.Internal_Tables
{
    /// <summary>
    /// Business rules for bookmarks, each tied to a client.
    /// </summary>
    public class BLBookmarkMaster
    {
        /// <summary>
        /// Created once in the constructor and shared by every call on this instance.
        /// </summary>
        private readonly IDLBookmarkMaster _IDLBookmarkMaster;
        public BLBookmarkMaster()
        {
            _IDLBookmarkMaster = new DLBookmarkMaster();
        }

        public List<BookmarkMaster> GetAllBookmarkMaster(int clientId,string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // Returned as given by the data layer, with no mapping.
                return _IDLBookmarkMaster.GetAllBookmarkMaster(clientId,Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllBookmarkMaster"); }
        }

        public BookmarkMaster GetBookmarkMasterByID(long id)
        {
            try
            {
                // Non-positive IDs are rejected; a positive ID with no record makes the property
                // reads throw.
                if (id > 0)
                {
                    PI_BookMarkMaster objBookMarkMaster = _IDLBookmarkMaster.GetBookmarkMasterByID(id);
                    // Only ID, Description and client are copied, so the creation and modification
                    // fields of the stored row are not set on the returned object.
                    return new BookmarkMaster
                    {
                        ID = objBookMarkMaster.ID,
                        Description = objBookMarkMaster.Description,
                        ClientID_CH_tblClientBasic = objBookMarkMaster.ClientID_CH_tblClientBasic
                    };
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidBookMarkID", "Invalid Bookmark ID"), "GetBookmarkMasterByID");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetBookmarkMasterByID"); }
        }

        public long SaveBookmarkMaster(BookmarkMaster objBookMarkMaster)
        {
            try
            {
                // Duplicates are checked by description within the client, leaving out this
                // record's own ID; a null client is passed as 0.
                if (_IDLBookmarkMaster.CheckDuplicateRecords(objBookMarkMaster.ID, objBookMarkMaster.Description,objBookMarkMaster.ClientID_CH_tblClientBasic.GetValueOrDefault(0)) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveBookmarkMaster");
                
                // If a positive ID has no stored row, this gives null and a fresh object is built
                // that still carries that ID. For example, ID 7 with no row goes to Update, not
                // InsertData.
                PI_BookMarkMaster objDb = _IDLBookmarkMaster.GetBookmarkMasterByID(objBookMarkMaster.ID);
                if (objDb == null)
                    objDb = new PI_BookMarkMaster();
                objDb.ID = objBookMarkMaster.ID;
                objDb.Description = objBookMarkMaster.Description;
                // Any other field of a loaded row keeps its stored value. Only these three columns
                // and the audit fields below are overwritten.
                objDb.ClientID_CH_tblClientBasic = objBookMarkMaster.ClientID_CH_tblClientBasic;
                // Updates set only the Modified fields, and inserts set only the Created fields,
                // so the original creation data is kept on update.
                if (objDb.ID > 0)
                {
                    // DateTime.Now is the server's local time, not UTC.
                    objDb.ModifiedDate = DateTime.Now;
                    objDb.ModifiedUserId = objBookMarkMaster.ModifiedUserId;
                    _IDLBookmarkMaster.Update(objDb);
                }
                else
                {
                    objDb.CreationDate = DateTime.Now;
                    objDb.CreatedUserId =objBookMarkMaster.CreatedUserId;
                    _IDLBookmarkMaster.InsertData(objDb);
                }
                // On insert this is whatever ID the data layer leaves on objDb after InsertData.
                // On update it is the caller's own ID.
                return objDb.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveBookmarkMaster"); }
        }

        /// <summary>
        /// Unlike request types, no dependency check is done before removal.
        /// </summary>
        public bool DeleteBookmarkMaster(int id)
        {
            try
            {
                // This instance is discarded by the next line, and only the looked-up row decides
                // the outcome.
                PI_BookMarkMaster objDb = new PI_BookMarkMaster();
                objDb = _IDLBookmarkMaster.GetBookmarkMasterByID(id);
                if (objDb != null)
                {
                    // True is returned only after Remove finishes. A failure inside Remove is
                    // wrapped by the generic catch with this method's name.
                    _IDLBookmarkMaster.Remove(objDb);
                    return true;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteBookmarkMaster");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteBookmarkMaster"); }
        }
    }
}
