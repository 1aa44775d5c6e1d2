/*
 * Lists BPM processes for one client and vertical. GetAllBPMProcess first resolves the (ClientID,
 * VerticalId) pair to a business-vertical id, then pages through the data layer and projects each
 * row into a new entity object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    public class BL_BPMProcess
    {
        #region Private Variables
        private readonly IDLBPMProcess _IDLBPMProcess;
        #endregion

        #region Constructor
        public BL_BPMProcess()
        {
            this._IDLBPMProcess = new DL_BPMProcess();
        }
        #endregion

        #region Get BPM Process
        /// <summary>
        /// The jt paging and sorting values are forwarded unchanged. RecordCount is set by the data
        /// layer through ref.
        /// </summary>
        public List<Entity.PI_BPMProcess> GetAllBPMProcess(int ClientID, long VerticalId, int jtStartIndex,
            int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                BLBusinessVerticals objbusinessVertical = new BLBusinessVerticals();
                Int64 lnBusinessVerticalId = objbusinessVertical.GetBusinessVerticalId(ClientID, VerticalId);

                // Only six fields are copied into each new entity. Any other properties of
                // Entity.PI_BPMProcess keep their defaults.
                return this._IDLBPMProcess.GetAllBPMProcess(lnBusinessVerticalId,
                    jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                    .Select(a => new Entity.PI_BPMProcess()
                    {
                        ID = a.ID,
                        Name = a.Name,
                        Owner = a.Owner,
                        Description = a.Description,
                        Status = a.Status,
                        CreatedDate = a.CreatedDate          
                        
                    }).ToList();
            }
            catch(System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // Faults already wrapped as WebFaultException<ExceptionContainer> are rethrown as
                // they are, so they are not wrapped a second time below.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped by PIException, which is given this method's name
                // as its context.
                throw ExceptionContainer.PIException(ex, "GetAllBPMProcess");
            }
        }
        #endregion

    }
}
