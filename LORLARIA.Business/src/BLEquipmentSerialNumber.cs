/*
 * Reads one equipment serial number record through the data layer and copies it into the
 * EquipmentSerialNumber entity returned to callers. The data-layer object is created in the
 * constructor and kept for the instance's lifetime. A single lookup method maps table columns onto
 * entity properties and routes failures through ExceptionContainer.
 */
using System;
using LORLARIA.Data;
using PI.Utilities;
using LORLARIA.Entity;
using CH.Business;
using WELMERIA.Connector;

using System.ServiceModel.Web;
using System.Data.SqlClient;
using CH.Data;
using WELMERIA.Utilities;


using Welmeria = WELMERIA.Utilities;
using PI.TranslationLayer;

using System.ServiceModel;

namespace LORLARIA.Business
{
    public class BLEquipmentSerialNumber
    {
        private readonly IDLEquipmentSerialNumber _dlEquipmentSerialNumber;

        public BLEquipmentSerialNumber()
        {
            _dlEquipmentSerialNumber = new DLEquipmentSerialNumber();
        }
        /// <summary>
        /// Get Equipment Serial Number details by ID
        /// </summary>
        public EquipmentSerialNumber GetEquipmentSerialNumberByID(int ID)
        {
            try
            {
                EquipmentSerialNumber objSerialNumber = new EquipmentSerialNumber();
                // A non-positive ID skips the data layer entirely, and a missing row leaves the
                // object unfilled, so in both cases callers get a default entity rather than null.
                if (ID > 0)
                {
                    CH_tblEquipmentSerialNumbers objSerNum = _dlEquipmentSerialNumber.GetEquipmentSerialNumbersByID(ID);
                    if (objSerNum != null)
                    {
                        // Column names differ from property names, e.g. Marca fills Brand, Modelo
                        // fills Model and EquipmentSerialNumberId fills ID.
                        objSerialNumber.Brand = objSerNum.Marca;
                        objSerialNumber.Code = objSerNum.Code;
                        objSerialNumber.CreateUserId = objSerNum.CreatorUserId;
                        objSerialNumber.CreationDate = objSerNum.CreationDate;
                        objSerialNumber.EquipmentTypeID = objSerNum.EquipmentTypeId;
                        objSerialNumber.ID = objSerNum.EquipmentSerialNumberId;
                        objSerialNumber.Model = objSerNum.Modelo;
                        objSerialNumber.ModifiedDate = objSerNum.ModifiedDate;
                        objSerialNumber.ModifiedUserId = objSerNum.ModifierUserId;
                        objSerialNumber.SerialNo = objSerNum.SerialNumber;
                        objSerialNumber.ValidFrom = objSerNum.ValidFrom;
                        objSerialNumber.ValidThru = objSerNum.ValidThru;
                    }
                }
                return objSerialNumber;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already shaped as WebFaultException<ExceptionContainer> are passed on
                // unchanged; anything else is wrapped by PIException in the next catch.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTransactionsByID");
            }
        }
    }
}
