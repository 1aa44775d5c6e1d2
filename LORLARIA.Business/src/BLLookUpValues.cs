/*
 * Reads, lists, saves and deletes lookup values that belong to a lookup master, mapping
 * PI_LookupValues data rows to the LookUpValues entity. Saving checks for a blank description and
 * for a duplicate under the same master, then updates an existing row or inserts a new one with
 * its modified fields cleared. Every action method rethrows WebFaultException<ExceptionContainer>
 * faults as they are and wraps any other exception through PIException with a method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;
using LORLARIA.Data;
using PI.Utility;
using CH.Data;
using System.Web;

namespace LORLARIA.Business
{
    public class BLLookUpValues
    {
        #region Declaration

        /// <summary>
        /// Data-layer handle created in the constructor and used by every method here.
        /// </summary>
        private readonly IDLLookUpValues _IDLLookUpValues;
        #endregion Declaration

        #region constructor

        public BLLookUpValues()
        {
            _IDLLookUpValues = new DLLookUpValues();
        }

        #endregion constructor

        #region Action Methods

        /// <summary>
        /// Method to Get Look Up Values by Id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public LookUpValues GetLookUpValuesbyID(long ID)
        {
            try
            {
                // Only positive IDs are looked up; zero or negative IDs fall through to the
                // 'Invalid Lookup Values ID' exception below.
                if (ID > 0)
                {
                    var s = _IDLLookUpValues.GetLookUpValuesbyID(ID);
                    // ID_PI_LookupMaster is copied here, as the paging list also fills it.
                    return new LookUpValues
                    {
                        ID = s.ID,
                        Description = s.Description,
                        ID_PI_LookupMaster = s.ID_PI_LookupMaster,
                        CreatedDate = s.CreatedDate,
                        CreatedUserId = s.CreatedUserId,
                        ModifiedDate = s.ModifiedDate,
                        ModifiedUserId = s.ModifiedUserId
                    };

                }
                throw CH.Business.ExceptionContainer.PIException("Invalid Lookup Values ID", "GetLookUpValuesbyID");
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetLookUpValuesbyID");
            }
        }

        /// <summary>
        /// Method to Get All Look Up Values paging
        /// </summary>
        /// <param name="Search"></param>
        /// <param name="LookUpMasterID"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<LookUpValues> GetAllLookUpValuesPaging(string Search, long LookUpMasterID, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // The data layer takes the count as an out argument, so the value the caller
                // passed in by ref is overwritten, not read.
                return _IDLLookUpValues.GetAllLookUpValuesPaging(Search, LookUpMasterID, jtStartIndex, jtPageSize, jtSorting, out RecordCount).Select(a => new LookUpValues
                {
                    ID = a.ID,
                    Description = a.Description,
                    ID_PI_LookupMaster = a.ID_PI_LookupMaster,
                    CreatedDate = a.CreatedDate,
                    CreatedUserId = a.CreatedUserId,
                    ModifiedDate = a.ModifiedDate,
                    ModifiedUserId = a.ModifiedUserId
                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetLookUpValuesbyID");
            }
        }

        /// <summary>
        /// Method to Save Look Up Values
        /// </summary>
        /// <param name="objLookUpValues"></param>
        /// <returns></returns>
        public long SaveLookUpValues(LookUpValues objLookUpValues)
        {
            try
            {
                // Description is trimmed only for the blank test; the untrimmed text is what gets
                // checked for duplicates and saved.
                if (objLookUpValues.Description.Trim() == string.Empty)
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveLookUpValues");
                }
                else if (_IDLLookUpValues.CheckDuplicateRecord(objLookUpValues.ID, objLookUpValues.ID_PI_LookupMaster.GetValueOrDefault(0), objLookUpValues.Description) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveLookUpValues");
                }

                // When no stored row comes back for this ID, a new data object is filled instead.
                var obj = _IDLLookUpValues.GetLookUpValuesbyID(objLookUpValues.ID);
                if (obj == null)
                {
                    obj = new Data.PI_LookupValues();
                }

                obj.ID = objLookUpValues.ID;
                obj.Description = objLookUpValues.Description;
                obj.ID_PI_LookupMaster = objLookUpValues.ID_PI_LookupMaster;
                // An ID above zero updates with modified date and user. Otherwise the creation
                // fields are set and the modified pair is explicitly nulled before insert, so a
                // reused object carries no old modification data.
                if (obj.ID > 0)
                {
                    obj.ModifiedDate = System.DateTime.Now;
                    obj.ModifiedUserId = objLookUpValues.ModifiedUserId;
                    _IDLLookUpValues.Update(obj);
                }
                else
                {
                    obj.CreatedDate = System.DateTime.Now;
                    obj.CreatedUserId = objLookUpValues.CreatedUserId;
                    obj.ModifiedDate = null;
                    obj.ModifiedUserId = null;
                    _IDLLookUpValues.InsertData(obj);
                }
                // obj.ID is read after the data call, so any key assigned on insert is returned.
                return obj.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveLookUpValues");
            }

        }

        /// <summary>
        /// Method to Delete Look Up Values
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteLookUpValues(long ID)
        {
            try
            {
                // The row is looked up and removed directly. A missing row raises 'Record not
                // Found', so this method returns only true.
                Data.PI_LookupValues a = new Data.PI_LookupValues();
                a = _IDLLookUpValues.GetLookUpValuesbyID(ID);
                if (a != null)
                {
                    _IDLLookUpValues.Remove(a);
                    return true;
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteLookUpValues");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteUserGroup");
            }
        }

        #endregion Action Methods
    }
}
