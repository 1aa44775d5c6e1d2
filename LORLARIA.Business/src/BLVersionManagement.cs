/*
 * Saves, lists and loads app version records by copying fields between the business entity
 * VersionManagement and the data-layer record PI_VersionManagement, and handing all persistence to
 * the data-layer interface held in one field. Saving chooses between update and insert by the
 * record's ID and checks for a duplicate version name before either write. Listing passes its
 * paging and filter arguments straight through to the data layer. Loading fetches one record by ID
 * and copies its fields back into a new entity.
 */
using System;
using System.Collections.Generic;
using LORLARIA.Data;
using LORLARIA.Entity;
using System.ServiceModel.Web;
using CH.Business;
using PI.Support;
using LORLARIA.WordReport;

namespace LORLARIA.Business
{
    public class BLVersionManagement : BaseBusiness
    {
        /// <summary>
        /// variable for Interface Data layer
        /// </summary>
        private readonly LORLARIA.Data.IDLVersionManagement _IDLVersionManagement;

        /// <summary>
        /// The data layer is always the concrete DLVersionManagement, built here, so every instance
        /// talks to the same kind of store.
        /// </summary>
        public BLVersionManagement()
        {
            _IDLVersionManagement = new LORLARIA.Data.DLVersionManagement();
        }

        /// <summary>
        ///Insert or UpDate the Version Details
        /// </summary>
        /// <param name="objModel">Version Details</param>
        /// <returns>Version Details</returns>
        public LORLARIA.Entity.VersionManagement SaveVersionDetails(LORLARIA.Entity.VersionManagement objModel)
        {
            try
            {
                LORLARIA.Data.PI_VersionManagement insModel = new LORLARIA.Data.PI_VersionManagement();
                // A null model skips the whole mapping and data-layer work, and null is returned
                // unchanged.
                if (objModel != null)
                {
                    insModel.ID = objModel.ID;
                    insModel.VersionName = objModel.Versionname;
                    insModel.VersionNumber = objModel.VersionNumber;
                    insModel.AppType = objModel.AppType;
                    insModel.VersionPublishedDate = objModel.VersionPublishedDate;
                    insModel.DownloadPath = objModel.DownloadPath;
                    insModel.ReleaseDocumentEN = objModel.ReleaseNotesEN;
                    insModel.ReleaseDocumentPT = objModel.ReleaseNotesPT;
                    insModel.Active = objModel.Active;
                    insModel.HideVersion = objModel.HideVersion;
                    insModel.CurrentVersion = objModel.CurrentVersion;
                    
                    // A positive ID means an existing record to update; an ID of zero or below
                    // means a new one, e.g. ID 0 goes to InsertVersionDetails and ID 7 to
                    // UpdateVersionDetails.
                    if (objModel.ID > 0)
                    {
                        insModel.ModifiedDate = System.DateTime.Now;
                        insModel.ModifiedUserId = objModel.ModifiedUserId;
                        // Any count above zero stops the save before the write, so no row is
                        // changed when the name clashes.
                        if (_IDLVersionManagement.CheckDuplicateVersionName(objModel.ID, objModel.Versionname) > 0)
                        {
                            throw ExceptionContainer.PIException(BLVersionManagement.GetTranslationString("msg_DocumentTitleDuplicate", "This version name already exists. Please try with a new one"), "SaveVersionDetails");
                        }
                        _IDLVersionManagement.UpdateVersionDetails(insModel);
                    }
                    else
                    {
                        // Only the created fields are set on insert and only the modified fields
                        // on update, both from the local server clock.
                        insModel.CreatedDate = System.DateTime.Now;
                        insModel.CreatedUserId = objModel.CreatedUserId;
                        if (_IDLVersionManagement.CheckDuplicateVersionName(objModel.ID, objModel.Versionname) > 0)
                        {
                            throw ExceptionContainer.PIException(BLVersionManagement.GetTranslationString("msg_DocumentTitleDuplicate", "This version name already exists. Please try with a new one"), "SaveVersionDetails");
                        }
                        // The ID returned by the insert is written back into the caller's model,
                        // so the returned object carries the new key.
                        objModel.ID = _IDLVersionManagement.InsertVersionDetails(insModel);
                    }
                }
                return objModel;
            }    
            catch(WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception Ex)
            {
                // Any other failure is wrapped with the method name as its source.
                throw ExceptionContainer.PIException(Ex, "SaveVersionDetails");
            }
        }

        /// <summary>
        /// recordCount is passed by reference so the data layer can report the total matching rows
        /// alongside the page it returns.
        /// </summary>
        public List<LORLARIA.Entity.VersionManagement> GetVersionManagementBasedOnAppType(int pageIndex, int jtPageSize, ref int recordCount, string filterCondition, string deviceType)
        {
            try
            {
                return _IDLVersionManagement.GetVersionManagementBasedOnAppType(pageIndex,jtPageSize,ref recordCount,filterCondition,deviceType);
               
            }
            catch (WebFaultException<CustomException> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the stored fields back by hand, so the returned entity holds only the fields
        /// listed below; VersionNumber and the user and date audit fields stay at their defaults.
        /// </summary>
        public LORLARIA.Entity.VersionManagement EditVersionDetails(long ID)
        {
            LORLARIA.Entity.VersionManagement objVersion = new LORLARIA.Entity.VersionManagement();
            LORLARIA.Data.PI_VersionManagement outModel = new LORLARIA.Data.PI_VersionManagement();
            outModel = _IDLVersionManagement.EditVersionDetails(ID);
            objVersion.ID = outModel.ID;
            objVersion.Versionname = outModel.VersionName;
            objVersion.AppType = outModel.AppType;
            objVersion.Active = outModel.Active;
            objVersion.CurrentVersion = outModel.CurrentVersion;
            objVersion.HideVersion = outModel.HideVersion;
            objVersion.VersionPublishedDate = outModel.VersionPublishedDate;
            objVersion.DownloadPath = outModel.DownloadPath;
            objVersion.ReleaseNotesEN = outModel.ReleaseDocumentEN;
            objVersion.ReleaseNotesPT = outModel.ReleaseDocumentPT;
            return objVersion;
        }
        
    }
}
