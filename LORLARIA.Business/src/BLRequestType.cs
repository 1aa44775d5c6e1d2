/*
 * Business layer for request types. Each public method checks its input, calls the
 * IDLPIRequestType data layer created in the constructor, and copies PI_RequestType data objects
 * to or from RequestType entities field by field. Saving rejects blank or duplicate descriptions,
 * may update the client's existing default before writing, and then inserts or updates depending
 * on the ID. Every method lets WebFaultException<ExceptionContainer> pass through unchanged and
 * wraps any other exception with ExceptionContainer.PIException, tagged with the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLRequestType
    {
        private readonly IDLPIRequestType _IDLRequestType;
        public BLRequestType()
        {
            _IDLRequestType = new DLPIRequestType();
        }
        /// <summary>
        /// Returns one page of a client's request types. The paging and sorting arguments go
        /// straight to the data layer, and RecordCount is passed by reference so the value set
        /// there reaches the caller.
        /// </summary>
        public List<RequestType> GetAllRequestTypesPaging(int ClientID,string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLRequestType.GetAllRequestTypesPaging(ClientID,Search,jtStartIndex,jtPageSize,jtSorting,ref RecordCount).Select(a => new RequestType
                {
                    ID = a.ID,
                    ClientID=a.ClientID,
                    Description = a.Description,
                    Category=a.Category,
                    RowNo=a.RowNo,
                    IsActive=a.IsActive,
                    IsDefault=a.IsDefault
                }).ToList();
                
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllRequestTypesPaging"); }
        }
        public RequestType GetRequestTypebyID(int ID)
        {
            try
            {
                // IDs of zero or below are rejected before any lookup.
                if (ID > 0)
                {
                    PI_RequestType objRequestType = _IDLRequestType.GetRequestTypebyID(ID);
                    return new RequestType
                    {
                        ClientID=objRequestType.ClientID,
                        ID = objRequestType.ID,
                        Description = objRequestType.Description,
                        RowNo=objRequestType.RowNo,
                        Category = objRequestType.Category,
                        IsActive=objRequestType.IsActive,
                        IsDefault=objRequestType.IsDefault
                    };
                }
                else
                    throw ExceptionContainer.PIException("Invalid RequestType ID", "GetRequestTypebyID");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetRequestTypebyID"); }
        }
        public long SaveRequestType(RequestType objRequestType)
        {
            try
            {
                if (objRequestType.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveRequestType");
                // The duplicate check is scoped to the client and is given the record's own ID. A
                // null ClientID is checked as 0, and any count above zero stops the save before
                // anything is written.
                if (_IDLRequestType.CheckDuplicateRecords(objRequestType.ClientID.GetValueOrDefault(),objRequestType.ID, objRequestType.Description) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveRequestType");
                PI_RequestType objDb = _IDLRequestType.GetRequestTypebyID(objRequestType.ID);
                // When the incoming record is marked default (null counts as false), the client's
                // existing default status is updated first, before this record is written with
                // IsDefault set.
                if (objRequestType.IsDefault.GetValueOrDefault(false))
                    _IDLRequestType.UpdateExistingDefaultStatus(objRequestType.ClientID.GetValueOrDefault(0));
                // An ID with no stored row, such as 0, starts from an empty PI_RequestType.
                if (objDb == null)
                    objDb = new PI_RequestType();
                objDb.ID = objRequestType.ID;
                objDb.Description = objRequestType.Description;
                objDb.ClientID = objRequestType.ClientID;
                objDb.Category = objRequestType.Category;
                objDb.RowNo = objRequestType.RowNo;
                objDb.IsActive = objRequestType.IsActive;
                objDb.IsDefault = objRequestType.IsDefault;
                // Example: ID 12 goes to Update and ID 0 goes to InsertData. The ID held by objDb
                // after that call is returned.
                if (objDb.ID > 0)
                    _IDLRequestType.Update(objDb);
                else
                    _IDLRequestType.InsertData(objDb);
                return objDb.ID;


            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveRequestType"); }
        }
        public bool DeleteRequestType(int ID)
        {
            try
            {
                // Deletion needs a dependency count of exactly zero and an existing row. Every
                // other case throws a translated fault, so true is the only result that does not
                // throw.
                if (_IDLRequestType.CheckDependencyRecords(ID) == 0)
                {
                    PI_RequestType objRequestType = new PI_RequestType();
                    objRequestType = _IDLRequestType.GetRequestTypebyID(ID);
                    if (objRequestType != null)
                    {
                        _IDLRequestType.Remove(objRequestType);
                        return true;
                    }
                    else
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteRequestType");
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteRequestType");
            }
            
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteRequestType"); }
        }
    }
}
