/*
 * Manages response types stored as PI_TblMastTypes rows keyed by TypeId. Listing and saving first
 * turn the client and vertical ids into a business vertical id through BLBusinessVerticals, and
 * that id scopes the query and the saved row. Saving rejects empty descriptions and duplicates
 * before it loads and writes the row. Deleting is refused while checklist configuration or
 * execution rows still use the type. Messages come from Translation.GetString with no client,
 * vertical or language arguments, and every method wraps other exceptions with
 * ExceptionContainer.PIException.
 */
using System;
using System.Collections.Generic;
using LORLARIA.Entity;
using System.Activities.Statements;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using CH.Entity;
using LORLARIA.Data;
using System.Text;
using CH.Business;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business class used for Response Type
    /// </summary>
    public class BLResponseType
    {

        /// <summary>
        /// Set in the constructor and used by every method. Unlike the other business classes here,
        /// this class does not inherit BaseBusiness, and its timestamps use DateTime.Now.
        /// </summary>
        private readonly IDLResponseType _IDLResponseType;

        /// <summary>
        /// Constructor of Response Type
        /// </summary>
        public BLResponseType()
        {
            _IDLResponseType = new DLResponseType();
        }

        /// <summary>
        /// Method to get Response Types Paging in JTabel grid
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="VerticalId"></param>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<LORLARIA.Entity.ResponseType> GetAllResponseTypePaging(int ClientID, long VerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // The page is scoped by the business vertical id matching this client and
                // vertical, not by the raw VerticalId.
                var BusinessVertialID = new BLBusinessVerticals().GetBusinessVerticalId(ClientID, VerticalId);
                return _IDLResponseType.GetAllResponseTypePaging(BusinessVertialID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllResponseTypePaging");
            }
        }

        /// <summary>
        /// Method to get Response Type entity by id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public LORLARIA.Entity.ResponseType GetResponseTypebyID(int ID)
        {
            try
            {
                // An ID of 0 or less is rejected before any lookup. If no row exists for a
                // positive ID, reading lodata below throws, and the general catch turns that into
                // a fault named after this method.
                if (ID > 0)
                {
                    PI_TblMastTypes lodata = _IDLResponseType.GetResponseTypebyID(ID);

                    return new LORLARIA.Entity.ResponseType()
                    {
                        ID = lodata.TypeId,
                        Description = lodata.Description,
                        Type = lodata.Type,
                        CreatedUserId = lodata.CreatedUserId,
                        CreatedDate = lodata.CreatedDate,
                        ModifiedUserId = lodata.ModifiedUserId,
                        ModifiedDate = lodata.ModifiedDate
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_InvalidReponseTypeId", "Invalid Response Type Id"), "GetResponseTypebyID");
                }

            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetResponseTypebyID");
            }
        }

        /// <summary>
        /// Method to Save Response Type
        /// </summary>
        /// <param name="ClientId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="objResponseType"></param>
        /// <returns></returns>
        public  long SaveResponseType(int ClientId, long VerticalId, LORLARIA.Entity.ResponseType objResponseType)
        {
            try
            {
                var BusinessVertialID = new BLBusinessVerticals().GetBusinessVerticalId(ClientId, VerticalId);

                // A whitespace-only description counts as missing, since "  " trims to empty. A
                // null Description throws on Trim and comes out as the generic wrapped fault.
                if (objResponseType.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveResponseType");
                }

                // Any positive count the data layer returns for this ID, business vertical and
                // description rejects the save.
                if (_IDLResponseType.CheckDuplicateRecords(objResponseType.ID, BusinessVertialID, objResponseType.Description) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveResponseType");
                }

                // This calls the data layer directly, so an ID of 0 for a new type reaches it
                // without the ID check in GetResponseTypebyID. A null result is replaced by a
                // fresh entity.
                var lodata = _IDLResponseType.GetResponseTypebyID(objResponseType.ID);
              
                if (lodata == null)
                {
                    lodata = new PI_TblMastTypes();
                }
                // TypeId is copied from the request, so the branch below follows the incoming ID:
                // above 0 it updates, otherwise it adds.
                lodata.TypeId = objResponseType.ID;
                lodata.Description = objResponseType.Description;
                lodata.ID_BusinessVerticals = BusinessVertialID;
                lodata.Type = objResponseType.Type;

                if (lodata.TypeId > 0)
                {
                    // An update changes only the modified stamps and keeps the stored created
                    // ones; an add sets only the created stamps. In both cases the user id comes
                    // from the request model.
                    lodata.ModifiedDate = DateTime.Now;
                    lodata.ModifiedUserId = objResponseType.ModifiedUserId;
                    _IDLResponseType.Update(lodata);
                }
                else
                {
                    lodata.CreatedDate = DateTime.Now;
                    lodata.CreatedUserId = objResponseType.CreatedUserId;
                    _IDLResponseType.Add(lodata);
                }
                // Returns the TypeId the entity holds after Update or Add.
                return lodata.TypeId;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveResponseType");
            }
        }
  
        /// <summary>
        /// Method to delete Response Type
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public  bool DeleteResponseType(int ID)
        {
            try
            {      //Check dependency on Checklist Configuration,Checklist Execution Details
                // Both dependency checks run before the record lookup, checklist configuration
                // first and execution details second, so a type still in use fails with the
                // matching dependency message.
                if (_IDLResponseType.CheckDependencyRecordsInChecklistConfiguration(ID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyInChecklistConfiguration", "Dependency record found in Checklist Configuration. Cant able to delete"), "DeleteResponseType");
                }

                if (_IDLResponseType.CheckDependencyRecordsInChecklistExecutionDetails(ID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyInChecklistExecutionDetail", "Dependency record found in Checklist Execution Detail. Cant able to delete"), "DeleteResponseType");
                }

                PI_TblMastTypes lodata = new PI_TblMastTypes();
              
                lodata = _IDLResponseType.GetResponseTypebyID(ID);

                // Unlike DeleteInspectionAssets, which returns true for a missing id, a missing
                // record here is a fault. This method therefore either returns true or throws.
                if (lodata != null)
                {
                    _IDLResponseType.Remove(lodata);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteResponseType");
                }
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteResponseType");
            }
        }
    }
}
