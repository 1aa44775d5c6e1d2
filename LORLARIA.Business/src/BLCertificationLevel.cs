/*
 * Lists, reads, saves and deletes certification levels through a data-layer object the constructor
 * creates. It maps PI_CertificationLevel entities to CertificationLevel objects that carry only
 * ID, Code and the two flags. Saving first asks the data layer for a duplicate by ID, code and
 * client, then resolves the business vertical and either updates or inserts. Invalid IDs,
 * duplicates, missing records and failed deletes reach callers as ExceptionContainer faults whose
 * messages come from Translation.GetString with a key and default text. Any other exception is
 * wrapped by PIException with the method's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CH.Business;
using LORLARIA.Entity;
using LORLARIA.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLCertificationLevel
    {
        private readonly IDLCertificationLevel _IDLCertificationLevel;
        public BLCertificationLevel()
        {
            this._IDLCertificationLevel = new DLCertificationLevel();
        }

        #region Get Certification Level Paging
        /// <summary>
        /// RecordCount is passed by reference straight to the data layer, so the total for the
        /// paged query can be set there. The search text, start index, page size and sorting string
        /// are passed on unchanged.
        /// </summary>
        public List<CertificationLevel> GetAllCertificationLevelPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                List<PI_CertificationLevel> data = _IDLCertificationLevel.GetAllCertificationLevelPaging(clientId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
                // Only ID, Code, IsExtendedDescriptionMandatory and ExcludeInPortal are copied;
                // the vertical and audit fields stay out of the result.
                List<CertificationLevel> result = data.Select(a => new CertificationLevel()
                {
                    ID = a.ID,
                    Code = a.Code,
                    IsExtendedDescriptionMandatory = a.IsExtendedDescriptionMandatory,
                    ExcludeInPortal = a.ExcludeInPortal
                }).ToList();
                return result;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllCertificationLevelPaging");
            }
        }
        #endregion

        #region Get Certification Level by ID
        public CertificationLevel GetCertificationLevelbyID(long ID)
        {
            try
            {
                // Zero and negative IDs are rejected before any lookup, with the
                // 'msg_InvalidCertificationLevelId' message and its default text.
                if (ID > 0)
                {
                    PI_CertificationLevel certificationLevel = _IDLCertificationLevel.GetCertificationLevelbyID(ID);
                    CertificationLevel result = new CertificationLevel()
                    {
                        ID = certificationLevel.ID,
                        Code = certificationLevel.Code,
                        IsExtendedDescriptionMandatory = certificationLevel.IsExtendedDescriptionMandatory,
                        ExcludeInPortal = certificationLevel.ExcludeInPortal
                    };
                    return result;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidCertificationLevelId", "Invalid CertificationLevel ID"), "GetCertificationLevelbyID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetCertificationLevelbyID");
            }
        }
        #endregion

        #region Save Certification Level
        public long SaveCertificationLevel(CertificationLevel objCertification, int clientId, int verticalId)
        {
            try
            {
                // The record's own ID is sent together with the code and client so the data layer
                // can judge duplicates. Any positive result aborts with the duplicate message
                // before anything is written.
                int CheckCode = _IDLCertificationLevel.CheckCertificationLevelExists(objCertification.ID, objCertification.Code, clientId);
                if (CheckCode > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCertificationLevel");
                }
                else
                {
                    // When nothing is found a fresh entity is used. Because the caller's ID is
                    // copied onto it next, a positive ID still leads down the Update path.
                    PI_CertificationLevel data = _IDLCertificationLevel.GetCertificationLevelbyID(objCertification.ID);
                    if (data == null)
                        data = new PI_CertificationLevel();

                    

                    data.ID = objCertification.ID;
                    data.Code = objCertification.Code;
                    // The vertical stored is resolved from the client and vertical pair on every
                    // save, so an updated row takes the caller's current vertical.
                    data.ID_BusinessVerticals = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                    data.IsExtendedDescriptionMandatory = objCertification.IsExtendedDescriptionMandatory;
                    data.ExcludeInPortal = objCertification.ExcludeInPortal;

                    // Example: ID 0 stamps the created date and user and calls InsertData. ID 7
                    // stamps the modified date and user and calls Update.
                    if (data.ID > 0)
                    {
                        data.ModifiedDate = DateTime.Now;
                        data.ModifiedUserId = objCertification.ModifiedUserId;
                        _IDLCertificationLevel.Update(data);
                    }
                    else
                    {                        
                        data.CreatedDate = DateTime.Now;
                        data.CreatedUserId = objCertification.CreatedUserId;
                        _IDLCertificationLevel.InsertData(data);
                    }
                    // Returns the ID held on the entity after Update or InsertData.
                    return data.ID;
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveCertificationLevel");
            }
        }        
        #endregion

        #region Delete Certification Level
        public bool DeleteCertificationLevel(int ID)
        {
            try
            {
                PI_CertificationLevel data = new PI_CertificationLevel();
                data = _IDLCertificationLevel.GetCertificationLevelbyID(ID);
                // A missing row is not treated as success: it throws the 'Msg_RecordNotFound'
                // fault.
                if (data != null)
                {
                    _IDLCertificationLevel.Remove(data);
                    return true;
                }
                throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteCertificationLevel");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception)
            {
                // Any other exception from the lookup or Remove is replaced by the dependency
                // message, and the original exception is not attached. A failed removal therefore
                // reaches the caller as dependent records blocking the delete.
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteCertificationLevel");
            }
        }
        #endregion

        #region Check Extended Description Mandatory For Level
        public bool? CheckExtendedDescriptionMandatoryForLevel(long levelId)
        {
            try
            {
                // The nullable result from the data layer is returned as it is, so callers must
                // handle null as well as true and false.
                return _IDLCertificationLevel.CheckExtendedDescriptionMandatoryForLevel(levelId);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckExtendedDescriptionMandatoryForLevel");
            }
        }
        #endregion
    }
}
