/*
 * Reads, saves and deletes brand records by mapping between the data layer's PI_Brand and Brand
 * objects. GetBrandByID adds the producer name and whether the brand is used in a contract.
 * SaveBrand first checks for duplicates, then loads the stored row or creates one and resolves the
 * business vertical. It then inserts or updates depending on the ID and writes a PI_Brand sync
 * row, and DeleteBrand writes the same sync row after a removal. In the methods with try blocks, a
 * fault already wrapped as WebFaultException<ExceptionContainer> is rethrown, and any other
 * exception is wrapped with a method tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business rules for brands, each linked to a producer entity through ID_PI_Entity.
    /// </summary>
    public class BLBrand : BaseBusiness
    {

        /// <summary>
        /// Set once in the constructor and used by every method of the class.
        /// </summary>
        private readonly IDLBrand _IDLBrand;

        /// <summary>
        /// Each instance builds its own DLBrand data-access object.
        /// </summary>
        public BLBrand()
        {
           _IDLBrand = new DLBrand();
        }

        /// <summary>
        /// Only ID, Description, ID_PI_Entity and EntityName are copied into the returned brands.
        /// </summary>
        public List<LORLARIA.Entity.Brand> GetAllBrandPaging(int clientId, string Search, int entityId,int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
   
                try
                {
                    var BLChecklistObservation = new  BLChecklistObservation();

                    // RecordCount is passed by reference to the data layer, and this method never
                    // changes it itself. entityId is passed through as a filter next to Search.
                    List<Brand> brandList = _IDLBrand.GetAllBrandPaging(clientId, Search,entityId ,jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
         
                    // If the data layer returned a null list, this query would throw, and the
                    // general catch would wrap the error under GetAllBrandPaging.
                    return (from x in brandList
                            select new Brand
                            {
                                ID = x.ID,
                                Description = x.Description,
                                ID_PI_Entity=x.ID_PI_Entity,
                                EntityName = x.EntityName,
                               
                            }).ToList();
                }
                catch (WebFaultException<ExceptionContainer> ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw ExceptionContainer.PIException(ex, "GetAllBrandPaging");
                }
             }

        public Brand GetBrandByID(long ID)
        {
            try
            {
                // A zero or negative ID skips every lookup and fails with the translated
                // invalid-ID message.
                if (ID > 0)
                {
                    BLEntity objBLEntity = new BLEntity();

                    // No null check follows, so an unknown positive ID fails at the first property
                    // read. That error reaches the caller wrapped by the general catch.
                    PI_Brand brand = _IDLBrand.GetBrandByID(ID);

                    Brand returnObj = new Brand();

                    returnObj.ID = brand.ID;
                    returnObj.Description = brand.Description;
                    returnObj.ID_PI_Entity = brand.ID_PI_Entity;
                    // Producer name is looked up separately; a null ID_PI_Entity converts to 0
                    // before that lookup.
                    returnObj.EntityName = objBLEntity.GetEntityNamebyId(Convert.ToInt32(brand.ID_PI_Entity));

                    // A brand that is used in any contract is marked IsProducerActive = false, so
                    // its producer is shown as not changeable.
                    if (_IDLBrand.CheckBrandExistsinContract(ID) >0)
                    {
                        returnObj.IsProducerActive = false;
                    }
                    else
                        returnObj.IsProducerActive = true;


                    return returnObj;

                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidBrandId", "Invalid Brand ID"), "GetBrandByID");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBrandByID");
            }
        }

        /// <summary>
        /// The creator and modifier user IDs come from objBrand, not from userId.
        /// </summary>
        public long SaveBrand(int ClientID, int languageId, int VerticalId, int userId, Brand objBrand)
         {
            try
            {
                 // Duplicates are checked within the brand's producer and client, and a null
                 // client counts as 0.
                 if (_IDLBrand.CheckDuplicateRecords(objBrand.ID, objBrand.ID_PI_Entity, objBrand.Description, objBrand.ClientID_CH_tblClientBasic.GetValueOrDefault(0)) > 0)
                 {
                      throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalId, languageId, "Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveBrand");
                 }

                 // The row is loaded only after the duplicate check passes, and an ID with no
                 // stored row starts a new PI_Brand.
                 PI_Brand objPIBrand = _IDLBrand.GetBrandByID(objBrand.ID);

                 BaseBusiness objBase = new BaseBusiness();

                if (objPIBrand == null)
                    objPIBrand = new PI_Brand();
                    
                 // Fields are copied onto the loaded row, so an existing row's creation stamps
                 // stay as loaded when it is updated.
                 objPIBrand.ID = objBrand.ID;
                 objPIBrand.Description = objBrand.Description;
                 objPIBrand.ID_PI_Entity = objBrand.ID_PI_Entity;
                 objPIBrand.ClientID_CH_tblClientBasic = objBrand.ClientID_CH_tblClientBasic;
                 var BLBusinessVerticals = new BLBusinessVerticals();
                 // The business vertical comes from the ClientID and VerticalId arguments. The
                 // duplicate check and the timestamps use the brand's own
                 // ClientID_CH_tblClientBasic, and the two clients can differ.
                 objPIBrand.ID_BusinessVerticals= BLBusinessVerticals.GetBusinessVerticalId(ClientID,VerticalId);

                 // The ID copied from objBrand decides the path: a positive ID updates, and zero
                 // or less inserts.
                 if (objPIBrand.ID > 0)
                 {
                     // Timestamps come from GetCurrentDateTime for the brand's client, unlike the
                     // local time used in the other master tables.
                     objPIBrand.ModifiedDate = objBase.GetCurrentDateTime(Convert.ToInt32(objPIBrand.ClientID_CH_tblClientBasic));
                     objPIBrand.ModifiedUserId = objBrand.ModifiedUserId;
                     _IDLBrand.Update(objPIBrand);
                 }
                 else
                 {
                     // Convert.ToInt32 turns a null client field into 0 before the time lookup.
                     objPIBrand.CreatedDate = objBase.GetCurrentDateTime(Convert.ToInt32(objPIBrand.ClientID_CH_tblClientBasic));
                     objPIBrand.CreatedUserId = objBrand.CreatedUserId;

                     // The return value of InsertData is not used. The method returns
                     // objPIBrand.ID, which is whatever InsertData leaves on the entity.
                     _IDLBrand.InsertData(objPIBrand);

                 }

               
                 // A sync row is written after either path. dbReferenceId holds the PI_Brand enum
                 // value, so the row names the table rather than the saved brand.
                 BLFOSyncTables objFOSyncTable = new BLFOSyncTables();
                 objFOSyncTable.dbId = 0;
                 objFOSyncTable.dbTableName = "PI_Brand";
                 objFOSyncTable.dbTableCode = BLFOSyncTables.enmSyncTables.PI_Brand.ToString();
                 objFOSyncTable.dbReferenceId = (Int32)BLFOSyncTables.enmSyncTables.PI_Brand;
                 objFOSyncTable.SaveFO_SyncTables(0, objFOSyncTable);
                 
                return objPIBrand.ID;
            }

            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {

                throw ExceptionContainer.PIException(ex, "SaveBrand");
            }
        }

        /// <summary>
        /// Returns true only when a row was found and removed.
        /// </summary>
        public bool DeleteBrand(int ID)
        {
            try
            {
                PI_Brand objPIBrand = new PI_Brand();
                objPIBrand = _IDLBrand.GetBrandByID(ID);

                // A missing row throws a not-found fault, which the first catch passes through
                // unchanged.
                if (objPIBrand != null)
                {
                    _IDLBrand.Remove(objPIBrand);

                    BLFOSyncTables objFOSyncTable = new BLFOSyncTables();
                    objFOSyncTable.dbId = 0;
                    objFOSyncTable.dbTableName = "PI_Brand";
                    objFOSyncTable.dbTableCode = BLFOSyncTables.enmSyncTables.PI_Brand.ToString();
                    objFOSyncTable.dbReferenceId = (Int32)BLFOSyncTables.enmSyncTables.PI_Brand;
                    objFOSyncTable.SaveFO_SyncTables(0, objFOSyncTable);
                    

                    return true;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteBrand");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception)
            {
                // Any other exception, including one from Remove or from the sync write, is
                // reported as a dependency conflict, and the original exception is not passed on.
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteBrand");
            }
        }

        /// <summary>
        /// Sets the producer only on a brand that has none yet; a producer that is already set is
        /// never replaced.
        /// </summary>
        public long UpdateBrandEntity(long brandID, long entityId)
        {
            // This method has no try block, so data-layer exceptions reach the caller unwrapped.
            PI_Brand objPIBrand = new PI_Brand();

            objPIBrand = _IDLBrand.GetBrandByID(brandID);

            // The ID > 0 check skips both a missing brand and a row whose ID is not positive.
            if (objPIBrand != null && objPIBrand.ID > 0)
            {
                if (objPIBrand.ID_PI_Entity == null || objPIBrand.ID_PI_Entity == 0)
                {
                    objPIBrand.ID_PI_Entity = entityId;
                    // Here the write goes through UpdateData, while SaveBrand uses Update.
                    _IDLBrand.UpdateData(objPIBrand);
                }
            }
            // Returns 0 when the brand is unknown.
            return objPIBrand == null ? 0 : objPIBrand.ID;
        }

        public Brand GetProducerByBrandId(long brandId)
        {
            // Passes straight to the data layer, with no ID check and no exception wrapping.
            return _IDLBrand.GetProducerByBrandId(brandId);
        }

    }
}
