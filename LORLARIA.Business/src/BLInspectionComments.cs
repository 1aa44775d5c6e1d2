/*
 * Passes inspection-comment reads and inserts from the business layer to the IDLInspectionComments
 * data layer set up in the constructor. The two reads return the data layer's lists for a schedule
 * ID unchanged, and the save only ever inserts new rows. Each method rethrows an existing
 * WebFaultException<ExceptionContainer> and wraps any other exception with
 * ExceptionContainer.PIException and its method name.
 */
using System;
using System.Collections.Generic;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;

namespace LORLARIA.Business
{
   public class BLInspectionComments
    {
        private readonly IDLInspectionComments _dlComments;
        public BLInspectionComments()
            : base()
        {
            _dlComments = new DLInspectionComments();
        }
        /// <summary>
        /// Get All Inspections Comments by Schedule ID
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public List<InspectionComments> GetAllInspectionCommentsbyScheduleId(int scheduleId)
        {
            try
            {
                // scheduleId is not checked here; it goes straight to the data layer.
                return _dlComments.GetAllInspectionCommentsbyScheduleId(scheduleId);
            }
            catch (WebFaultException<ExceptionContainer>)
            {

                throw;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllInspectionCommentsbyScheduleId");
            }
        }

        /// <summary>
        /// Get all Inspection comments asscociated to the schedule ID
        /// </summary>
        /// <param name="scheduleId"></param>
        /// <returns></returns>
        public List<InspectionComments> GetAllInspectionCommentsNew(int scheduleId)
        {
            try
            {
                return _dlComments.GetAllInspectionCommentsNew(scheduleId);
            }
            catch (WebFaultException<ExceptionContainer>)
            {

                throw;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllInspectionCommentsNew");
            }
        }

        /// <summary>
        /// Function to save the Inspection comments
        /// </summary>
        /// <param name="loData"></param>
        /// <returns></returns>
        public long SaveInspectionComments(INSPECTIONCOMMENT loData)
        {
            try
            {
                // Only a comment with ID 0 is stamped with the current time and added. Any other
                // ID is returned with no write, so this method never updates an existing comment.
                if (loData.ID == 0)
                {
                    loData.CREATIONDATE = DateTime.Now;
                    _dlComments.Add(loData);
                }
              
                // After Add, the returned value is whatever loData.ID then holds.
                return loData.ID;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveInspectionComments");
            }
        }
    }
}
