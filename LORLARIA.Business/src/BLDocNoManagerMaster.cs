/*
 * Business layer for document-number master records and their product mappings, between callers
 * and the data-access class DLADOConnection. Each method creates its own DLADOConnection, calls
 * one or more of its methods, and maps the returned DataTable rows into entity objects. Null
 * columns become fallback values: empty string, 0, false or the current time. Saving first loads
 * any stored record with the same ID and merges the caller's values into it, so the stored audit
 * fields survive an update. Every method rethrows WebFaultException<ExceptionContainer> unchanged.
 * Any other exception goes to ExceptionContainer.PIException with the method's name, and the
 * result is thrown.
 */
#region "Imports"
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.ServiceModel.Web;
using CH.Business;
using System.Data;
using System.Xml.Serialization;
#endregion
namespace LORLARIA.Business
{
    /// <summary>
    /// Holds no state between calls, so instances can be created per request; each public method
    /// opens its own DLADOConnection.
    /// </summary>
    public class BLDocNoManagerMaster
    {
        /// <summary>
        /// recordCount is passed by reference straight to the data layer so that call can report
        /// the total row count beside the one page it returns; jtStartIndex, jtPageSize and
        /// jtSorting are forwarded unchanged.
        /// </summary>
        public List<DocNoManagerMasters> GetDocNoManagerPaging(int clientId, string search, int jtStartIndex, int jtPageSize, string jtSorting, ref long recordCount)
        {
            try
            {
                // The paging, filtering by search text and sorting all happen inside the
                // data-layer call; this method only maps what comes back.
                var ds = new DLADOConnection().GetDocNoManagerPaging(clientId, search, jtStartIndex, jtPageSize, jtSorting, ref recordCount);
                // Nullable columns fall back to "", 0, false or DateTime.Now, so a record with no
                // ValidTo reads back as valid until the moment of the call.
                var documentMasters = (from DataRow row in ds.AsEnumerable()
                                       select new DocNoManagerMasters()
                                       {
                                           // ID has no DBNull check: a null ID makes
                                           // Convert.ToInt64 throw InvalidCastException, which the
                                           // general catch below wraps.
                                           ID = Convert.ToInt64(row["ID"]),
                                           DocumentType = (row["DocumentType"] != System.DBNull.Value) ? Convert.ToString(row["DocumentType"]) : "",
                                           ClientID_CH_tblClientBasic = (row["ClientID_CH_tblClientBasic"] != System.DBNull.Value) ? Convert.ToInt32(row["ClientID_CH_tblClientBasic"]) : 0,
                                           ValidFrom = (row["ValidFrom"] != System.DBNull.Value) ? Convert.ToDateTime(row["ValidFrom"]) : System.DateTime.Now,
                                           ValidTo = (row["ValidTo"] != System.DBNull.Value) ? Convert.ToDateTime(row["ValidTo"]) : System.DateTime.Now,
                                           IsAutoRenewal = (row["IsAutoRenewal"] != System.DBNull.Value) ? Convert.ToBoolean(row["IsAutoRenewal"]) : false,
                                           Description = (row["Description"] != System.DBNull.Value) ? Convert.ToString(row["Description"]) : "",
                                           IsActive = (row["IsActive"] != System.DBNull.Value) ? Convert.ToBoolean(row["IsActive"]) : false,
                                           CreatedUserId = (row["CreatedUserId"] != System.DBNull.Value) ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                                           CreatedDate = (row["CreatedDate"] != System.DBNull.Value) ? Convert.ToDateTime(row["CreatedDate"]) : System.DateTime.Now,
                                           ModifiedUserId = (row["ModifiedUserId"] != System.DBNull.Value) ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                                           ModifiedDate = (row["ModifiedDate"] != System.DBNull.Value) ? Convert.ToDateTime(row["ModifiedDate"]) : System.DateTime.Now,
                                       });
                // The LINQ query is deferred, so the rows are only converted here; any conversion
                // error is therefore raised inside this try block.
                return documentMasters.ToList();

            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                // WebFault exceptions already carry an ExceptionContainer, so they are passed on
                // without wrapping them a second time.
                throw wex;
            }
            catch (Exception ex)
            {
                // The string names the failing method so the wrapped exception records where it
                // came from.
                throw ExceptionContainer.PIException(ex, "GetDocNoManagerPaging");
            }
        }
        /// <summary>
        /// To Get Document Type for dropdown
        /// </summary>
        /// <param name="clientId">int</param>
        /// <param name="userId">int</param>
        /// <param name="documentType">string</param>
        /// <returns>List of Lookup</returns>
        public List<LORLARIA.Entity.Lookup> GetDocumentTypeProducts(int clientId, int userId, string documentType, long id)
        {
            // The XML comment above leaves out id; it is passed to the data layer unchanged, next
            // to clientId, userId and documentType.
            try
            {
                List<LORLARIA.Entity.Lookup> lookups = new List<LORLARIA.Entity.Lookup>();
                var dt = new DLADOConnection().GetDocumentTypeProducts(clientId, userId, documentType, id);
                // With no rows the empty list made above is returned, so callers get an empty list
                // rather than null.
                if (dt.Rows.Count > 0)
                {
                    lookups = (from DataRow row in dt.AsEnumerable()
                               select new Lookup()
                               {
                                   // Value is read as Int32, so a product key larger than
                                   // int.MaxValue would make Convert.ToInt32 throw
                                   // OverflowException.
                                   Description = (row["Description"] != System.DBNull.Value) ? Convert.ToString(row["Description"]) : "",
                                   Value = (row["Value"] != System.DBNull.Value) ? Convert.ToInt32(row["Value"]) : 0
                               }).ToList();
                }

                // Each Lookup pairs display text (Description) with a numeric key (Value) for a
                // dropdown.
                return lookups;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocumentTypeProducts");
            }
        }
        /// <summary>
        /// Returns the ID produced by the data layer's save. The stored row, if any, is merged with
        /// the caller's values before saving. Otherwise a fresh entity is built.
        /// </summary>
        public long SaveDocNoManagerMaster(DocNoManagerMasters objDocument)
        {
            try
            {
                DLADOConnection dLADOConnection = new DLADOConnection();
                List<DocNoManagerMasters> objDocumentMaster = new List<DocNoManagerMasters>();
                DocNoManagerMasters objDocMaster = new DocNoManagerMasters();
                // Looks up the incoming ID first. A found row decides the update path; an ID of 0
                // or an unknown ID takes the insert path below.
                var result = dLADOConnection.GetDocNoManagerMaster(objDocument.ID);
                // Only the first returned row is used, so at most one stored record is merged with
                // the caller's values.
                if (result.Rows.Count > 0)
                {
                    objDocumentMaster = (from DataRow row in result.AsEnumerable()
                                         select new DocNoManagerMasters()
                                         {
                                             // Description is not read from the stored row here;
                                             // it is filled from the caller's object a few lines
                                             // below.
                                             ID = Convert.ToInt64(row["ID"]),
                                             DocumentType = (row["DocumentType"] != System.DBNull.Value) ? Convert.ToString(row["DocumentType"]) : "",
                                             ClientID_CH_tblClientBasic = (row["ClientID_CH_tblClientBasic"] != System.DBNull.Value) ? Convert.ToInt32(row["ClientID_CH_tblClientBasic"]) : 0,
                                             ValidFrom = (row["ValidFrom"] != System.DBNull.Value) ? Convert.ToDateTime(row["ValidFrom"]) : System.DateTime.Now,
                                             ValidTo = (row["ValidTo"] != System.DBNull.Value) ? Convert.ToDateTime(row["ValidTo"]) : System.DateTime.Now,
                                             IsAutoRenewal = (row["IsAutoRenewal"] != System.DBNull.Value) ? Convert.ToBoolean(row["IsAutoRenewal"]) : false,
                                             IsActive = (row["IsActive"] != System.DBNull.Value) ? Convert.ToBoolean(row["IsActive"]) : false,
                                             CreatedUserId = (row["CreatedUserId"] != System.DBNull.Value) ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                                             CreatedDate = (row["CreatedDate"] != System.DBNull.Value) ? Convert.ToDateTime(row["CreatedDate"]) : System.DateTime.Now,
                                             ModifiedUserId = (row["ModifiedUserId"] != System.DBNull.Value) ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                                             ModifiedDate = (row["ModifiedDate"] != System.DBNull.Value) ? Convert.ToDateTime(row["ModifiedDate"]) : System.DateTime.Now,
                                         }).ToList();

                    // Only these business fields come from the caller. CreatedUserId and
                    // CreatedDate keep their stored values on update, so the caller cannot change
                    // the creation audit.
                    objDocumentMaster[0].ID = objDocument.ID;
                    objDocumentMaster[0].DocumentType = objDocument.DocumentType;
                    objDocumentMaster[0].ClientID_CH_tblClientBasic = objDocument.ClientID_CH_tblClientBasic;
                    objDocumentMaster[0].ValidFrom = objDocument.ValidFrom;
                    objDocumentMaster[0].ValidTo = objDocument.ValidTo;
                    objDocumentMaster[0].IsAutoRenewal = objDocument.IsAutoRenewal;
                    objDocumentMaster[0].Description = objDocument.Description;
                    objDocumentMaster[0].IsActive = objDocument.IsActive;

                    // Example: objDocument.ID = 5 and a row is found, so ModifiedUserId comes from
                    // the caller and ModifiedDate is set to the server's current time, while the
                    // creation fields stay as loaded.
                    if (objDocumentMaster[0].ID > 0)
                    {
                        objDocumentMaster[0].ModifiedUserId = objDocument.ModifiedUserId;
                        objDocumentMaster[0].ModifiedDate = System.DateTime.Now;
                    }
                    else
                    {
                        objDocumentMaster[0].CreatedUserId = objDocument.CreatedUserId;
                        objDocumentMaster[0].CreatedDate = System.DateTime.Now;
                    }

                    // The value the data layer returns replaces the ID, and that is what the
                    // caller receives.
                    objDocumentMaster[0].ID = dLADOConnection.SaveDocNoManagerMaster(objDocumentMaster[0]);
                    return objDocumentMaster[0].ID;


                }
                else
                {

                    // The new record starts from a blank entity with ID 0, whatever ID the caller
                    // sent. An unknown ID therefore goes to the data layer as 0.
                    objDocMaster.ID = 0;
                    objDocMaster.DocumentType = objDocument.DocumentType;
                    objDocMaster.ClientID_CH_tblClientBasic = objDocument.ClientID_CH_tblClientBasic;
                    objDocMaster.ValidFrom = objDocument.ValidFrom;
                    objDocMaster.ValidTo = objDocument.ValidTo;
                    objDocMaster.IsAutoRenewal = objDocument.IsAutoRenewal;
                    objDocMaster.Description = objDocument.Description;
                    objDocMaster.IsActive = objDocument.IsActive;

                    // Because ID was set to 0 just above, the creation fields are the ones filled
                    // on this path, with CreatedDate taken from the server clock.
                    if (objDocMaster.ID > 0)
                    {
                        objDocMaster.ModifiedUserId = objDocument.ModifiedUserId;
                        objDocMaster.ModifiedDate = System.DateTime.Now;
                    }
                    else
                    {
                        objDocMaster.CreatedUserId = objDocument.CreatedUserId;
                        objDocMaster.CreatedDate = System.DateTime.Now;
                    }

                    // The ID returned by the data layer for the new record becomes the method's
                    // result.
                    objDocMaster.ID = dLADOConnection.SaveDocNoManagerMaster(objDocMaster);
                    return objDocMaster.ID;

                }
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                // This catch also covers errors while mapping the stored row and while saving.
                throw ExceptionContainer.PIException(ex, "SaveDocNoManagerMaster");
            }
        }

