/*
 * Lists, fetches and saves inspection status rows, mapping each PI_StatusInformation data row to
 * Entity.InspectionStatus, with the stored Description exposed as InspectionDescription. The paged
 * list resolves client and vertical to a business-vertical ID first. All three methods rethrow
 * WebFaultException<ExceptionContainer> faults unchanged and wrap other exceptions through
 * PIException with the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Business
{
    public class BLInspectionStatus
    {
        #region Declaration

        private readonly Data.IDLInspectionStatus _IDLInspectionStatus;

        public BLInspectionStatus()
        {
            _IDLInspectionStatus = new Data.DLInspectionStatus();
        }

        #endregion Declaration

        #region Action Methods

        public List<Entity.InspectionStatus> GetAllInspectionStatusPaging(int ClientID, long VerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                long vertId = new BLBusinessVerticals().GetBusinessVerticalId(ClientID, VerticalId);
                // Description in the data row becomes InspectionDescription in the entity; the
                // other four fields keep their names.
                return _IDLInspectionStatus.GetAllInspectionStatusPaging(vertId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new Entity.InspectionStatus
                {
                    ID = a.ID,
                    IDEN_ID = a.IDEN_ID,
                    InspectionDescription = a.Description,
                    Color = a.Color,
                    ID_BusinessVerticals = a.ID_BusinessVerticals
                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllInspectionStatusPaging");
            }
        }

        public Entity.InspectionStatus GetInspectionStatusbyID(int ID)
        {
            try
            {
                Data.PI_StatusInformation a = _IDLInspectionStatus.GetInspectionStatusbyID(ID);
                return new Entity.InspectionStatus
                {
                    ID = a.ID,
                    IDEN_ID = a.IDEN_ID,
                    InspectionDescription = a.Description,
                    Color = a.Color,
                    ID_BusinessVerticals = a.ID_BusinessVerticals
                };
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetInspectionStatusbyID");
            }
        }

        public long SaveInspectionStatus(Entity.InspectionStatus objStatus)
        {
            try
            {
                // A blank or whitespace-only description is rejected before any lookup or
                // duplicate check.
                if (objStatus.InspectionDescription.Trim() == string.Empty)
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveInspectionStatus");
                }
                // The stored row is loaded before the duplicate check but used only after that
                // check passes.
                Data.PI_StatusInformation a = _IDLInspectionStatus.GetInspectionStatusbyID(objStatus.ID);
                // The duplicate count is requested with the record's ID, its business vertical and
                // the description; any count above zero stops the save.
                if (_IDLInspectionStatus.CheckDuplicateDescription(objStatus.ID, objStatus.ID_BusinessVerticals, objStatus.InspectionDescription) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_InspectionDescriptionAlreadyExists", "This description already exists..."), "SaveInspectionStatus");
                }
                // When no stored row is found, a new data object is filled instead. Either way the
                // object goes to Update, and the ID on it afterwards is returned.
                if (a == null)
                {
                    a = new Data.PI_StatusInformation();
                }
                a.ID = objStatus.ID;
                a.IDEN_ID = objStatus.IDEN_ID;
                a.Description = objStatus.InspectionDescription;
                a.Color = objStatus.Color;
                a.ID_BusinessVerticals = objStatus.ID_BusinessVerticals;

                _IDLInspectionStatus.Update(a);
                return a.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveInspectionStatus");
            }
        }

        #endregion Action Methods
    }
}
