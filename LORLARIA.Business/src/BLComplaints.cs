/*
 * Saves and reads notifications that are either complaints (type "C") or subject-based
 * notifications (type "S"), through one data-layer object created in the constructor.
 * SaveBMNotifications stores the record first, then sends an email through EmailBusiness and
 * writes the returned mail ID back onto the same row with a second update. Reads map stored rows
 * onto the Complaints model. Each public method rethrows WebFaultException<ExceptionContainer>
 * unchanged and wraps other exceptions with its method name.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Utilities;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using CH.Business;
using PI.Security;
using PI_Subjects = LORLARIA.Entity.PI_Subjects;


namespace LORLARIA.Business
{
    public class BLComplaints
    {
        #region Declarations
        private readonly IDLBMNotifications _dlNotifications;
        #endregion Declarations

        #region Constructor
        public BLComplaints()
        {
            _dlNotifications = new DLBMNotifications();
        }
        #endregion

        public long SaveBMNotifications(Complaints objData, string EmailTo)
        {
            try
            {
                // Loads the stored row by ID so an update keeps the properties not set here. For
                // ID 0 nothing is found, and a new entity is built.
                PI_BMNotifications Data = _dlNotifications.GetNotificationsById(objData.ID);
                if (Data == null)
                {
                    Data = new PI_BMNotifications();
                }
                Data.ID = objData.ID;
                Data.Name = objData.Name;
                Data.Address = objData.Address;
                Data.Telephone = objData.Telephone;
                Data.Email = objData.Email;
                Data.FactCreatedDate = objData.FactsCreatedDate;
                Data.Location = objData.Location;
                Data.Description = objData.Description;
                // The creator user and creation date are copied on every save, including updates,
                // so they take whatever the incoming object carries.
                Data.CreatedUserId = objData.CreatorUserId;
                Data.CreatedDate = objData.CreatedDate;
                Data.ID_PI_Subjects = objData.ID_PI_Subjects;
                Data.NotificationType = objData.NotificationType;               

                // The caller's mail ID is copied only when updating. A new row starts without one
                // and gets it from the mail sent below.
                if (Data.ID > 0)
                {
                    Data.MAIL_ID_tblMail = objData.MAIL_ID_tblMail;                    
                    _dlNotifications.Update(Data);
                }
                else
                {
                    _dlNotifications.Add(Data);
                }
               
                // This is checked again after the add because mail is sent only once the row has
                // an ID. If Data.ID is still 0 here, nothing is mailed.
                if (Data.ID > 0)
                {
                    // Types other than "C" and "S" are saved without any email.
                    if (Data.NotificationType == "C")
                    {
                        long MailId =new CH.Business.EmailBusiness().SendComplaintMail(objData.ClientId, objData.Name, objData.Email, objData.Description, objData.Address, objData.Location, objData.Telephone, objData.FactsCreatedDate.ToString());

                        // Only a positive mail ID is stored back on the row, and only then is
                        // returnMailOnSuccess called with the notification ID and the sender's
                        // name and email. A result of 0 or less leaves the row without a mail
                        // link.
                        if (MailId > 0)
                        {
                            Data.MAIL_ID_tblMail = MailId;
                            _dlNotifications.Update(Data);

                            new CH.Business.EmailBusiness().returnMailOnSuccess(objData.ClientId, Data.ID, objData.Name, objData.Email, objData.Description);
                        }

                    }
                    else if (Data.NotificationType == "S")
                    {
                    // A missing subject ID is looked up as 0.
                    string SubjectDescription = _dlNotifications.GetSubjectDescriptionById(objData.ID_PI_Subjects.GetValueOrDefault(0));

                        // Unlike the complaint branch, this mail is sent to the caller's EmailTo
                        // address and includes the subject description.
                        long MailId=new CH.Business.EmailBusiness().SendBMNotificationsMail(objData.ClientId, Data.Name, Data.Email, Data.Description, SubjectDescription, EmailTo);
                        if (MailId > 0)
                        {
                            Data.MAIL_ID_tblMail = MailId;
                            _dlNotifications.Update(Data);
                        }

                    }
                }

               return Data.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveBMNotifications");
            }
        }

        public Complaints GetComplaintById(long ComplaintId)
        {
            try
            {
                // An empty Complaints object, not null, is returned when no row matches
                // ComplaintId, and its ID then stays 0. Only the contact, location, date and
                // description fields are copied; subject, type and mail ID are not.
                Complaints objCom = new Complaints();
                PI_BMNotifications Data = _dlNotifications.GetNotificationsById(ComplaintId);
                if (Data != null)
                {                    
                    objCom.ID = Data.ID;
                    objCom.Name = Data.Name;
                    objCom.Address = Data.Address;
                    objCom.Telephone = Data.Telephone;
                    objCom.Email = Data.Email;                   
                    objCom.Location = Data.Location;
                    objCom.FactsCreatedDate = Data.FactCreatedDate;
                    objCom.Description = Data.Description;                  
                }
                return objCom;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetComplaintById");
            }
        }

        public List<PI_Subjects> GetSubjectType()
        {
            try
            {
                return _dlNotifications.GetSubjectType();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetSubjectType");
            }
        }

        /// <summary>
        /// The data layer takes Search before the paging values, which differs from this method's
        /// parameter order. recordcount is passed by reference straight through to that call.
        /// </summary>
        public List<Complaints> GetAllBMNotifications(int clientId, int languageId, int verticalId, int jtStartIndex, int jtPageSize, ref long recordcount, string Search, string searchShowIn)
        {
            try
            {
                pidevEntities context = new pidevEntities();
                List<Complaints> lst = new List<Complaints>();
                lst = _dlNotifications.GetAllBMNotifications(clientId, Search, jtStartIndex, jtPageSize, ref recordcount, searchShowIn);

                return lst;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllBMNotifications");
            }
        }

    }
}
