/*
 * Business layer for organization documents. Read paths take documents from the IDLDocuments data
 * layer and map them to Entity.Documents with a computed download URL. The save path copies an
 * Entity.Documents into a PI_Documents and inserts or updates it. When the saved document has an
 * escalation workflow, an escalation execution is created or updated for the workflow's first
 * step. Org-hierarchy access rows are written and read through DLADOConnection instead of
 * _IDLDocuments. Most public methods pass WebFaultException<ExceptionContainer> through unchanged
 * and wrap any other exception with ExceptionContainer.PIException, tagged with the method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Reflection.Emit;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using LORLARIA.WordReport;
using PI.Escalation.Data;

namespace LORLARIA.Business
{
    public class BLDocuments : BaseBusiness
    {
        /// <summary>
        /// Data-layer object built in the constructor; list, save, edit and delete calls go through
        /// it.
        /// </summary>
        private readonly IDLDocuments _IDLDocuments;
        /// <summary>
        /// Used here only to compute the alert date of a new escalation execution.
        /// </summary>
        EscalationADOConnection escalationConnection = new EscalationADOConnection();
        public BLDocuments()
        {
            _IDLDocuments = new DLDocuments();
        }
        /// <summary>
        /// The first projection reads ProductName through the PI_TblMasterServiceType navigation,
        /// so a document with a null one throws. After materialising, a second pass adds
        /// DocumentUrl, built from the document ID plus the extension of FileName; for ID "abc" and
        /// FileName "plan.v2.docx" the path name is "abc.docx".
        /// </summary>
        public List<Entity.Documents> GetData(List<PI_Documents> objList)
        {
            return objList.Select(a => new Entity.Documents
            {
                ID = Convert.ToString(a.ID),
                PublicAccess = a.PublicAccess,
                ClientID_Ch_tblClientBasic = a.ClientID_Ch_tblClientBasic,
                CreationDate = a.CreationDate,
                CreatorUserId = a.CreatorUserId,
                Description = a.Description,
                FileName = a.FileName,
                ProductID = a.PIServiceTypeId_PI_tblMasterServiceType,
                ProductName = a.PI_TblMasterServiceType.Description,
                ModifiedDate = a.ModifiedDate,
                ModifierUserId = a.ModifierUserId,
                Name = a.Name
            }).ToList().Select(a => new Entity.Documents
            {
                ID = a.ID,
                PublicAccess = a.PublicAccess,
                ClientID_Ch_tblClientBasic = a.ClientID_Ch_tblClientBasic,
                CreationDate = a.CreationDate,
                CreatorUserId = a.CreatorUserId,
                Description = a.Description,
                FileName = a.FileName,
                ProductID = a.ProductID,
                ProductName = a.ProductName,
                ModifiedDate = a.ModifiedDate,
                ModifierUserId = a.ModifierUserId,
                Name = a.Name,
                DocumentUrl = GetFileURL(Utilities.GetFilePath(Utilities.FileType.OrgDocument, (a.ID.ToString() + GetFileExtension(a.FileName))))
            }).ToList();
        }

        /// <summary>
        /// Returns everything from the last dot onward, dot included: "plan.v2.docx" gives ".docx",
        /// "README" gives "", "name." gives ".". A null fileName throws.
        /// </summary>
        public string GetFileExtension(string fileName)
        {
            string extension = string.Empty;
            int dotpos = fileName.LastIndexOf(".", StringComparison.Ordinal);
            if (dotpos >= 0)
            {
                extension = fileName.Substring(dotpos, fileName.Length - dotpos);
            }
            return extension;
        }

        /// <summary>
        /// Passes false as the access flag and returns the data-layer rows as they are, so
        /// DocumentUrl is whatever that layer sets. recordCount is filled by the data layer.
        /// </summary>
        public List<Entity.Documents> GetAllDocumentList(int ProductId,int clientId, string filterCondition, int startIndex, int pageSize, string sorting, ref long recordCount)
        {
            try
            {
                return _IDLDocuments.GetAllDocumentsList(ProductId,clientId,false, filterCondition, startIndex, pageSize, sorting, ref recordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Rethrowing here stops a fault that is already shaped for the service from being
                // wrapped again by the general catch below.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllDocumentList");
            }
        }

        /// <summary>
        /// Asks for product 0 with the access flag set to true. It then re-projects each row to
        /// fill DocumentUrl the same way GetData does.
        /// </summary>
        public List<Entity.Documents> GetAllDocumentListwithAccess(int clientId, string filterCondition, int startIndex, int pageSize, string sorting, ref long recordCount)
        {
            try
            {
                return _IDLDocuments.GetAllDocumentsList(0, clientId,true, filterCondition, startIndex, pageSize, sorting, ref recordCount).Select(a => new Entity.Documents
                {
                    ID = a.ID,
                    PublicAccess = a.PublicAccess,
                    ClientID_Ch_tblClientBasic = a.ClientID_Ch_tblClientBasic,
                    CreationDate = a.CreationDate,
                    CreatorUserId = a.CreatorUserId,
                    Description = a.Description,
                    FileName = a.FileName,
                    ProductID = a.ProductID,
                    ProductName = a.ProductName,
                    ModifiedDate = a.ModifiedDate,
                    ModifierUserId = a.ModifierUserId,
                    Name = a.Name,
                    DocumentUrl = GetFileURL(Utilities.GetFilePath(Utilities.FileType.OrgDocument, (a.ID.ToString() + GetFileExtension(a.FileName))))
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllDocumentListwithAccess");
            }
        }

        /// <summary>
        /// An empty-string ID means insert and any other ID means update; only inserts get a
        /// duplicate-title check. A null objModel skips saving entirely, leaves objDoc.ID as
        /// Guid.Empty so no escalation runs, and returns null.
        /// </summary>
        public Entity.Documents SaveDocuments(int clientId, int verticalId, int languageId, Entity.Documents objModel)
        {
            try
            {
                var objDoc = new PI_Documents();
                if (objModel != null)
                {
                    objDoc.PublicAccess = objModel.PublicAccess;
                    objDoc.ClientID_Ch_tblClientBasic = objModel.ClientID_Ch_tblClientBasic;
                    objDoc.CreationDate = objModel.CreationDate;
                    objDoc.CreatorUserId = objModel.CreatorUserId;
                    objDoc.Description = objModel.Description;
                    objDoc.ID_PI_lookupvalues = objModel.ID_PI_LookupValues;
                    objDoc.FileName = objModel.FileName;
                    // Null and 0 both mean no product and are stored as null.
                    objDoc.PIServiceTypeId_PI_tblMasterServiceType = objModel.ProductID == null || objModel.ProductID == 0 ? (int?)null : objModel.ProductID;
                    objDoc.ModifiedDate = objModel.ModifiedDate;
                    objDoc.ModifierUserId = objModel.ModifierUserId;
                    objDoc.Name = objModel.Name;
                    objDoc.ID_PI_EscalationWorkFlow = objModel.ID_PI_EscalationWorkFlow;
                    objDoc.ValidityDate = objModel.ValidityDate;
                    objDoc.AlertEmailTo = objModel.AlertEmailTo;

                    // A null ID is not equal to "", so it reaches the Guid parse, which throws;
                    // that exception and a malformed-ID FormatException are both wrapped by the
                    // general catch.
                    if (objModel.ID != "")
                    {
                        objDoc.ID = new Guid(objModel.ID);
                        _IDLDocuments.UpdateData(objDoc);
                    }
                    else
                    {
                        objDoc.ID = Guid.NewGuid();
                        // A null client ID is checked as client 0. The title must be unique per
                        // client among existing documents.
                        if (_IDLDocuments.CheckDuplicateRecord(objModel.ClientID_Ch_tblClientBasic ?? 0, objModel.Name) > 0)
                        {
                            // The message key and the default text both go to GetTranslationString
                            // for the caller's client, vertical and language.
                            throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_DocumentTitleDuplicate", "Document Title already exists. Please try with new title"), "SaveDocuments");

                        }
                        else
                        {
                            // The ID returned by InsertData is written back onto objModel, so the
                            // escalation step below and the caller both see the stored document's
                            // ID.
                            objModel.ID = _IDLDocuments.InsertData(objDoc).ToString();
                        }

                    }
                }
                // The ID is only Guid.Empty here when objModel was null.
                if (objDoc.ID != Guid.Empty)
                {
                    // A null or non-positive workflow ID starts no escalation.
                    if(objDoc.ID_PI_EscalationWorkFlow > 0)
                    {
                        UpdateEscalationExecutionforEnterprise(objModel);
                    }
                    
                }
                return objModel;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveDocuments");
            }
        }

        /// <summary>
        /// The first activity is the workflow detail row with the smallest ID. The execution takes
        /// its due date from ValidityDate and its audit fields from the document. The value
        /// DLADOConnection returns is passed back.
        /// </summary>
        public long UpdateEscalationExecutionforEnterprise(Entity.Documents objDoc)
        {
            try
            {
                LORLARIA.Entity.EscalationExecution EscalationExecution = new Entity.EscalationExecution();
                List<PI_EscalationWorkFlowDetails> _lstactivity = new List<PI_EscalationWorkFlowDetails>();

                using (pidevEntities db = new pidevEntities())
                {
                    // A workflow id with no detail rows starts no escalation, and 0 is returned.
                    var minvalue = db.PI_EscalationWorkFlowDetails.Where(b => b.ID_PI_EscalationWorkFlow == objDoc.ID_PI_EscalationWorkFlow).OrderBy(a => a.ID).Select(a => a.ID).FirstOrDefault();
                    // When there are no detail rows, minvalue is 0, this query finds nothing, and
                    // the method returns 0 below.
                    _lstactivity = db.PI_EscalationWorkFlowDetails.Where(a => a.ID_PI_EscalationWorkFlow == objDoc.ID_PI_EscalationWorkFlow && a.ID == minvalue).ToList();
                }
                if (_lstactivity.Count == 0)
                    return 0;
                EscalationExecution.Document_ID = Convert.ToString(objDoc.ID);
                EscalationExecution.DueDate = objDoc.ValidityDate;
                EscalationExecution.AlertDate = escalationConnection.GetAlterDate(0, 0, null);
                EscalationExecution.ActivityID = _lstactivity[0].ID;
                EscalationExecution.CreationDate = objDoc.CreationDate;
                EscalationExecution.CreatorUserId = objDoc.CreatorUserId;
                EscalationExecution.ModifiedDate = objDoc.ModifiedDate;
                EscalationExecution.ModifierUserId = objDoc.ModifierUserId;
                using (pidevEntities p = new pidevEntities())
                {
                    // objDoc.ID must be a Guid string; SaveDocuments sets it before calling.
                    Guid documentId = new Guid(objDoc.ID);
                    // IsUpdate is set only when the document already has an execution row;
                    // otherwise it keeps its default.
                    if (p.PI_EscalationExecution.Where(a => a.ID_PI_Documents == documentId).Count() > 0)
                    {
                        EscalationExecution.IsUpdate = true;  
                    }
                }
                return new DLADOConnection().UpdateEscalationExecution(EscalationExecution);
            }
            catch (Exception ex)
            {
                // Every exception propagates unwrapped; when called from SaveDocuments, that
                // method's catch wraps non-fault ones.
                throw ex;
            }
        }
        /// <summary>
        /// There is no try/catch, so exceptions reach the caller unwrapped. The result carries
        /// identity, content, workflow and creation fields only, with no modifier fields and no
        /// DocumentUrl.
        /// </summary>
        public Entity.Documents EditDocuments(string ID)
        {
            Entity.Documents objData = new Entity.Documents();
            PI_Documents objDoc = new PI_Documents();
            // A malformed ID throws here before the data layer is queried; the object built here
            // is then replaced by the data-layer result.
            objDoc.ID = new Guid(ID);
            objDoc = _IDLDocuments.EditDocuments(ID);
            // A null result from the data layer throws a NullReferenceException here.
            objData.ID = Convert.ToString(objDoc.ID);
            objData.Name = objDoc.Name;
            objData.Description = objDoc.Description;
            objData.ProductID = objDoc.PIServiceTypeId_PI_tblMasterServiceType;
            objData.ID_PI_LookupValues = objDoc.ID_PI_lookupvalues;
            objData.PublicAccess = objDoc.PublicAccess;
            objData.FileName = objDoc.FileName;
            objData.ID_PI_EscalationWorkFlow = objDoc.ID_PI_EscalationWorkFlow;
            objData.ValidityDate = objDoc.ValidityDate;
            objData.AlertEmailTo = objDoc.AlertEmailTo;
            objData.CreationDate = objDoc.CreationDate;
            objData.CreatorUserId = objDoc.CreatorUserId;

            return objData;
        }

        public bool DeleteDocument(Guid id)
        {
            try
            {
                _IDLDocuments.DeleteData(id);
                // The method never returns false; a failure throws instead.
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteDocument");
            }
        }

        /// <summary>
        /// Rows are saved one by one through a single DLADOConnection. Rows saved before a failing
        /// one are not undone here. An empty list saves nothing and still returns 0.
        /// </summary>
        public long SaveorUpdateOrgIdinDocuments(List<Entity.PI_DocumentsOrgAccess> lstDocumentsOrgAccess)
        {
            try
            {
                DLADOConnection lo = new DLADOConnection();
                foreach (var objDocumentsOrgAccess in lstDocumentsOrgAccess)
                {
                    lo.SaveorUpdateOrgIdinDocuments(objDocumentsOrgAccess);
                }
                return 0;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveorUpdateOrgIdinDocuments");
            }
        }
        /// <summary>
        /// An empty table gives an empty list rather than null.
        /// </summary>
        public List<Entity.PI_DocumentsOrgAccess> GetDocumentOrgHierarchyList(Guid documentId)
        {
            try
            {
                var Hierarchylist = new DLADOConnection().GetDocumentOrgHierarchyList(documentId);
                List<Entity.PI_DocumentsOrgAccess> lstHierarchy = new List<Entity.PI_DocumentsOrgAccess>();
                if (Hierarchylist.Rows.Count > 0)
                {
                    lstHierarchy = (from row in Hierarchylist.AsEnumerable()
                                    select new Entity.PI_DocumentsOrgAccess()
                                    {
                                        // ID must be non-null, because Convert.ToInt64 throws on
                                        // DBNull. Null document and hierarchy columns become ""
                                        // and 0.
                                        ID = Convert.ToInt64(row["ID"]),
                                        ID_PI_Documents = row["ID_PI_Documents"] != DBNull.Value ? Convert.ToString(row["ID_PI_Documents"]) : "",
                                        ID_PI_Orghierarchy = row["ID_PI_Orghierarchy"] != DBNull.Value ? Convert.ToInt32(row["ID_PI_Orghierarchy"]) : 0,
                                    }).ToList();
                }

                return lstHierarchy;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocumentOrgHierarchyList");
            }
        }
    }
}
