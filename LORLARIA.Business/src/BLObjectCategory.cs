/*
 * Business-layer operations for object categories. They check input, hand storage to the
 * data-layer object created in the constructor, and copy fields between the data record
 * PI_ObjectCategory and the entity LORLARIA.Entity.ObjectCategory. A save inserts or updates
 * depending on whether the ID is above zero, and sets either the creation fields or the
 * modification fields to match. A delete is refused while the data layer reports dependent
 * records. Every public method ends in the same two catches: a
 * WebFaultException<ExceptionContainer> is rethrown as it is, and any other exception goes to
 * ExceptionContainer.PIException with the method's name, and the result is thrown.
 */
using LORLARIA.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace LORLARIA.Business
{
    public class BLObjectCategory
    {
        /// <summary>
        /// Data-layer access used by every method, set once in the constructor, so all calls on one
        /// instance share it.
        /// </summary>
        private readonly IDLObjectCategory _IDLObjectCategory;

        public BLObjectCategory()
        {
            // The concrete DLObjectCategory is created here directly, so this class always works
            // through that implementation.
            this._IDLObjectCategory = new DLObjectCategory();
        }
        public LORLARIA.Entity.ObjectCategory GetCategorybyID(long ID)
        {
            try
            {
                // IDs of zero or below never reach the data layer; they fail at once with a
                // PIException.
                if (ID > 0)
                {
                    PI_ObjectCategory objCategory = this._IDLObjectCategory.GetCategorybyID(ID);
                    // Fields are read straight off the returned record, so if the lookup gives
                    // back null, the exception this raises is caught by the general handler below
                    // and wrapped by PIException.
                    return new LORLARIA.Entity.ObjectCategory
                      {
                          ID = objCategory.ID,
                          Description = objCategory.Description,
                          CreationDate = objCategory.CreationDate,
                          CreatorUserId = objCategory.CreatorUserId,
                          ModifiedDate = objCategory.ModifiedDate,
                          ModifierUserId = objCategory.ModifierUserId,
                      };
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException("Invalid Location ID", "GetCategorybyID");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                // A fault already of this type is rethrown unchanged rather than wrapped a second
                // time.
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetCategorybyID");
            }
        }
        public List<LORLARIA.Entity.ObjectCategory> GetAllObjectCategoryPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // RecordCount is passed by ref, so whatever the data layer writes into it reaches
                // the caller; the Select is deferred, but ToList runs it inside the try, so
                // mapping errors are caught here too.
                return this._IDLObjectCategory.GetAllObjectCategoryPaging(Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                      .Select(a => new LORLARIA.Entity.ObjectCategory
                      {
                          ID = a.ID,
                          Description = a.Description,
                          CreationDate = a.CreationDate,
                          CreatorUserId = a.CreatorUserId,
                          ModifiedDate = a.ModifiedDate,
                          ModifierUserId = a.ModifierUserId
                      }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllObjectCategoryPaging");
            }
        }
        public Int64 SaveCategory(LORLARIA.Entity.ObjectCategory objCategory)
        {
            try
            {
                // Whitespace-only text counts as empty: "  " trims to "" and is rejected. A null
                // Description throws on Trim and ends in the general catch.
                if (objCategory.Description.Trim() == string.Empty)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveCategory");
                }
                // The check receives both the ID and the description; any count above zero blocks
                // the save, on insert and on update alike.
                if (this._IDLObjectCategory.CheckDuplicateRecord(objCategory.ID, objCategory.Description) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCategory");
                }

                // Loading first keeps the stored creation fields on an update, since only the ID,
                // the description and the modification fields are overwritten below.
                PI_ObjectCategory objCat = this._IDLObjectCategory.GetCategorybyID(objCategory.ID);

                if (objCat == null)
                {
                    objCat = new PI_ObjectCategory();
                }

                objCat.ID = objCategory.ID;
                objCat.Description = objCategory.Description;



                // The caller's ID picks the path: 0 inserts, 7 updates record 7. An ID above zero
                // with no stored row still goes to Update, carrying the fresh object made above.
                if (objCat.ID > 0)
                {
                    objCat.ModifiedDate = System.DateTime.Now;
                    objCat.ModifierUserId = objCategory.ModifierUserId;
                    this._IDLObjectCategory.Update(objCat);
                }
                else
                {
                    objCat.CreationDate = System.DateTime.Now;
                    objCat.CreatorUserId = objCategory.CreatorUserId;
                    // A new record starts with no modification stamp.
                    objCat.ModifiedDate = null;
                    objCat.ModifierUserId = null;
                    this._IDLObjectCategory.InsertData(objCat);
                }

                // On an insert this is whatever ID InsertData leaves on objCat.
                return objCat.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveCategory");
            }
        }
        public bool DeleteCategory(Int64 ID)
        {
            try
            {
                PI_ObjectCategory objCategory = new PI_ObjectCategory();

                // The dependency check runs before the record is loaded, so a category that is
                // still referenced is refused whether or not it exists.
                if (this._IDLObjectCategory.CheckDependencyRecord(ID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency Records found.. Unable to Delete"), "DeleteCategory");
                }

                objCategory = this._IDLObjectCategory.GetCategorybyID(ID);

                // The method never returns false: success returns true and a missing record
                // throws.
                if (objCategory != null)
                {
                    this._IDLObjectCategory.Remove(objCategory);
                    return true;
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteCategory");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteCategory");
            }
        }
    }
}