        /// <summary>
        /// For ID &gt; 0 it returns the stored record. For ID &lt;= 0 it returns a new, unfilled
        /// DocNoManagerMasters without calling the database. clientId is not used in the lookup.
        /// </summary>
        public DocNoManagerMasters GetDocNoManager(long ID, int clientId)
        {
            try
            {
                DocNoManagerMasters Document = new DocNoManagerMasters();
                BLDocNumberProductMapping objDMP = new BLDocNumberProductMapping();
                DLADOConnection dLADOConnection = new DLADOConnection();
                List<DocNoManagerMasters> objDocumentMaster = new List<DocNoManagerMasters>();
                if (ID > 0)
                {
                    // Reads by ID alone, the same data call SaveDocNoManagerMaster uses before a
                    // save.
                    var result = dLADOConnection.GetDocNoManagerMaster(ID);
                    if (result.Rows.Count > 0)
                    {
                        objDocumentMaster = (from DataRow row in result.AsEnumerable()
                                             select new DocNoManagerMasters()
                                             {
                                                 ID = Convert.ToInt64(row["ID"]),
                                                 DocumentType = (row["DocumentType"] != System.DBNull.Value) ? Convert.ToString(row["DocumentType"]) : "",
                                                 ClientID_CH_tblClientBasic = (row["ClientID_CH_tblClientBasic"] != System.DBNull.Value) ? Convert.ToInt32(row["ClientID_CH_tblClientBasic"]) : 0,
                                                 ValidFrom = (row["ValidFrom"] != System.DBNull.Value) ? Convert.ToDateTime(row["ValidFrom"]) : System.DateTime.Now,
                                                 ValidTo = (row["ValidTo"] != System.DBNull.Value) ? Convert.ToDateTime(row["ValidTo"]) : System.DateTime.Now,
                                                 IsAutoRenewal = (row["IsAutoRenewal"] != System.DBNull.Value) ? Convert.ToBoolean(row["IsAutoRenewal"]) : false,
                                                 Description = (row["Description"] != System.DBNull.Value) ? Convert.ToString(row["Description"]) : "",
                                                 IsActive = (row["IsActive"] != System.DBNull.Value) ? Convert.ToBoolean(row["IsActive"]) : false,
                                                 CreatedUserId = (row["CreatedUserId"] != System.DBNull.Value) ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                                                 CreatedDate = (row["CreatedDate"] != System.DBNull.Value) ? Convert.ToDateTime(row["CreatedDate"]) : System.DateTime.Now,
                                                 ModifiedUserId = (row["ModifiedUserId"] != System.DBNull.Value) ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                                                 ModifiedDate = (row["ModifiedDate"] != System.DBNull.Value) ? Convert.ToDateTime(row["ModifiedDate"]) : System.DateTime.Now,
                                             }).ToList();
                    }

                    // Copies the first mapped row field by field into a new entity, so the
                    // returned object is separate from the mapped list.
                    Document.ID = objDocumentMaster[0].ID;
                    // Trim removes padding around the document type, such as spaces from a
                    // fixed-width column. A null column has already become "", so Trim is safe
                    // here.
                    Document.DocumentType = objDocumentMaster[0].DocumentType.Trim();
                    Document.ClientID_CH_tblClientBasic = objDocumentMaster[0].ClientID_CH_tblClientBasic;
                    Document.ValidFrom = objDocumentMaster[0].ValidFrom;
                    Document.ValidTo = objDocumentMaster[0].ValidTo;
                    Document.IsAutoRenewal = objDocumentMaster[0].IsAutoRenewal;
                    Document.Description = objDocumentMaster[0].Description;
                    Document.IsActive = objDocumentMaster[0].IsActive;
                    Document.CreatedUserId = objDocumentMaster[0].CreatedUserId;
                    Document.CreatedDate = objDocumentMaster[0].CreatedDate;
                    Document.ModifiedUserId = objDocumentMaster[0].ModifiedUserId;
                    Document.ModifiedDate = objDocumentMaster[0].ModifiedDate;
                }
                // The result is never null: for ID <= 0 it is the default-constructed entity.
                return Document;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocNoManager");
            }
        }

