/*
 * Turns stored project documents into ProjectDocuments results with a resolved file URL, and
 * writes them back through the document data layer. Saving copies the input onto a fetched or new
 * row and adds or updates it. When the row then has a stored id and a workflow id, the row goes to
 * UpdateEscalationExecutionforProject. That method picks the workflow's lowest-ID step and sends
 * an escalation execution keyed by the row's DocumentID. Loading by id, deleting and setting
 * validation each work on one row fetched by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PI.Security;
using LORLARIA.WordReport;
using LORLARIA.Data;
using LORLARIA.Entity;
using System.ServiceModel.Web;
using CH.Business;
using PI.Escalation.Data;
using PI.Connector.Common;
using CH.Data;
namespace LORLARIA.Business
{
    public class BLProjectDocuments : BaseBusiness
    {
        /// <summary>
        /// Every method except the escalation step goes through this data layer, which the
        /// constructor creates.
        /// </summary>
        IDLProjectDocuments _dlProjectDocuments;
        /// <summary>
        /// Used only to compute the alert date of an escalation execution, and each instance
        /// creates its own.
        /// </summary>
        EscalationADOConnection escalationConnection = new EscalationADOConnection();
        public BLProjectDocuments()
        {
            _dlProjectDocuments = new DLProjectDocuments();
        }
        /// <summary>
        /// Each data-layer row becomes a ProjectDocuments whose DocumentUrlPath is resolved from
        /// DocumentPath under the DOCUMENTS file type. pageIndex and pageSize go to the data layer
        /// unchanged, and recordCount receives the count it reports. Unlike GetProjectdocuments,
        /// this method resolves the URL without checking for a blank DocumentPath. It has no try
        /// block, so exceptions reach the caller unwrapped.
        /// </summary>
        public List<ProjectDocuments> GetProjectDocumentList(long projectId, long projectObjectId, long objectId,long entityId, string filterText, int pageIndex, int pageSize, ref long recordCount)
        {
                // filterText must not be null, because it is trimmed before the query.
                return _dlProjectDocuments.GetProjectDocumentList(projectId, projectObjectId, objectId, entityId, filterText.Trim(), pageIndex, pageSize, out recordCount).Select(a => new ProjectDocuments()
                {
                    ProjectDocumentId = a.ProjectDocumentId,
                    ProjectId = a.ProjectId,
                    ProjectObjectId = a.ProjectObjectId,
                    Description = a.Description,
                    CreationDate = a.CreationDate,
                    CreatorUserId = a.CreatorUserId,
                    ModifiedDate = a.ModifiedDate,
                    ModifierUserId = a.ModifierUserId,
                    DocumentName = a.DocumentName,
                    DocumentPath = a.DocumentPath,
                    DocumentUrlPath = GetFileURL(LORLARIA.WordReport.Utilities.GetFilePath(LORLARIA.WordReport.Utilities.FileType.DOCUMENTS, a.DocumentPath)),
                    CreatorName = a.CreatorName,
                    AlertDate = a.AlertDate,
                    ValidityDate = a.ValidityDate,
                    AlertEmailTo = a.AlertEmailTo,
                    DocumentType = a.DocumentType,
                    ValidatedBy = a.ValidatedBy,
                    ValidatedOn = a.ValidatedOn,
                    ValidatorName = a.ValidatorName,
                    Name=a.Name,MandatoryValidation=a.MandatoryValidation
                }).ToList(); 
        }
        public ProjectDocuments GetProjectdocuments(long id)
        {
            try
            {
                ProjectDocuments loDocuments = _dlProjectDocuments.GetProjectDocumentDetailsbyId(id);

                // Returns null when no document has that id. A blank path gives an empty URL
                // instead of a resolved one.
                if (loDocuments != null)
                {
                    if (!string.IsNullOrEmpty(loDocuments.DocumentPath))
                    {
                        loDocuments.DocumentUrlPath = GetFileURL(LORLARIA.WordReport.Utilities.GetFilePath(LORLARIA.WordReport.Utilities.FileType.DOCUMENTS, loDocuments.DocumentPath));
                    }
                    else
                    {
                        loDocuments.DocumentUrlPath = string.Empty;
                    }
                }
                return loDocuments;

            }
            catch (WebFaultException<ExceptionContainer> exCustom)
            {
                // A WebFaultException that already carries an ExceptionContainer passes through as
                // it is, so it is not wrapped twice. The catch below wraps every other exception
                // with this method's name.
                throw exCustom;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetProjectdocuments");
            }
        }
        /// <summary>
        /// Saves a project document and returns its id. When a workflow is set, it also creates or
        /// updates the escalation execution.
        /// </summary>
        public int SaveProjectDocuments(int clientId, int verticalId, int languageId, ProjectDocuments documents)
        {
            try
            {
                // When the input id is zero or negative, this fresh entity is kept, its
                // ProjectDocumentId stays at the default, and the add branch below is taken.
                CH_tblProjectDocuments Doc = new CH_tblProjectDocuments();
                // A positive id that no longer exists becomes a new document instead of failing.
                if (documents != null && documents.ProjectDocumentId > 0)
                {
                    Doc = _dlProjectDocuments.GetProjectDocumentbyId(documents.ProjectDocumentId);
                    if (Doc == null)
                    {
                        Doc = new CH_tblProjectDocuments();
                    }
                }
                // documents is dereferenced here even when the null check above was false.
                Doc.Description = documents.Description;
                // The file name and path change only when a new name is supplied, so metadata-only
                // edits keep the stored file.
                if (!string.IsNullOrEmpty(documents.DocumentName))
                {
                    Doc.DocumentName = documents.DocumentName;

                    Doc.DocumentPath = documents.DocumentPath;
                }

                // Zero or negative establishment, project and object ids are stored as null rather
                // than as 0. An update can therefore clear a link that was set before.
                if (documents.EstablishmentId_PI_Establishment > 0)
                {
                    Doc.EstablishmentId_PI_Establishment = (documents.EstablishmentId_PI_Establishment);
                }
                else
                {
                    Doc.EstablishmentId_PI_Establishment = null;
                }
                if (documents.ProjectId > 0)
                {
                    Doc.ProjectId = (documents.ProjectId);
                }
                else
                {
                    Doc.ProjectId = null;
                }
                if (documents.ProjectObjectId > 0)
                {
                    
                    // A project object overrides the establishment set above with the object's own
                    // establishment.
                    Doc.EstablishmentId_PI_Establishment = (new BLProjectObjects().GetProjectObjectbyId((long)documents.ProjectObjectId,clientId).EstablishmentID);

                    Doc.ProjectObjectId = (documents.ProjectObjectId);
                }
                else
                {
                    Doc.ProjectObjectId = null;
                }
                // Unlike the ids above, a zero or negative entity id does not clear anything, so
                // any stored ID_PI_Entity stays in place.
                if (documents.ID_PI_Entity > 0)
                {
                    Doc.ID_PI_Entity = documents.ID_PI_Entity;
                }
                // These fields are copied as given, so on update the input's values replace the
                // stored ones, empty ones included.
                Doc.AlertDate = documents.AlertDate;
                Doc.AlertEmailTo = documents.AlertEmailTo;
                Doc.ValidityDate = documents.ValidityDate;
                Doc.MandatoryValidation = documents.MandatoryValidation;
                Doc.ID_PI_lookupvalues = documents.ID_PI_LookupValues;
                Doc.Name = documents.Name;
                Doc.ID_PI_EscalationWorkFlow = documents.ID_PI_EscalationWorkFlow;
                Doc.PublicAccess = documents.PublicAccess;
               
                // A row fetched for a positive id goes to Update. Only new rows get a fresh
                // DocumentID, a creation time in the client's time and a creator.
                if (Doc.ProjectDocumentId == 0)
                {
                    Doc.DocumentID = System.Guid.NewGuid();
                    Doc.CreationDate = GetCurrentDateTime(clientId);
                    Doc.CreatorUserId = documents.CreatorUserId;
                  
                    _dlProjectDocuments.Add(Doc);
                }
                else
                {
                    
                    // An existing row with no DocumentID gets a new Guid, which is also written
                    // back to the input so that the caller sees it.
                    if (documents.DocumentID != null && documents.DocumentID != "")
                    {
                        // A supplied DocumentID string must parse as a Guid. Otherwise the Guid
                        // constructor throws, and the general catch below wraps the error.
                        Doc.DocumentID = new Guid(documents.DocumentID);
                    }
                    else if (Doc.DocumentID == null || Doc.DocumentID == Guid.Empty)
                    {
                        documents.DocumentID = System.Guid.NewGuid().ToString();
                        Doc.DocumentID = new Guid(documents.DocumentID);
                    }

                    Doc.ModifiedDate = GetCurrentDateTime(clientId);
                    Doc.ModifierUserId = documents.ModifierUserId;
                    _dlProjectDocuments.Update(Doc);
                }
                
                // The workflow runs only once the row has a stored id.
                if (Doc.ProjectDocumentId > 0)
                {
                    if (Doc.ID_PI_EscalationWorkFlow > 0)
                    {
                        // The return value is discarded, so the caller cannot tell when a workflow
                        // has no steps and no execution was sent.
                        UpdateEscalationExecutionforProject(Doc);
                    }
                }

                // This is the id as it stands after Add or Update. A new row reports 0 unless Add
                // filled in its key.
                return Doc.ProjectDocumentId;

            }
            catch (WebFaultException<ExceptionContainer> exCustom)
            {
                throw exCustom;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveProjectDocuments");
            }
        }
        /// <summary>
        /// Links a document to the first step of its escalation workflow, meaning the detail with
        /// the lowest ID.
        /// </summary>
        public long UpdateEscalationExecutionforProject(LORLARIA.Data.CH_tblProjectDocuments objDoc)
        {
            try
            {
                LORLARIA.Entity.EscalationExecution objExecution = new LORLARIA.Entity.EscalationExecution();
                
                List<PI_EscalationWorkFlowDetails> objWorkflow = new List<PI_EscalationWorkFlowDetails>();
                // One query finds the lowest detail ID for the document's workflow. The second
                // loads the details with that ID, and only the first of them is used below.
                using (pidevEntities dePI = new pidevEntities())
                {
                    // A workflow id with no steps starts no escalation, and 0 is returned.
                    var loMin = dePI.PI_EscalationWorkFlowDetails.Where(b => b.ID_PI_EscalationWorkFlow == objDoc.ID_PI_EscalationWorkFlow).OrderBy(a => a.ID).Select(a => a.ID).FirstOrDefault();
                    // With no steps, FirstOrDefault gives loMin 0, so this query matches nothing
                    // unless a detail has ID 0. For example, details with IDs 12, 9 and 15 give
                    // loMin 9, and ActivityID becomes 9.
                    objWorkflow = dePI.PI_EscalationWorkFlowDetails.Where(a => a.ID_PI_EscalationWorkFlow == objDoc.ID_PI_EscalationWorkFlow && a.ID == loMin).ToList();
                }
                if (objWorkflow.Count == 0)
                    return 0;

                objExecution.Document_ID = Convert.ToString(objDoc.DocumentID);
                objExecution.DueDate = objDoc.ValidityDate;
                // The alert date comes from the escalation connection called with zeros, not from
                // the document's own AlertDate.
                objExecution.AlertDate = escalationConnection.GetAlterDate(0, 0);
                objExecution.ActivityID = objWorkflow[0].ID;
                // Both the creation and the modification fields are copied. SaveProjectDocuments
                // sets the modified pair only on update, so for a new document those fields carry
                // whatever the new row holds.
                objExecution.CreationDate = objDoc.CreationDate;
                objExecution.CreatorUserId = objDoc.CreatorUserId;
                objExecution.ModifiedDate = objDoc.ModifiedDate;
                objExecution.ModifierUserId = objDoc.ModifierUserId;


                using (pidevEntities de = new pidevEntities())
                {
                    // An existing execution for this DocumentID turns the call into an update
                    // rather than a second insert.
                    if (de.PI_EscalationExecution.Where(a => a.ID_PI_Documents == objDoc.DocumentID).Count() > 0)
                    {
                        objExecution.IsUpdate = true;
                    }
                }

                // The DLADOConnection call performs the write, using IsUpdate to choose between
                // insert and update, and its long result is returned unchanged.
                return new DLADOConnection().UpdateEscalationExecution(objExecution);
            }
            catch (Exception es)
            {
                throw es;
            }

        }
        /// <summary>
        /// Returns true even when no document matched the id.
        /// </summary>
        public bool DeleteProjectdocuments(long id)
        {
            try
            {
                CH_tblProjectDocuments loCH_tblDocuments = _dlProjectDocuments.GetProjectDocumentbyId(id);
                if (loCH_tblDocuments != null)
                {
                    // This method itself does nothing with the file at DocumentPath or with any
                    // escalation execution for the document's DocumentID.
                    _dlProjectDocuments.Remove(loCH_tblDocuments);
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> exCustom)
            {
                throw exCustom;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteProjectdocuments");
            }
        }
        /// <summary>
        /// Returns the updated document's id, or 0 when no document has that id.
        /// </summary>
        public long UpdateDocumentValidation(long id, int? validatedBy, DateTime? validatedOn)
        {
            try
            {
                CH_tblProjectDocuments productDoc = new CH_tblProjectDocuments();
                productDoc = _dlProjectDocuments.GetProjectDocumentbyId(id);
                if (productDoc != null)
                {
                    // Both values are written as given, so passing nulls clears an earlier
                    // validation.
                    productDoc.ValidatedBy = validatedBy;
                    productDoc.ValidatedOn = validatedOn;
                    _dlProjectDocuments.Update(productDoc);
                    return productDoc.ProjectDocumentId;
                }
                else
                    return 0;
            }
            catch (WebFaultException<ExceptionContainer> exCustom)
            {
                throw exCustom;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "UpdateDocumentValidation");
            }
        }
    }
}
