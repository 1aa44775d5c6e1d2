/*
 * Manages client report configurations, each linking a report format to a PI service type and a CH
 * service type for a client, with an optional default flag. Saving runs two data-layer checks in
 * order: a general duplicate check, then, only when IsDefault is true, a check that no other
 * default exists for the same service types and client. The save then chooses update or insert by
 * ID and stamps the modify or create fields. Reads map data rows to ReportConfiguration entities.
 * All methods except GetReportFormat wrap unexpected exceptions with PIException.
 */
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using LORLARIA.Data;
using CH.Business;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Business
{
    public class BLReportConfiguration
    {
        /// <summary>
        /// Data-access object created once per instance and shared by every method.
        /// </summary>
        private readonly IDLReportConfiguration _IDLReportConfig;
        public BLReportConfiguration()
        {
            _IDLReportConfig = new DLReportConfiguration();
        }

        public List<ReportConfiguration> GetAllClientReportConfig(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // RecordCount is filled by the data layer through ref. Only the grid columns ID,
                // ReportFormat, Product, Checklist and IsDefault are projected.
                return _IDLReportConfig.GetAllClientReportConfig(clientId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new ReportConfiguration()
                {
                    ID = a.ID,
                    ReportFormat = a.ReportFormat,
                    Product = a.Product,
                    Checklist = a.Checklist,
                    IsDefault = a.IsDefault
                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllClientReportConfig");
            }
        }

        public LORLARIA.Entity.ReportConfiguration GetClientReportConfigByID(long ID)
        {
            try
            {
                // IDs of zero or less raise msg_InvalidClientReportConfigID before any lookup.
                if (ID > 0)
                {
                    LORLARIA.Data.PI_ClientReportsConfig obj = _IDLReportConfig.GetClientReportConfigByID(ID);
                    LORLARIA.Entity.ReportConfiguration objBos = new LORLARIA.Entity.ReportConfiguration();
                    objBos.ID = obj.ID;
                    objBos.ID_ReportFormats = obj.ID_ReportFormats;
                    objBos.PIServiceTypeId_PI_TblMasterServiceType = obj.PIServiceTypeId_PI_TblMasterServiceType;
                    objBos.ServiceTypeId_CH_tblMastserviceType = obj.ServiceTypeId_CH_tblMastserviceType;
                    objBos.ClientID = obj.ClientID;
                    objBos.IsDefault = obj.IsDefault;

                    return objBos;
                }
                throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidClientReportConfigID", "Invalid ClientReportConfig ID"), "GetClientReportConfigByID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetClientReportConfigByID");
            }
        }

        public long SaveReportConfiguration( LORLARIA.Entity.ReportConfiguration objReportConfig)
        {
            try
            {
                // Null service type IDs are turned into 0 before the check; for example, a missing
                // PI service type is sent as 0L, not null. The record's own ID is included so the
                // data layer can tell an edit from a clash.
                if (_IDLReportConfig.CheckDuplicateRecords(objReportConfig.ID, objReportConfig.ID_ReportFormats, 
                                                           (long?)objReportConfig.PIServiceTypeId_PI_TblMasterServiceType.GetValueOrDefault(0), 
                                                           (long?)objReportConfig.ServiceTypeId_CH_tblMastserviceType.GetValueOrDefault(0),objReportConfig.ClientID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveReportConfiguration");
                }
                // A null IsDefault counts as false, so the default-uniqueness check runs only when
                // the flag is explicitly true.
                if (objReportConfig.IsDefault.GetValueOrDefault(false))
                {
                    // Only one default template is allowed per service-type pair and client. The
                    // service types are treated the same way as above, with null sent as 0.
                    if (_IDLReportConfig.CheckDuplicateRecordsForDefault(objReportConfig.ID, (long?)objReportConfig.PIServiceTypeId_PI_TblMasterServiceType.GetValueOrDefault(0),
                                                                         (long?)objReportConfig.ServiceTypeId_CH_tblMastserviceType.GetValueOrDefault(0), objReportConfig.ClientID) > 0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_DefaultReportFormatAlreadyConfig", "Default Report Template is already configured!"), "SaveReportConfiguration");
                    }
                }
                // The stored row is reloaded so an update changes the existing record; if none is
                // found, a new object is used for insert.
                LORLARIA.Data.PI_ClientReportsConfig DataOBJ = _IDLReportConfig.GetClientReportConfigByID(objReportConfig.ID);
                if (DataOBJ == null)
                {
                    DataOBJ = new LORLARIA.Data.PI_ClientReportsConfig();
                }
                DataOBJ.ID = objReportConfig.ID;
                DataOBJ.ID_ReportFormats = objReportConfig.ID_ReportFormats;
                // Unlike the checks above, the nullable service type values are stored as given,
                // so null stays null in the saved row.
                DataOBJ.PIServiceTypeId_PI_TblMasterServiceType = objReportConfig.PIServiceTypeId_PI_TblMasterServiceType;
                DataOBJ.ServiceTypeId_CH_tblMastserviceType = objReportConfig.ServiceTypeId_CH_tblMastserviceType;
                DataOBJ.IsDefault = objReportConfig.IsDefault;
                DataOBJ.ClientID = objReportConfig.ClientID;
                // A positive ID updates and stamps ModifiedDate with the local server time from
                // DateTime.Now; otherwise CreationDate is stamped and the row is inserted.
                if (DataOBJ.ID > 0)
                {
                    DataOBJ.ModifiedDate = DateTime.Now;
                    DataOBJ.ModifierUserId = objReportConfig.ModifierUserId;
                    _IDLReportConfig.Update(DataOBJ);
                }
                else
                {
                    DataOBJ.CreationDate = DateTime.Now;
                    DataOBJ.CreatorUserId = objReportConfig.CreatorUserId;
                    _IDLReportConfig.InsertData(DataOBJ);
                }
                return DataOBJ.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveReportConfiguration");
            }
        }

        public bool DeleteReportConfiguration(int ID)
        {
            try
            {
                LORLARIA.Data.PI_ClientReportsConfig _DataOBJ = new LORLARIA.Data.PI_ClientReportsConfig();
                _DataOBJ = _IDLReportConfig.GetClientReportConfigByID(ID);
                // Only an existing row is removed; an unknown ID raises Msg_RecordNotFound through
                // PIException.
                if (_DataOBJ != null)
                {
                    _IDLReportConfig.Remove(_DataOBJ);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteReportConfiguration");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteReportConfiguration");
            }
        }

        public List<LORLARIA.Data.ReportFormat> GetReportFormat()
        {
            // Not wrapped in try/catch, so data-layer exceptions reach the caller without
            // PIException wrapping.
            return _IDLReportConfig.GetReportFormats();
        }
    }
}
