/*
 * Business layer for document number settings: the paging and single-read methods convert
 * DocNoManager data rows into DocumentNumberManagement entities, and SaveDocNoManager writes one
 * back. Product links go through BLDocNumberProductMapping: a single read attaches the linked
 * product IDs, and a save writes the setting first, then clears and rewrites its links via
 * SaveDocNoProductMapping. The try-wrapped methods rethrow WebFaultException<ExceptionContainer>
 * and wrap other exceptions with PIException, except DeleteDocNoManager, which turns any other
 * exception into a dependency message. The lookup methods at the end forward straight to the data
 * layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;
using CH.Business;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLDocumentNoManager
    {
        private readonly IDLDocNoManager _IDLDocument;
        public BLDocumentNoManager()
        {
            _IDLDocument = new DLDocNoManager();
        }
        /// <summary>
        /// Returns one page of settings for a single client; RecordCount goes by ref to the data
        /// layer. Audit and client fields are not mapped here, and ProductIDs is left unfilled.
        /// </summary>
        public List<DocumentNumberManagement> GetDocNoManagerPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize,
            string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLDocument.GetDocNoManagerPaging(ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                   .Select(a => new DocumentNumberManagement()
                   {
                       ID = a.ID,
                       DocumentType=a.DocumentType,
                       Prefix = a.Prefix,
                       Suffix = a.Suffix,
                       StartNo = a.StartNo,
                       RunningNumber = a.RunningNumber,
                       Active = a.Active,
                       DocumentYear=a.DocumentYear,
                       PrefixYear=a.PrefixYear,
                       SuffixYear=a.SuffixYear,
                       PrefixCodeType = a.PrefixCodeType
                   }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch(Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocNoManagerPaging");
            }
        }
        /// <summary>
        /// An ID of 0 or below returns an empty DocumentNumberManagement instead of an error.
        /// </summary>
        public DocumentNumberManagement GetDocNoManager(long ID)
        {
            try
            {
                DocumentNumberManagement objDoc = new DocumentNumberManagement();
                BLDocNumberProductMapping objDocBLL = new BLDocNumberProductMapping();
                if (ID > 0)
                {
                    LORLARIA.Data.DocNoManager objData = _IDLDocument.GetDocNoManager(ID);
                    objDoc.ID = objData.ID;
                    // DocumentType is trimmed on read, so a null DocumentType, or a null row on
                    // the line above, throws, and the general catch wraps it.
                    objDoc.DocumentType = objData.DocumentType.Trim();
                    objDoc.Prefix = objData.Prefix;
                    objDoc.Suffix = objData.Suffix;
                    objDoc.StartNo = objData.StartNo;
                    objDoc.RunningNumber = objData.RunningNumber;
                    objDoc.CreatedUserId = objData.CreatedUserId;
                    objDoc.CreatedDate = objData.CreatedDate;
                    objDoc.DocumentYear = objData.DocumentYear;
                    objDoc.PrefixYear = objData.PrefixYear;
                    objDoc.SuffixYear = objData.SuffixYear;
                     objDoc.Active=objData.Active;
                    objDoc.PrefixCodeType = objData.PrefixCodeType;
                    // Second data call: product IDs are fetched by the setting's ID through the
                    // mapping business class.
                    objDoc.ProductIDs = objDocBLL.GetAllDocNoProductMappingByDocNoId(objData.ID);
                    
                    return objDoc;
                }
                return objDoc;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch(Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocNoManager");
            }
        }
        public long SaveDocNoManager(DocumentNumberManagement objDocument, int[] productIds)
        {
            try
            {
                // The existing row is loaded and reused, or a new one is built when the lookup
                // returns null; the ID then decides update or insert.
                LORLARIA.Data.DocNoManager objData = _IDLDocument.GetDocNoManager(objDocument.ID);
                if (objData == null)
                    objData = new LORLARIA.Data.DocNoManager();
                objData.ID = objDocument.ID;
                objData.DocumentType = objDocument.DocumentType;
                objData.Prefix = objDocument.Prefix;
                objData.Suffix = objDocument.Suffix;
                objData.StartNo = objDocument.StartNo;
                objData.RunningNumber = objDocument.RunningNumber;
                objData.DocumentYear=objDocument.DocumentYear;
                objData.PrefixYear=objDocument.PrefixYear;
                objData.SuffixYear=objDocument.SuffixYear;
                objData.Active=objDocument.Active;
                objData.ClientID_CH_tblClientBasic = objDocument.ClientID_CH_tblClientBasic;
                objData.PrefixCodeType = objDocument.PrefixCodeType;
                // Holds the user of whichever path runs, the modifier on update or the creator on
                // insert, for the mapping rewrite below.
                int? loginUser;
                if (objData.ID > 0)
                {
                    objData.ModifiedUserId = objDocument.ModifiedUserId;
                    objData.ModifiedDate = DateTime.Now;
                    loginUser = objDocument.ModifiedUserId;
                    _IDLDocument.Update(objData);
                }
                else
                {
                    objData.CreatedUserId = objDocument.CreatedUserId;
                    objData.CreatedDate = DateTime.Now;
                    loginUser = objDocument.CreatedUserId;
                    _IDLDocument.InsertData(objData);
                }
                // Mappings are written only when objData.ID is positive after the write; on insert
                // that depends on what InsertData leaves in the ID. loginUser.Value throws
                // InvalidOperationException when the chosen user ID is null, after the setting
                // itself is already saved, and the general catch wraps it.
                if (objData.ID > 0)
                {
                     SaveDocNoProductMapping(objData, loginUser.Value, productIds);
                }
                return objData.ID;
            }
            catch(System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch(Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveDocNoManager");
            }
        }

        /// <summary>
        /// Replaces rather than merges: every existing mapping of the setting is deleted first,
        /// then one DOCNO_PRODUCTMAPPING per array element is inserted in a single call, duplicates
        /// included. A null or empty productIds leaves the setting with no product links. Example:
        /// {4, 9} gives two rows, each with ID 0 and ID_DOCNOMANAGER set to the setting's ID.
        /// </summary>
        private void SaveDocNoProductMapping(Data.DocNoManager objData, int UserID, int[] productIds)
        {
            BLDocNumberProductMapping objDocBLL = new BLDocNumberProductMapping();
            List<DOCNO_PRODUCTMAPPING> lstProducts = new List<DOCNO_PRODUCTMAPPING>();
            objDocBLL.DeleteDocNoProductMappingByDocNoIdBasedOnClient(objData.ID, UserID);
            if(productIds!=null && productIds.Length>0)
            {
                for(int i=0;i<productIds.Length;i++)
                {
                    DOCNO_PRODUCTMAPPING objMap = new DOCNO_PRODUCTMAPPING();
                    objMap.ID = 0;
                    objMap.ID_DOCNOMANAGER = objData.ID;
                    objMap.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE = productIds[i];
                    lstProducts.Add(objMap);
                }
                objDocBLL.InsertDocNoProductMappingBasedOnClient(objData.ID, lstProducts);
            }
        }
        /// <summary>
        /// Calls the data layer's logical delete and returns true when it completes, so the result
        /// is never false.
        /// </summary>
        public bool DeleteDocNoManager(int ID)
        {
            try
            {
                LORLARIA.Data.DocNoManager objData = new Data.DocNoManager();
                BLDocNumberProductMapping objBLL = new BLDocNumberProductMapping();
                _IDLDocument.LogicalDeleteForDocNoManager(ID);
                return true;
            }
            catch(System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch(Exception)
            {
                throw ExceptionContainer.PIException(Translation.GetString("msg_DependencyRecords", "Dependency Records found.. Unable to Delete"), "DeleteDocNoManager");
            }
        }

        /// <summary>
        /// Returns the client's document type strings from GetAllDocNoManager, outside any try
        /// block.
        /// </summary>
        public List<string> GetAllDocumentTypes(int clientId)
        {
            return _IDLDocument.GetAllDocNoManager(clientId);
        }

        /// <summary>
        /// Forwards all arguments, including year and the setting's own id, to the data layer
        /// unchecked.
        /// </summary>
        public List<Lookup> GetDocumentTypeProducts(int clientId, int loginUserId, string documentType, int year,long id)
        {
            return _IDLDocument.GetDocumentTypeProducts(clientId, loginUserId, documentType,year,id);
        }
        /// <summary>
        /// Same direct forwarding; the count comes from the data layer unchanged.
        /// </summary>
        public int CheckDocumentTypeExistBasedOnClientID(int clientId,string documentType,int year,long id)
        {
            return _IDLDocument.CheckDocumentTypeExistBasedOnClientID(clientId, documentType,year,id);
        }
    }
}
