/*
 * Lists the emails recorded for an entity and returns a single mail message. When a message is
 * found, the matching correspondence row is marked as viewed. Both methods use one data-layer
 * object created in the constructor, and the date filters arrive as strings that are parsed here
 * before the query. WebFaultException<ExceptionContainer> faults are rethrown as they are, and
 * other exceptions are wrapped with the method name.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using CH.Business;
using CH.Data;

namespace LORLARIA.Business
{
    public class BLCorrespondence : BaseBusiness
    {
        #region Declarations
        private readonly IDLCorrespondence _idlCorrespondence;
        #endregion Declarations

        #region Constructor
        public BLCorrespondence()
        {
            _idlCorrespondence = new DLCorrespondence();
        }
        #endregion

        /// <summary>
        /// A null or empty date string means there is no bound on that side. Otherwise
        /// Convert.ToDateTime parses the text with the current culture, and text that does not
        /// parse throws a FormatException, which the general handler wraps.
        /// </summary>
        public List<ServiceCommunication> GetEntityEmailList(long entityId, string search, string strFromDate, string strToDate, int readStatus, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                DateTime? fromDate = null;
                DateTime? toDate = null;
                if (!string.IsNullOrEmpty(strFromDate))
                {
                    fromDate = Convert.ToDateTime(strFromDate);
                }

                if (!string.IsNullOrEmpty(strToDate))
                {
                    toDate = Convert.ToDateTime(strToDate);
                }
                // The integer is cast to MailReadStatus. C# enum casts accept any integer, so
                // values outside the enum's members are passed on as they are.
                return _idlCorrespondence.GetEntityEmailList(entityId, search, fromDate, toDate, (MailReadStatus)readStatus, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetEntityEmailList");
            }
        }

        /// <summary>
        /// MailId selects the message text, and ID selects the correspondence row whose IsViewed
        /// flag is set.
        /// </summary>
        public string GetMailMessagebyId(long MailId,long ID)
        {
            try
            {
               string  DataList = string.Empty;
                DataList = _idlCorrespondence.GetMailMessagebyId(MailId);               
                // Only an exact empty string skips the viewed update. Any other result marks the
                // row as viewed before the text is returned.
                if(DataList!=string.Empty)
                {
                    PI_ServiceCommunication Data = new PI_ServiceCommunication();
                    Data = _idlCorrespondence.GetCorrespondenceById(ID);                    
                    Data.IsViewed = true;
                    _idlCorrespondence.Update(Data);
                }
                return DataList;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetMailMessagebyId");
            }
        }
    }
}
