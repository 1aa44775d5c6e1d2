/*
 * Serves as the business layer for document-present records. Each public method calls the
 * IDLDocumentPresent data layer created in the constructor, then copies DOCUMENTPRESENT rows into
 * DocumentPresent objects, or copies the other way, and checks input before any write. Reads come
 * as a page with an in-memory resort, as the full set, or by ID. SaveDocumentPresent chooses
 * insert or update from the ID and stamps the audit fields, and DeleteDocument refuses while
 * dependent records exist. Every method handles errors the same way: a
 * WebFaultException<ExceptionContainer> that was already raised is rethrown unchanged, and any
 * other exception is wrapped by ExceptionContainer.PIException along with a method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;
using TaskManager = PI.Utilities.TaskManager;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLDocumentPresent 
    {
        /// <summary>
        /// Data-layer instance used by every method; the constructor sets it once to a
        /// DLDocumentPresent and it is never replaced.
        /// </summary>
        private readonly IDLDocumentPresent _IDLDocumentPresent;
        public BLDocumentPresent(): base()
        {
            _IDLDocumentPresent = new DLDocumentPresent();
        }

        /// <summary>
        /// Function to get all document present for the specified condition
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<DocumentPresent> GetAllDocumentsPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // The data layer fills RecordCount through the ref parameter and returns one page,
                // so the sort below orders only the rows on that page.
                List<DOCUMENTPRESENT> entities = _IDLDocumentPresent.GetAllDocumentsPaging(ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
                // Only the exact string "Description DESC" sorts descending; "Description ASC",
                // any other text and null all fall through to ascending order by DESCRIPTION.
                switch (jtSorting)
                {
                    case "Description ASC": entities = entities.OrderBy(a => a.DESCRIPTION).ToList<DOCUMENTPRESENT>(); break;
                    case "Description DESC": entities = entities.OrderByDescending(a => a.DESCRIPTION).ToList<DOCUMENTPRESENT>(); break;
                   
                    default: entities = entities.OrderBy(a => a.DESCRIPTION).ToList<DOCUMENTPRESENT>(); break;
                }
                // Copies each row field by field into the DocumentPresent type that the caller
                // receives.
                return  (from a in entities
                              select new DocumentPresent
                              {
                                  ID = a.ID,
                                  DESCRIPTION = a.DESCRIPTION,
                                  ClientID_CH_tblClientBasic = a.ClientID_CH_tblClientBasic,
                                  CreationDate = a.CreationDate,
                                  CreatorUserID = a.CreatorUserID,
                                  ModifiedDate = a.ModifiedDate,
                                  ModifierUserID = a.ModifierUserID
                              }).ToList<DocumentPresent>();
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                // A fault already built by ExceptionContainer passes through as is, so its message
                // and method name are not wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception becomes a fault tagged with this method's name.
                throw ExceptionContainer.PIException(ex, "GetAllDocumentsPaging");
            }
        }

        /// <summary>
        /// Function to get all the document present values from the database
        /// </summary>
        /// <returns></returns>
        public List<DocumentPresent> GetAllDocuments()
        {
            try
            {
                // Returns every row the data layer gives, unpaged and in the data layer's order;
                // an empty result yields an empty list.
                List<DOCUMENTPRESENT> entities = _IDLDocumentPresent.GetAllDocuments();
                List<DocumentPresent> lstDocPres = new List<DocumentPresent>();
                foreach (var f in entities)
                {
                    DocumentPresent ipop = new DocumentPresent();
                    ipop.ClientID_CH_tblClientBasic = f.ClientID_CH_tblClientBasic;
                    ipop.ID = f.ID;
                    ipop.DESCRIPTION = f.DESCRIPTION;
                    ipop.CreatorUserID = f.CreatorUserID;
                    ipop.CreationDate = f.CreationDate;
                    ipop.ModifierUserID = f.ModifierUserID;
                    ipop.ModifiedDate = f.ModifiedDate;
                    lstDocPres.Add(ipop);
                }
                return lstDocPres;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocumentbyID");
            }
        }

        /// <summary>
        /// Function to Get the particular document based on the id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DocumentPresent GetDocumentbyID(int ID)
        {
            try
            {
                // An ID of zero or below is rejected with an "Invalid Document ID" fault before
                // any database call.
                if (ID > 0)
                {
                    // The returned row is copied as is into a new DocumentPresent.
                    DOCUMENTPRESENT docs = _IDLDocumentPresent.GetDocumentbyID(ID);
                    return  new DocumentPresent
                    {
                        ClientID_CH_tblClientBasic = docs.ClientID_CH_tblClientBasic,
                        ID = docs.ID,
                        DESCRIPTION = docs.DESCRIPTION,
                        CreatorUserID = docs.CreatorUserID,
                        CreationDate = docs.CreationDate,
                        ModifierUserID = docs.ModifierUserID,
                        ModifiedDate = docs.ModifiedDate,
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid Document ID", "GetDocumentbyID");
                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocumentbyID");
            }
        }

        /// <summary>
        /// Function to Save the Document present into the database
        /// </summary>
        /// <param name="objDoc"></param>
        /// <returns></returns>
        public long SaveDocumentPresent(DocumentPresent objDoc)
        {
            try
            {
                // Because of Trim, a description of only spaces, such as "   ", counts as empty
                // and is rejected with the translated mandatory-fields message.
                if (objDoc.DESCRIPTION.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveDocumentPresent");
                }

                // Loading first lets an update keep the stored CreationDate and CreatorUserID,
                // which are not copied from objDoc.
                DOCUMENTPRESENT docPresent = _IDLDocumentPresent.GetDocumentbyID(objDoc.ID);
                if (docPresent == null)
                {
                    docPresent = new DOCUMENTPRESENT();
                }
                // ID, description and client always come from objDoc; the audit fields are set in
                // each branch below.
                docPresent.ID = objDoc.ID;
                docPresent.DESCRIPTION = objDoc.DESCRIPTION;
                docPresent.ClientID_CH_tblClientBasic = objDoc.ClientID_CH_tblClientBasic;
                // The branch follows the ID alone: a positive ID goes to Update, and zero or a
                // negative ID is inserted.
                if (docPresent.ID > 0)
                {
                    docPresent.ModifiedDate = DateTime.Now;
                    docPresent.ModifierUserID = objDoc.ModifierUserID;
                    _IDLDocumentPresent.Update(docPresent);
                }
                else
                {
                    docPresent.CreationDate = DateTime.Now;
                    docPresent.CreatorUserID = objDoc.CreatorUserID;
                    // A new record starts with no modifier, so ModifiedDate and ModifierUserID are
                    // cleared even if the loaded object held values.
                    docPresent.ModifiedDate = null;
                    docPresent.ModifierUserID = null;
                    _IDLDocumentPresent.InsertData(docPresent);
                }
                // For an insert, the returned ID is whatever docPresent.ID holds after InsertData.
                return docPresent.ID;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveDocumentPresent");
            }
        }

        /// <summary>
        /// Function to delete the particular document present based on the id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteDocument(int ID)
        {
            try
            {
                // Deletion goes ahead only when the dependency count is exactly 0; otherwise the
                // translated dependency message is thrown and nothing is removed.
                if (_IDLDocumentPresent.CheckDependencyRecords(ID) == 0)
                {
                    DOCUMENTPRESENT docp = new DOCUMENTPRESENT();
                    docp = _IDLDocumentPresent.GetDocumentbyID(ID);
                    // A missing row gives the translated record-not-found fault rather than a
                    // false return, so callers see either true or an exception.
                    if (docp != null)
                    {
                        _IDLDocumentPresent.Remove(docp);
                        return true;
                    }
                    else
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteDocument");
                    }
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteDocument");
                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteDocument");
            }
        }
    }
}
