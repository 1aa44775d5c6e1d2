/*
 * Business layer for seals: paged listing, reading, saving and deleting seal rows through a
 * DLPISeals instance. It also offers lookups by description or code and a hand-off to
 * BLAssetSeals.CheckAndInsertSeal for an asset and seal. Saving validates the description and
 * checks for duplicates before choosing insert or update from the ID. The lookup pass-throughs at
 * the end have no try/catch, so their exceptions reach the caller unwrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using LORLARIA.Data;
using PI.Utilities;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;
using LORLARIA.Business;

namespace LORLARIA.Business
{
    public class BLSeals
    {
        private readonly IDLPISeals _IDLPISeals;

        public BLSeals()
        {
            _IDLPISeals = new DLPISeals();
        }

        /// <summary>
        /// The data layer fills RecordCount through an out argument, so the caller's value is
        /// always replaced. The created and modified fields are renamed to CreationDate,
        /// CreatorUserId and ModifierUserId on the entity.
        /// </summary>
        public List<LORLARIA.Entity.Seals> GetAllSealsPaging( string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLPISeals.GetAllSealsPaging(Search, jtStartIndex, jtPageSize, jtSorting, out RecordCount).Select(a => new LORLARIA.Entity.Seals
                {
                    ID = a.ID,
                    Code = a.Code,
                    Description = a.Description,
                    Active= a.Active,
                    CreationDate=a.CreatedDate,
                    CreatorUserId=a.CreatedUserId,
                    ModifiedDate=a.ModifiedDate,
                    ModifierUserId=a.ModifiedUserId
                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllSealsPaging");
            }
        }

        public LORLARIA.Entity.Seals GetSealsbyID(int ID)
        {
            try
            {
                // IDs of 0 or below are rejected with an untranslated message. A missing row makes
                // the property reads throw, which the general catch wraps.
                if (ID > 0)
                {
                    var objSeals = _IDLPISeals.GetSealsbyID(ID);

                    return new LORLARIA.Entity.Seals { ID = objSeals.ID, Code = objSeals.Code, Description = objSeals.Description, Active = objSeals.Active, CreatorUserId = objSeals.CreatedUserId, CreationDate = objSeals.CreatedDate, ModifierUserId=objSeals.ModifiedUserId, ModifiedDate=objSeals.ModifiedDate };
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid Seals ID", "GetSealsbyID");

                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetSealsbyID");
            }

        }
        public long SaveSeals(LORLARIA.Entity.Seals objSeals)
        {
            try
            {
                // A blank or whitespace-only description is rejected. A null description makes
                // Trim throw, and the general catch wraps that exception instead; Code is not
                // checked here.
                if (objSeals.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveSeals");
                }
                // The duplicate check gets the ID along with Code and Description, and any count
                // above 0 stops the save before anything is written.
                if (_IDLPISeals.CheckDuplicateRecords(objSeals.ID, objSeals.Code, objSeals.Description) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveSeals");
                }

                var objSealsEntity = _IDLPISeals.GetSealsbyID(objSeals.ID);

                if (objSealsEntity == null)
                {
                    objSealsEntity = new LORLARIA.Data.PI_Seals();

                }

                objSealsEntity.ID = objSeals.ID;
                objSealsEntity.Description = objSeals.Description;
                objSealsEntity.Code = objSeals.Code;
                objSealsEntity.Active = objSeals.Active;

                // An ID above 0 updates, stamping local time and the modifier. Otherwise the row
                // is inserted with creation values, and the ID read after InsertData is returned.
                if (objSealsEntity.ID > 0)
                {
                    objSealsEntity.ModifiedDate = DateTime.Now;
                    objSealsEntity.ModifiedUserId = objSeals.ModifierUserId;
                    _IDLPISeals.Update(objSealsEntity);
                }
                else
                {
                    objSealsEntity.CreatedDate = DateTime.Now;
                    objSealsEntity.CreatedUserId = objSeals.CreatorUserId;
                    _IDLPISeals.InsertData(objSealsEntity);
                }
                return objSealsEntity.ID;
            }
            
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveSeals");
            }
        }


        public bool DeleteSeals(int ID)
        {
            try
            {
                // The count is checked before the lookup, so any nonzero count throws the
                // dependency message even when no seal with this ID exists.
                if(_IDLPISeals.CheckDependencyRecords(ID)==0)
                {
                LORLARIA.Data.PI_Seals objSeals = new LORLARIA.Data.PI_Seals();

                objSeals = _IDLPISeals.GetSealsbyID(ID);

                // A missing seal throws Record not Found, so the method returns true or throws,
                // never false.
                if (objSeals != null)
                {
                    _IDLPISeals.Remove(objSeals);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteSeals");
                }
                }
                else
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteSeals");
            }
            
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteSeals");
            }

        }

        /// <summary>
        /// A sealId of 0 or below returns true without calling BLAssetSeals; otherwise the result
        /// of CheckAndInsertSeal is returned as is. A null publicationDate is passed as
        /// default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public bool GetSealIdCheckAndInsertSeal(long assetMasterId, long sealId, DateTime publishDate, int clientId, int userId ,DateTime? publicationDate,String priceFork)
        {
            try
            {
                var blAssetSeals = new BLAssetSeals();
               
                if (sealId > 0)
                {
                    if (blAssetSeals.CheckAndInsertSeal(assetMasterId, sealId, publishDate, clientId, userId, publicationDate.GetValueOrDefault(),priceFork))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetSealIdByDescription");
            }
        }
        /// <summary>
        /// Returns the data layer's bool unchanged, with no check on the description.
        /// </summary>
        public bool GetSealNameByDescription(string description)
        {
            return _IDLPISeals.GetSealNameByDescription(description);
        }

        public long GetSealIdByDescription(string description)
        {
            return _IDLPISeals.GetSealIdByDescription(description);
        }
        public long GetSealIdByCode(string SealCode)
        {
            return _IDLPISeals.GetSealIdByCode(SealCode);
        }
    }
}