        /// <summary>
        /// Saves each mapping one at a time and always returns 0 when it finishes; the return value
        /// carries no ID or count.
        /// </summary>
        public long SaveorUpdateProductIdinDocuments(List<DocNoManagerProductMapping> productList)
        {
            try
            {
                DLADOConnection dLADOConnection = new DLADOConnection();
                // Mappings are saved in list order, one data-layer call per item. An empty list
                // makes no call, and a null list fails here and is wrapped below.
                foreach (var productMapping in productList)
                {
                    dLADOConnection.SaveDocNoMasterProductMapping(productMapping);
                }
                // The constant 0 is returned whether or not any mappings were saved.
                return 0;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveorUpdateProductIdinDocuments");
            }
        }


        /// <summary>
        /// Gets the product mappings of one document-number record by its ID; with no rows an empty
        /// list is returned.
        /// </summary>
        public List<DocNoManagerProductMapping> GetDocumentProductList(int documentId)
        {
            try
            {
                var ds = new DLADOConnection().GetAllDocNoProductMappingByDocNoId(documentId);
                List<DocNoManagerProductMapping> documentMaster = new List<DocNoManagerProductMapping>();
                // The row-count check keeps the empty list above as the result when nothing
                // matches.
                if (ds.Rows.Count > 0)
                {
                    documentMaster = (from DataRow row in ds.AsEnumerable()
                                      select new DocNoManagerProductMapping()
                                       {
                                           // ID has no DBNull check, but the two foreign-key
                                           // columns fall back to 0 when null.
                                           ID = Convert.ToInt64(row["ID"]),
                                           ID_DOCNOMANAGER = (row["ID_DOCNOMANAGER"] != System.DBNull.Value) ? Convert.ToInt32(row["ID_DOCNOMANAGER"]) : 0,
                                           PISERVICETYPEID_PI_TBLMASTERSERVICETYPE = (row["PISERVICETYPEID_PI_TBLMASTERSERVICETYPE"] != System.DBNull.Value) ? Convert.ToInt32(row["PISERVICETYPEID_PI_TBLMASTERSERVICETYPE"]) : 0
                                       }).ToList();
                }
                return documentMaster;

            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocumentProductList");
            }
        }


        /// <summary>
        /// The int from the data layer's delete is returned unchanged; this method gives it no
        /// meaning of its own.
        /// </summary>
        public int DeleteDocNoManager(int Id)
        {
            try
            {
                // Only the Id is passed. Whether mappings are deleted too depends on the data
                // layer.
                return new DLADOConnection().DeleteDocNoManager(Id);
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteDocNoManager");
            }
        }
    }
}
