/*
 * Business logic for entity type records. It maps PI_EntityType rows from the IDLPIEntityType data
 * layer into EntityType objects for paged lists and single reads. It saves an EntityType as an
 * insert or an update, stamping the creation or modification time and user, and deletes a record
 * only when it has no dependents. One data layer instance, made in the constructor, serves every
 * call. Each method passes WebFaultException<ExceptionContainer> on unchanged and wraps other
 * exceptions with its method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using PI.Connector;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using System.Data.SqlClient;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using CH.Data;
using System.Data;

namespace LORLARIA.Business
{
    public class BLEntityType
    {
        /// <summary>
        /// Set only in the constructor, so every method uses a DLPIEntityType.
        /// </summary>
        private readonly  IDLPIEntityType _IDLPIEntityType;

        public BLEntityType()
        {
            _IDLPIEntityType = new DLPIEntityType();
        }

        /// <summary>
        /// Get all EntityTypes
        /// </summary>
        /// <param name="jtStartIndex">start index value</param>
        /// <param name="jtPageSize">pagesize value</param>
        /// <returns>All EntityTypes</returns>
        public List<EntityType> GetAllEntityTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)

        {
            // The specific catch comes first so faults already carrying an ExceptionContainer are
            // not wrapped again by the general catch.
            try
            {
                // The four audit fields are copied along with ID, type, client and description.
                // The data layer fills the caller's total through the ref RecordCount.
                return _IDLPIEntityType.GetAllEntityTypesPaging(ClientID,Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new EntityType
                {
                    ID = a.ID,
                    Entity_Type = a.EntityType,
                    ClientID = a.ClientID,
                    Description = a.Description,
                    CreationDate=a.CreationDate,
                    CreatorUserId=a.CreatorUserId,
                    ModifiedDate=a.ModifiedDate,
                    ModifierUserId=a.ModifierUserId,
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllEntityTypesPaging"); }
        }

        /// <summary>
        /// Get EntityTypebyid
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns>Get EntityTypebyid</returns>
        public EntityType GetEntityTypebyID(int ID)
        {
            try
            {
                
                // Non-positive IDs fail with a fixed, untranslated message. A missing row makes
                // the reads below throw, and that is wrapped as a GetEntityTypebyID error.
                if (ID > 0)
                {
                    PI_EntityType entityTypeValue = _IDLPIEntityType.GetEntityTypebyID(ID);
                    return new EntityType
                    {
                        ClientID = entityTypeValue.ClientID,
                        ID = entityTypeValue.ID,
                        Entity_Type= entityTypeValue.EntityType,
                        Description = entityTypeValue.Description,
                        CreatorUserId=entityTypeValue.CreatorUserId,
                        CreationDate= entityTypeValue.CreationDate,
                        ModifierUserId= entityTypeValue.ModifierUserId,
                        ModifiedDate=entityTypeValue.ModifiedDate
                    };
                }
                else
                    throw ExceptionContainer.PIException("Invalid EntityType ID", "GetEntityTypebyID");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetEntityTypebyID"); }
        }

        /// <summary>
        /// Save EntityType Details
        /// </summary>
        /// <param name="objEntityType">EntityType Values</param>
        /// <returns>ID</returns>
        public long SaveEntityType(EntityType objEntityType)
        {
            try
            {
                // A description of only spaces counts as empty. A null description throws and is
                // wrapped by the general catch.
                if (objEntityType.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveEntityType");

                // A null ClientID is checked as client 0. A duplicate count above zero stops the
                // save before any row is fetched or written.
                if (_IDLPIEntityType.CheckDuplicateRecords(objEntityType.ClientID.GetValueOrDefault(), objEntityType.ID, objEntityType.Description) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveEntityType");


                // The stored row is fetched so that, on update, its creation fields survive, since
                // only the modification pair is set below. A missing row is replaced by a new
                // entity.
                PI_EntityType objEntityTypeValue = _IDLPIEntityType.GetEntityTypebyID(objEntityType.ID);
                if (objEntityTypeValue == null)
                    objEntityTypeValue = new PI_EntityType();

                objEntityTypeValue.ID = objEntityType.ID;
                objEntityTypeValue.Description = objEntityType.Description;
                objEntityTypeValue.ClientID = objEntityType.ClientID;
                objEntityTypeValue.EntityType = objEntityType.Entity_Type;

                // An ID above zero means update: ModifiedDate takes the server's local time and
                // the modifier comes from the caller. An ID of 0 means insert, and sets the
                // creation pair instead. For example, ID 12 updates, while ID 0 inserts with
                // CreationDate set to now.
                if (objEntityTypeValue.ID > 0)
                {
                    objEntityTypeValue.ModifiedDate = DateTime.Now;
                    objEntityTypeValue.ModifierUserId = objEntityType.ModifierUserId;
                    _IDLPIEntityType.Update(objEntityTypeValue);
                }
                else
                {
                    objEntityTypeValue.CreationDate = DateTime.Now;
                    objEntityTypeValue.CreatorUserId = objEntityType.CreatorUserId;
                    _IDLPIEntityType.InsertData(objEntityTypeValue);
                }
                // Returns the ID on the entity after the data call; for an insert, that is
                // whatever InsertData leaves there.
                return objEntityTypeValue.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveEntityType"); }
        }

        /// <summary>
        /// Unlike the other delete methods shown here, this one returns false when dependents exist
        /// instead of throwing. True means the row was removed, and a missing row throws Record not
        /// Found.
        /// </summary>
        public bool DeleteEntityType(int ID)
        {
            try
            {
                // Only a dependency count of exactly zero lets the delete go ahead.
                if (_IDLPIEntityType.CheckDependencyRecords(ID) == 0)
                {
                    PI_EntityType entityTypeObj = new PI_EntityType();
                    entityTypeObj = _IDLPIEntityType.GetEntityTypebyID(ID);
                    if (entityTypeObj != null)
                    {           
                        _IDLPIEntityType.Remove(entityTypeObj);
                        return true;
                    }
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound","Record not Found"), "DeleteEntityType");
                }
                else
                    return false;

            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteEntityType"); }
        }
    }
}
