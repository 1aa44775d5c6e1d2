/*
 * Maps transparency records between the data layer's PI_TransparancyData and the TransparencyData
 * entity, and runs paging, lookup, save and delete through IDLTransparencyData. Saving checks for
 * duplicates first, then loads the record by ID to choose between update and insert. Each method
 * rethrows WebFaultException unchanged and wraps any other exception with its own name.
 */
namespace LORLARIA.Business
{
    using CH.Business;
    using LORLARIA.Data;
    using LORLARIA.Entity;
    using PI.TranslationLayer;
    using Translation = PI.TranslationLayer.Translation;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public  class BLTransparencyData
    {
        /// <summary>
        /// The only state, created in the constructor and used by every method.
        /// </summary>
        private readonly IDLTransparencyData _IDLTransparencyData;
       

        public BLTransparencyData()
        {
            _IDLTransparencyData = new DLTransparencyData();

        }
        /// <summary>
        /// RecordCount is filled by the data layer through ref. Each row of the page is copied into
        /// a TransparencyData with ID, name, description and the created and modified stamps.
        /// </summary>
        public List<TransparencyData> GetAllTransparencyDataPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLTransparencyData.GetAllTransparencyDataPaging(clientId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                                            .Select(a => new TransparencyData
                                            {
                                                ID=a.ID,
                                                Name=a.Name,
                                                Description=a.Description,
                                                CreatedDate=a.CreatedDate,
                                                CreatedUserId=a.CreatedUserId,
                                                ModifiedDate=a.ModifiedDate,
                                                ModifiedUserId=a.ModifiedUserId
                                                
                                            }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> webException)
            {

                throw webException;
            }
            catch (System.Exception exception)
            {

                throw ExceptionContainer.PIException(exception, "GetAllTransparencyDataPaging");
            }
        }

        public TransparencyData GetTransparencyDatabyID(int ID)
        {
            try
            {
                // IDs of zero or below are rejected before any lookup.
                if (ID > 0)
                {
                    PI_TransparancyData objTrans = _IDLTransparencyData.GetTransparencyDatabyID(ID);
                    return new TransparencyData()
                    {
                        ID = objTrans.ID,
                        Name = objTrans.Name,
                        Description = objTrans.Description,
                        CreatedUserId=objTrans.CreatedUserId,
                        CreatedDate=objTrans.CreatedDate,
                        ModifiedUserId = objTrans.ModifiedUserId,
                        ModifiedDate=objTrans.ModifiedDate

                    };
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid Transparency ID","GetTransparencyDatabyID");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> webException)
            {

                throw webException;
            }
            catch (System.Exception exception)
            {

                throw ExceptionContainer.PIException(exception, "GetTransparencyDatabyID");
            }
        }
        public long SaveTransparencyData(TransparencyData objTrans)
        {
            try
            {
                // Runs before anything is loaded or written. A count above zero means a
                // conflicting record exists, so the translated duplicate message is thrown and
                // nothing is saved.
                if (_IDLTransparencyData.CheckDuplicateRecords(objTrans.ID, objTrans.Name, objTrans.ClientId) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveTransparencyData");

                }


                // Loads the stored record so an update changes it; when none is found, a fresh
                // object is built.
                PI_TransparancyData _transp = _IDLTransparencyData.GetTransparencyDatabyID(objTrans.ID);

                if (_transp == null)
                {
                    _transp = new PI_TransparancyData();
                }

                _transp.ID = objTrans.ID;
                _transp.Description=objTrans.Description;
                _transp.Name = objTrans.Name;
                _transp.ClientId=objTrans.ClientId;
              
                // The ID decides the path. Above zero sets the modified stamp and calls Update;
                // otherwise the created stamp is set and Add is called. An ID above zero with no
                // stored row still goes to Update, carrying the new object.
                if(_transp.ID > 0)
                { 
                _transp.ModifiedDate=DateTime.Now;
                _transp.ModifiedUserId = objTrans.ModifiedUserId;
                _IDLTransparencyData.Update(_transp);
                }
                else
                {
                    _transp.CreatedDate = DateTime.Now;
                    _transp.CreatedUserId = objTrans.CreatedUserId;
                    _IDLTransparencyData.Add(_transp);
                }
                // Returns the ID held by the saved object after Add or Update.
                return _transp.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> webException)
            {

                throw webException;
            }
            catch (System.Exception exception)
            {

                throw ExceptionContainer.PIException(exception, "SaveTransparencyData");
            }
        }

        public bool DeleteTransparencyData(int ID)
        {
            try
            {
                PI_TransparancyData _objTrans = new PI_TransparancyData();
                _objTrans = _IDLTransparencyData.GetTransparencyDatabyID(ID);
                // Returns true once the record is removed; an unknown ID throws the translated
                // 'Record not Found' message instead.
                if (_objTrans != null)
                {
                    _IDLTransparencyData.Remove(_objTrans);
                    
                    return true;
                }
               
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteTransparencyData");
                }
           }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> webException)
            {

                throw webException;
            }
            catch (System.Exception exception)
            {

                throw ExceptionContainer.PIException(exception, "DeleteTransparencyData"); 
            }
        }
    }
}
