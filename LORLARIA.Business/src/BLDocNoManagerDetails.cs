/*
 * Manages the detail rows that make up a configured document-number format. Each method opens its
 * own DLADOConnection, reads DataTable rows and maps them onto DocNoManagerDetails entities, and
 * keeps no state between calls. Saving merges incoming values over the stored row, or inserts a
 * new row when none is found. GetDocumentNoBasedInput turns one detail row into one segment of a
 * document number, using the master row's type and validity dates. Sort-order updates and deletes
 * first read the current rows through GetDocNoManagerDetails, and every method lets
 * WebFaultException<ExceptionContainer> pass through while wrapping other exceptions with
 * PIException and the method name.
 */
namespace LORLARIA.Business
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.ServiceModel.Web;

    /// <summary>
    /// BLDocNoManagerDetails class to communicate with the DLADOConnection class  
    /// </summary>
   public class BLDocNoManagerDetails
    {

       /// <summary>
       /// To save the doc No manager detail
       /// </summary>
       /// <param name="objDocument">DocNoManagerDetails class with doc number detail as property</param>
       /// <returns>long ID</returns>
       public long SaveDocNoManagerDetails(LORLARIA.Entity.DocNoManagerDetails objDocument)
       {
           try
           {
               LORLARIA.Data.DLADOConnection dc = new LORLARIA.Data.DLADOConnection();
               var docLst = new List<LORLARIA.Entity.DocNoManagerDetails>();
               LORLARIA.Entity.DocNoManagerDetails newDocument = new LORLARIA.Entity.DocNoManagerDetails();
               // Looks up the stored row for the incoming ID. A returned row selects the update
               // path; no rows selects the insert path.
               DataTable dtProNoMan = dc.GetDocNoManagerDetails(objDocument.ID);


               if (dtProNoMan.Rows.Count > 0)
               {
                   // Null columns fall back to "", 0 or DateTime.Now, so a stored null date reads
                   // back as the current time.
                   docLst = dtProNoMan.AsEnumerable().Select(row => new LORLARIA.Entity.DocNoManagerDetails
                    {


                        ID = Convert.ToInt64(row["ID"]),
                        ValueType = row["ValueType"] != DBNull.Value ? Convert.ToString(row["ValueType"]) : "",
                        Value = row["Value"] != DBNull.Value ? Convert.ToString(row["Value"]) : "",
                        StartNo = row["StartNo"] != DBNull.Value ? Convert.ToInt32(row["StartNo"]) : 0,
                        RunningNumber = row["RunningNumber"] != DBNull.Value ? Convert.ToInt32(row["RunningNumber"]) : 0,
                        SortOrder = row["SortOrder"] != DBNull.Value ? Convert.ToInt32(row["SortOrder"]) : 0,
                        Id_DocNoManagerMaster = row["Id_DocNoManagerMaster"] != DBNull.Value ? Convert.ToInt32(row["Id_DocNoManagerMaster"]) : 0,
                        CreatedUserId = row["CreatedUserId"] != DBNull.Value ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                        CreatedDate = row["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(row["CreatedDate"]) : DateTime.Now,
                        ModifiedUserId = row["ModifiedUserId"] != DBNull.Value ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                        ModifiedDate = row["ModifiedDate"] != DBNull.Value ? Convert.ToDateTime(row["ModifiedDate"]) : DateTime.Now

                    }).ToList();

                   // Only the first mapped row is used. Its fields are overwritten from the
                   // incoming object, so the row keeps only the stored values that are not
                   // replaced here.
                   docLst[0].ID = objDocument.ID;
                   docLst[0].ValueType = objDocument.ValueType;
                   docLst[0].Value = objDocument.Value;
                   docLst[0].StartNo = objDocument.StartNo;
                   docLst[0].RunningNumber = objDocument.RunningNumber;
                   // An incoming SortOrder of 0 keeps the stored position. For example, stored 3
                   // with incoming 0 stays 3, while incoming 5 becomes 5.
                   if (objDocument.SortOrder != 0)
                   {
                       docLst[0].SortOrder = objDocument.SortOrder;
                   }
                   docLst[0].Id_DocNoManagerMaster = objDocument.Id_DocNoManagerMaster;
                   // A positive ID marks an existing row, so only the modified-user fields are
                   // stamped and the created fields keep their stored values.
                   if (docLst[0].ID > 0)
                   {
                       docLst[0].ModifiedUserId = objDocument.ModifiedUserId;
                       docLst[0].ModifiedDate = DateTime.Now;
                   }
                   else
                   {
                       docLst[0].CreatedUserId = objDocument.CreatedUserId;
                       docLst[0].CreatedDate = DateTime.Now;
                   }

                   // The data layer's return value becomes the row ID and is the method's result.
                   docLst[0].ID = dc.SaveDocNoManagerDetails(docLst[0]);
                   return docLst[0].ID;
               }
               else
               {
                   // No stored row was found, so the record is built as new with ID 0. Because of
                   // that, the check below always takes the created-user branch.
                   newDocument.ID = 0;
                   newDocument.ValueType = objDocument.ValueType;
                   newDocument.Value = objDocument.Value;
                   newDocument.StartNo = objDocument.StartNo;
                   newDocument.RunningNumber = objDocument.RunningNumber;
                   // Unlike the update path, SortOrder is copied even when it is 0.
                   newDocument.SortOrder = objDocument.SortOrder;
                   newDocument.Id_DocNoManagerMaster = objDocument.Id_DocNoManagerMaster;

                   if (newDocument.ID > 0)
                   {
                       newDocument.ModifiedUserId = objDocument.ModifiedUserId;
                       newDocument.ModifiedDate = DateTime.Now;
                   }
                   else
                   {
                       newDocument.CreatedUserId = objDocument.CreatedUserId;
                       newDocument.CreatedDate = DateTime.Now;
                   }

                   newDocument.ID = dc.SaveDocNoManagerDetails(newDocument);
                   return newDocument.ID;
               }
           }
           catch (WebFaultException<CH.Business.ExceptionContainer> ex)
           {
               // Faults that already carry an ExceptionContainer are rethrown without being
               // wrapped again.
               throw ex;
           }
           catch (Exception ex)
           {
               // Any other failure is wrapped with the method name as its label.
               throw CH.Business.ExceptionContainer.PIException(ex, "SaveDocNoManagerDetails");
           }
       }

       /// <summary>
       /// To Get the Document No manager detail
       /// </summary>
       /// <param name="ID">Doc detail id</param>
       /// <returns>DocNoManagerDetails class with Doc number detail as property</returns>
       public LORLARIA.Entity.DocNoManagerDetails GetDocNoManagerDetails(long ID)
       {
           try
           {
               LORLARIA.Entity.DocNoManagerDetails dDetails = new LORLARIA.Entity.DocNoManagerDetails();
               LORLARIA.Data.DLADOConnection dc = new LORLARIA.Data.DLADOConnection();
               var docDetalLst = new List<LORLARIA.Entity.DocNoManagerDetails>();
               // An ID of 0 or below skips the query and returns a new entity with default values.
               if (ID > 0)
               {
                   DataTable dtProNoMan = dc.GetDocNoManagerDetails(ID);
                   // When the query returns no rows the list stays empty, so the indexing below
                   // throws and the general catch wraps that error through PIException.
                   if (dtProNoMan.Rows.Count > 0)
                   {
                       docDetalLst = dtProNoMan.AsEnumerable().Select(row => new LORLARIA.Entity.DocNoManagerDetails
                        {

                            ID = Convert.ToInt64(row["ID"]),
                            ValueType = row["ValueType"] != DBNull.Value ? Convert.ToString(row["ValueType"]) : "",
                            Value = row["Value"] != DBNull.Value ? Convert.ToString(row["Value"]) : "",
                            StartNo = row["StartNo"] != DBNull.Value ? Convert.ToInt32(row["StartNo"]) : 0,
                            RunningNumber = row["RunningNumber"] != DBNull.Value ? Convert.ToInt32(row["RunningNumber"]) : 0,
                            SortOrder = row["SortOrder"] != DBNull.Value ? Convert.ToInt32(row["SortOrder"]) : 0,
                            Id_DocNoManagerMaster = row["Id_DocNoManagerMaster"] != DBNull.Value ? Convert.ToInt32(row["Id_DocNoManagerMaster"]) : 0,
                            CreatedUserId = row["CreatedUserId"] != DBNull.Value ? Convert.ToInt32(row["CreatedUserId"]) : 0,
                            CreatedDate = row["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(row["CreatedDate"]) : DateTime.Now,
                            ModifiedUserId = row["ModifiedUserId"] != DBNull.Value ? Convert.ToInt32(row["ModifiedUserId"]) : 0,
                            ModifiedDate = row["ModifiedDate"] != DBNull.Value ? Convert.ToDateTime(row["ModifiedDate"]) : DateTime.Now

                        }).ToList();


                   }
                   dDetails.ID = docDetalLst[0].ID;
                   // ValueType is the only string that is trimmed; Value is returned exactly as
                   // stored.
                   dDetails.ValueType = docDetalLst[0].ValueType.Trim();
                   dDetails.Value = docDetalLst[0].Value;
                   dDetails.StartNo = docDetalLst[0].StartNo;
                   dDetails.RunningNumber = docDetalLst[0].RunningNumber;
                   dDetails.SortOrder = docDetalLst[0].SortOrder;
                   dDetails.Id_DocNoManagerMaster = docDetalLst[0].Id_DocNoManagerMaster;
                   dDetails.CreatedUserId = docDetalLst[0].CreatedUserId;
                   dDetails.CreatedDate = docDetalLst[0].CreatedDate;
                   dDetails.ModifiedUserId = docDetalLst[0].ModifiedUserId;
                   dDetails.ModifiedDate = docDetalLst[0].ModifiedDate;
                   return dDetails;
               }
               else
               {
                   return dDetails;
               }
           }
           catch (WebFaultException<CH.Business.ExceptionContainer> ex)
           {
               throw ex;
           }
           catch (Exception ex)
           {
               throw CH.Business.ExceptionContainer.PIException(ex, "GetDocNoManagerDetails");
           }
       }

       /// <summary>
       /// Genrate Document number based on input type
       /// </summary>
       /// <param name="employeeId">Employee id</param>
       /// <param name="objData">Doc details</param>
       /// <returns>Doc number</returns>
       public string GetDocumentNoBasedInput(int employeeId, int clientId, LORLARIA.Entity.DocNoManagerDetails objData, bool test = false)
       {
           try
           {
               string documentNumber = string.Empty;
               LORLARIA.Data.IDLUsers employeeBusiness = new LORLARIA.Data.DLUsers();
               string employeeCode = string.Empty;
               string docType = string.Empty;
               DateTime? docValidityFrom = null;
               DateTime? docValidityTo = null;
               LORLARIA.Data.DLADOConnection dc = new LORLARIA.Data.DLADOConnection();
               var docMaster = new List<LORLARIA.Entity.DocNoManagerMasters>();
               // objData is read here before the null check below, so a null objData throws at
               // this point and is wrapped by the general catch.
               long runningNumber = objData.RunningNumber;
               // Test mode previews the next number without changing objData. For example, a
               // RunningNumber of 41 formats as 42.
               if(test)
               {
                   runningNumber = objData.RunningNumber + 1;
               }
               if (objData != null)
               {
                   // Only the first master row supplies the document type and validity dates. With
                   // no master row, docType stays "" and both dates stay null.
                   DataTable dtProNos = dc.GetDocNoManagerMaster(Convert.ToInt64(objData.Id_DocNoManagerMaster));
                   if (dtProNos.Rows.Count > 0)
                   {
                       docMaster = dtProNos.AsEnumerable().Select(row => new LORLARIA.Entity.DocNoManagerMasters
                       {

                           DocumentType = row["DocumentType"] != DBNull.Value ? Convert.ToString(row["DocumentType"]) : "",
                           ValidFrom = row["ValidFrom"] != DBNull.Value ? Convert.ToDateTime(row["ValidFrom"]) : DateTime.Now,
                           ValidTo = row["ValidTo"] != DBNull.Value ? Convert.ToDateTime(row["ValidTo"]) : DateTime.Now,
                       }).ToList();
                       docType = docMaster[0].DocumentType;
                       docValidityFrom = docMaster[0].ValidFrom;
                       docValidityTo = docMaster[0].ValidTo;
                   }

                   // ValueType "D" means Value names a source the segment is derived from. Any
                   // other ValueType uses Value literally.
                   if (objData.ValueType == "D")
                   {
                       if (objData.Value == "DocumentValidityEndYear")
                       {
                           // If no master row was found, docValidityTo is null and reading .Value
                           // throws, which the general catch wraps.
                           documentNumber = docValidityTo.Value.Year.ToString();
                       }
                       else if (objData.Value == "DocumentValidityStartYear")
                       {
                           documentNumber = docValidityFrom.Value.Year.ToString();
                       }
                       else if (objData.Value == "ProjectCreatedDate" || objData.Value == "ProjectScheduledDate")
                       {

                           // Both project date options resolve to the current year.
                           documentNumber = DateTime.Now.Year.ToString();
                       }
                       else if (employeeId != 0 && objData.Value == "EmployeeCode")
                       {
                           // The employee short name is cut to at most four characters, so
                           // "ABCDEF" gives "ABCD". A null name becomes empty and is rejected by
                           // the empty-segment check. With employeeId 0, an "EmployeeCode" value
                           // does not match here and falls through to the running-number format
                           // below.
                           employeeCode = employeeBusiness.GetEmployeeDetailsByID(employeeId).ShortName;
                           if (employeeCode == null)
                           {
                               employeeCode = string.Empty;
                           }
                           if (employeeCode.Length > 4)
                           {
                               documentNumber = employeeCode.Substring(0, 4);

                           }
                           else
                           {
                               documentNumber = employeeCode;
                           }
                       }
                       else if (objData.Value == "ERPCode")
                       {
                           // Test mode returns the placeholder "XXXX". Outside test mode, an
                           // EntityId of 0 or below leaves the segment empty, which raises the
                           // configuration error below.
                           if (test)
                           {
                               documentNumber = "XXXX";
                           }
                           else if (!test && objData.EntityId > 0)
                           {
                               var erpCode = new CH.Business.BLEntityERPCode();
                               documentNumber = erpCode.GetEntityDetails(Convert.ToInt64(objData.EntityId));
                           }

                       }
                       else if (objData.Value == "ObjectCode")
                       {
                           // Follows the same pattern as ERPCode, keyed on ObjectId.
                           if (test)
                           {
                               documentNumber = "XXXX";
                           }
                           else if (!test && objData.ObjectId > 0)
                           {
                               var erpCode = new CH.Business.BLEntityERPCode();
                               documentNumber = erpCode.GetObjectDetails(Convert.ToInt64(objData.ObjectId));
                           }

                       }
                       else
                       {

                           // Any other derived value is formatted as the running number. PROJECT,
                           // CONTRACT and LICENSE pad to four digits (7 gives "0007"); other types
                           // pad to six ("000007"). Longer numbers are not cut, so 12345 gives
                           // "12345".
                           if (docType.Trim() == "PROJECT" || docType.Trim() == "CONTRACT" || docType.Trim() == "LICENSE")
                           {
                               documentNumber = string.Format("{0:0000}", runningNumber);
                           }
                           else
                           {
                               documentNumber = string.Format("{0:000000}", runningNumber);
                           }
                       }
                   }
                   else
                   {
                       // A literal segment is returned as stored, including a null Value, which
                       // does not match the empty check below.
                       documentNumber = objData.Value;

                   }
                   // An empty segment means the mapping produced nothing, so a translated
                   // configuration message is raised. This check runs only when objData is
                   // present.
                   if (documentNumber == "")
                   {
                       throw CH.Business.ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("msg_DocumentNoMappring", "Please configure the document number mapping"), "GetDocumentNoBasedOnInput");

                   }

               }

               return documentNumber;
           }
           catch (WebFaultException<CH.Business.ExceptionContainer> ex)
           {
               throw ex;
           }
           catch (Exception ex)
           {
               throw CH.Business.ExceptionContainer.PIException(ex, "GetDocumentNoBasedInput");
           }
       }

       /// <summary>
       /// To Get all child detail
       /// </summary>
       /// <param name="id">doc id</param>
       /// <returns>data table with doc child detail</returns>
       public DataTable GetAllChildDetails(int ID, int? pageSize, int? pageIndex, string search, ref long recordCount)
       {
           try
           {
               LORLARIA.Data.DLADOConnection dc = new LORLARIA.Data.DLADOConnection();
               DataTable dtDocDetails = new DataTable();
               List<LORLARIA.Entity.DocNoManagerDetails> docDetails = new List<LORLARIA.Entity.DocNoManagerDetails>();


               // A negative ID returns an empty table and leaves recordCount unchanged. For 0 and
               // above, the data layer fills the page and sets recordCount through the ref
               // parameter.
               if (ID >= 0)
               {
                   dtDocDetails = dc.GetAllChildDetails(ID, pageSize, pageIndex, search, ref recordCount);


               }

               return dtDocDetails;
           }
           catch (WebFaultException<CH.Business.ExceptionContainer> ex)
           {
               throw ex;
           }
           catch (Exception ex)
           {
               throw CH.Business.ExceptionContainer.PIException(ex, "GetAllChildDetails");
           }
       }

       /// <summary>
       /// To Update sort order for doc child details
       /// </summary>
       public bool UpdateSortOrder(int documentId, int sourceId, int destinationId, string dropPosition)
       {
           try
           {
               LORLARIA.Data.DLADOConnection objCashInflow = new LORLARIA.Data.DLADOConnection();
               int sourceSortOrder = 0, destinationSortOrder = 0;
               // Both rows' current sort orders are read before the update. An ID of 0 or below
               // yields a default entity whose SortOrder is 0.
               LORLARIA.Entity.DocNoManagerDetails dsSource = GetDocNoManagerDetails(sourceId);
               LORLARIA.Entity.DocNoManagerDetails dsDestination = GetDocNoManagerDetails(destinationId);
               sourceSortOrder = dsSource.SortOrder;
               destinationSortOrder = dsDestination.SortOrder;
               // The data layer receives both IDs with their current sort orders. The method
               // returns true whenever this call completes without an exception.
               objCashInflow.UpdateSortOrder(sourceId, destinationId, sourceSortOrder, destinationSortOrder);
               return true;
           }
           catch (WebFaultException<CH.Business.ExceptionContainer> ex)
           {
               throw ex;
           }
           catch (Exception ex)
           {
               throw CH.Business.ExceptionContainer.PIException(ex, "UpdateSortOrder");
           }
       }

       /// <summary>
       /// Deletes one detail row, refusing to remove the last running-number segment of its parent
       /// document.
       /// </summary>
       public int DeleteChildDetails(int Id, int parentId)
       {
           try
           {
               LORLARIA.Data.DLADOConnection dc = new LORLARIA.Data.DLADOConnection();
               LORLARIA.Entity.DocNoManagerDetails DocNoManager = GetDocNoManagerDetails(Id);
               string type = DocNoManager.Value;
               // The count check applies only to running-number segments; any other segment is
               // deleted directly.
               if (type == "RunningNumber")
               {
                   DataTable dtProNoMan = dc.GetAllRunningNumberinDocument(parentId);
                   // A count of one or fewer means this row is the parent's only running number,
                   // so deletion is refused. For example, with two running numbers the delete
                   // proceeds and one remains.
                   if (dtProNoMan.Rows.Count <= 1)
                   {
                       throw CH.Business.ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_OneRunningNumber", "Atleast one Running Number Should Available"), "DeleteChildDetails");

                   }
               }
               // Returns the data layer's integer result for the delete.
               return dc.DeleteChildDetails(Id);
           }
           catch (WebFaultException<CH.Business.ExceptionContainer> ex)
           {
               throw ex;
           }
           catch (Exception ex)
           {
               throw CH.Business.ExceptionContainer.PIException(ex, "DeleteChildDetails");
           }
       }

    }
}
