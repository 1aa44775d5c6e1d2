/*
 * Business-layer operations for object subcategories, each tied to a category through
 * ID_PI_ObjectCategory: save, delete, paged listing and lookup by ID. Each one works through the
 * data-layer object created in the constructor. A save requires a description and a category, runs
 * a duplicate check that is given the category ID, ID and description, then inserts when the ID is
 * zero or below and updates otherwise. Records are copied field by field between
 * PI_ObjectSubCategory and LORLARIA.Entity.ObjectSubCategory. Every method rethrows a
 * WebFaultException<ExceptionContainer> as it is and passes any other exception to
 * ExceptionContainer.PIException with its own name.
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
    public class BLObjectSubCategory
    {

        /// <summary>
        /// Data-layer access shared by all methods of one instance, set only in the constructor.
        /// </summary>
        private readonly IDLObjectSubCategory _IDLObjectSubCategory;

        public BLObjectSubCategory()
        {
            this._IDLObjectSubCategory = new DLObjectSubCategory();
        }
        public Int64 SaveSubCategory(LORLARIA.Entity.ObjectSubCategory objData)
        {
            try
            {
                // Both fields are required: a blank or whitespace description, or an
                // ID_PI_ObjectCategory of 0, stops the save before any data-layer call. A negative
                // category ID passes this test, and a null Description throws on Trim and is
                // wrapped by the general catch.
                if (objData.Description.Trim() == string.Empty || objData.ID_PI_ObjectCategory == 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveSubCategory");
                }
                // Unlike the category check, this one also receives the parent category ID, so the
                // count it returns can depend on which category the description is saved under;
                // any count above zero rejects the save.
                if (this._IDLObjectSubCategory.CheckDuplicateRecord(objData.ID_PI_ObjectCategory, objData.ID, objData.Description) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveSubCategory");
                }
                // Loading the stored row first keeps its creation fields on an update, since only
                // the ID, description, category and modification fields are written below.
                PI_ObjectSubCategory objSubCat = this._IDLObjectSubCategory.GetSubCategorybyID(objData.ID);
                if (objSubCat == null)
                {
                    objSubCat = new PI_ObjectSubCategory();
                }
                objSubCat.ID = objData.ID;
                objSubCat.Description = objData.Description;
                // The parent category is written on updates as well, so saving with a different
                // ID_PI_ObjectCategory moves an existing subcategory to that category.
                objSubCat.ID_PI_ObjectCategory = objData.ID_PI_ObjectCategory;
                // An ID of 0 inserts and an ID of 12 updates record 12; an ID above zero with no
                // stored row still goes to Update, carrying the fresh object made above.
                if (objSubCat.ID > 0)
                {
                    objSubCat.ModifiedDate = System.DateTime.Now;
                    objSubCat.ModifierUserId = objData.ModifierUserId;
                    this._IDLObjectSubCategory.Update(objSubCat);
                }
                else
                {
                    objSubCat.CreationDate = System.DateTime.Now;
                    objSubCat.CreatorUserId = objData.CreatorUserId;
                    // A new record starts with no modification stamp.
                    objSubCat.ModifiedDate = null;
                    objSubCat.ModifierUserId = null;
                    this._IDLObjectSubCategory.InsertData(objSubCat);
                }
                // On an insert this is whatever ID InsertData leaves on objSubCat.
                return objSubCat.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveSubCategory");
            }
        }
        public bool DeleteSubCategory(Int64 ID)
        {
            try
            {
                // Dependencies are checked before the record is loaded, so a referenced
                // subcategory is refused whether or not it exists.
                if (this._IDLObjectSubCategory.CheckDependencyRecord(ID) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency Records found.. Unable to Delete"), "DeleteSubCategory");
                }
                PI_ObjectSubCategory objSubCategory = new PI_ObjectSubCategory();
                objSubCategory = this._IDLObjectSubCategory.GetSubCategorybyID(ID);
                // Success returns true and a missing record throws, so false is never returned.
                if (objSubCategory != null)
                {
                    this._IDLObjectSubCategory.Remove(objSubCategory);
                    return true;
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteSubCategory");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteSubCategory");
            }
        }
        public List<LORLARIA.Entity.ObjectSubCategory> GetAllObjectSubCategoryPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, Int64 ID_LocationMaster, ref long RecordCount)
        {
            try
            {
                // ID_LocationMaster is passed through to the data layer unchanged, and RecordCount
                // by ref, so the data layer's count reaches the caller. ToList runs the deferred
                // Select inside the try, so mapping errors are caught below.
                return this._IDLObjectSubCategory.GetAllObjectSubCategoryPaging(Search, jtStartIndex, jtPageSize, jtSorting, ID_LocationMaster, ref RecordCount)
                      .Select(a => new LORLARIA.Entity.ObjectSubCategory
                      {
                          ID = a.ID,
                          ID_PI_ObjectCategory = a.ID_PI_ObjectCategory,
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
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllObjectSubCategoryPaging");
            }
        }
        public LORLARIA.Entity.ObjectSubCategory GetSubCategorybyID(Int64 ID)
        {
            try
            {
                // Zero or negative IDs fail with a PIException before any lookup.
                if (ID > 0)
                {
                    PI_ObjectSubCategory objSubCategory = this._IDLObjectSubCategory.GetSubCategorybyID(ID);
                    LORLARIA.Entity.ObjectSubCategory objSubCat = new LORLARIA.Entity.ObjectSubCategory();
                    // Unlike the category lookup, a missing record does not throw: the caller gets
                    // a new entity with its properties left at their defaults.
                    if (objSubCategory != null)
                    {
                        objSubCat.ID = objSubCategory.ID;
                        objSubCat.ID_PI_ObjectCategory = objSubCategory.ID_PI_ObjectCategory;
                        objSubCat.Description = objSubCategory.Description;
                        objSubCat.CreationDate = objSubCategory.CreationDate;
                        objSubCat.CreatorUserId = objSubCategory.CreatorUserId;
                        objSubCat.ModifiedDate = objSubCategory.ModifiedDate;
                        objSubCat.ModifierUserId = objSubCategory.ModifierUserId;
                        return objSubCat;
                    }
                    else
                    {
                        return objSubCat;
                    }
                }
                else
                {
                    // This fault is rethrown unchanged by the first catch only if PIException
                    // produces a WebFaultException<ExceptionContainer>; otherwise the general
                    // catch wraps it.
                    throw CH.Business.ExceptionContainer.PIException("Invalid Category ID", "GetSubCategorybyID");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetSubCategorybyID");
            }
        }
    }
}
