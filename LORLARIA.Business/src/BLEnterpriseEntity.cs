using System;
using PI.Security;
using PI.TranslationLayer;
using System.ServiceModel.Web;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Business;


namespace LORLARIA.Business
{
    /// <summary>
    /// Business class for PI_EnterpriseEntity
    /// </summary>
    public class BLEnterpriseEntity : BaseBusiness
    {
        private readonly IDLEnterpriseEntity _dlEnterpriseEntity;
        //initalizing objects
        public BLEnterpriseEntity()
        {
            _dlEnterpriseEntity = new DLEnterpriseEntity();
        }
        /// <summary>
        /// To get the Details of PI_EnterpriseEntity based on ID_PI_Entity.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="entityId"></param>
        /// <returns>Enterprise Entity entity.</returns>
        public LORLARIA.Entity.EnterpriseEntity GetEnterpriseEntitybyEntityId(int clientId, long entityId)
        {
            return _dlEnterpriseEntity.GetEnterpriseEntitybyEntityId(clientId, entityId);
        }

        /// <summary>
        /// To save Enterprise Entity
        /// </summary>
        /// <param name="loData"></param>
        /// <returns>Returns Success Msg</returns>
        public Int64 SaveEnterpriseEntity(LORLARIA.Entity.EnterpriseEntity loData)
        {
            try
            {
                LORLARIA.Data.EnterpriseEntity _objEntity = new LORLARIA.Data.EnterpriseEntity();
                // ID decides between update and insert. A value of zero or less adds a new row.
                _objEntity.ID = loData.ID; //this is for checking new or update 
                _objEntity.ClientID_CH_tblClientBasic = loData.ClientID_CH_tblClientBasic;
                _objEntity.ID_PI_Entity = loData.ID_PI_Entity;
                if (loData.ID > 0)
                {
                    this._dlEnterpriseEntity.Update(_objEntity);
                }
                else // INSERT the record
                {
                    //Save the Entity Record.
                    this._dlEnterpriseEntity.Add(_objEntity);
                }
                // The entity ID is returned, which holds the new key after an insert.
                return _objEntity.ID;
            }
            catch (WebFaultException<ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveEnterpriseEntity");
            }
        }

    }
}
