/*
 * Moves citizen-card data between the PTCardDetails entity that callers use and the
 * tblPT_CitizenCardDetails record that the data layer uses, through a data-layer object created in
 * the constructor. Saving copies each field across and hands the record to the data layer. Reading
 * looks a record up by device ID and asks the data layer to remove it before mapping it back. A
 * read therefore takes the card data rather than only viewing it.
 */
using System;
using System.Collections.Generic;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLCardDetails
    {
        private readonly IDLCardDetails _IDLCardDetails;
        /// <summary>
        /// Each instance owns its own data-layer object; nothing is shared between instances.
        /// </summary>
        public BLCardDetails()
        {
            _IDLCardDetails = new DLCardDetails();
        }

        #region Card Upload
        /// <summary>
        /// Fields are copied one by one; a property added to both types must be mapped here and in
        /// GetCardDetails, or it is silently dropped.
        /// </summary>
        public bool SaveCardDetails(PTCardDetails objCardDetails)
        {
            tblPT_CitizenCardDetails objCardData = new tblPT_CitizenCardDetails();
            objCardData.BI = objCardDetails.BI;
            objCardData.BirthDate = objCardDetails.BirthDate;
            objCardData.CardNumber = objCardDetails.CardNumber;
            objCardData.CardNumberPAN = objCardDetails.CardNumberPAN;
            objCardData.CardVersion = objCardDetails.CardVersion;
            objCardData.Country = objCardDetails.Country;
            objCardData.DeliveryDate = objCardDetails.DeliveryDate;
            objCardData.DeliveryEntity = objCardDetails.DeliveryEntity;
            objCardData.DeviceID = objCardDetails.DeviceID;
            objCardData.DocumentType = objCardDetails.DocumentType;
            objCardData.ExpiryDate = objCardDetails.ExpiryDate;
            objCardData.FirstName = objCardDetails.FirstName;
            objCardData.FirstNameFather = objCardDetails.FirstNameFather;
            objCardData.FirstNameMother = objCardDetails.FirstNameMother;
            objCardData.Height = objCardDetails.Height;
            objCardData.ImageData = objCardDetails.ImageData;
            objCardData.Locale = objCardDetails.Locale;
            objCardData.Mrz1 = objCardDetails.Mrz1;
            objCardData.Mrz2 = objCardDetails.Mrz2;
            objCardData.Mrz3 = objCardDetails.Mrz3;
            objCardData.Name = objCardDetails.Name;
            objCardData.NameFather = objCardDetails.NameFather;
            objCardData.NameMother = objCardDetails.NameMother;
            objCardData.Nationality = objCardDetails.Nationality;
            objCardData.NIF = objCardDetails.NIF;
            objCardData.Notes = objCardDetails.Notes;
            objCardData.NSS = objCardDetails.NSS;
            objCardData.Sex = objCardDetails.Sex;
            objCardData.SNS = objCardDetails.SNS;
            objCardData.Version = objCardDetails.Version;
            // The ID is not taken from the input; it is always reset to 0 before the record goes
            // to the data layer.
            objCardData.ID = 0;
            return _IDLCardDetails.SaveCardDetails(objCardData);
        }

        /// <summary>
        /// Returns the stored card for the device, or an empty PTCardDetails when none is found,
        /// never null.
        /// </summary>
        public PTCardDetails GetCardDetails(string DeviceID)
        {
            tblPT_CitizenCardDetails objCardData = _IDLCardDetails.GetCardDetails(DeviceID);
            PTCardDetails objCardDetails = null;

            if (objCardData != null)
            {
                // Removal is requested before the mapping below, which still reads from the
                // objCardData instance already held in memory.
                _IDLCardDetails.Remove(objCardData);

                objCardDetails = new PTCardDetails
                {
                    Version = objCardData.Version,
                    DeliveryEntity = objCardData.DeliveryEntity,
                    Country = objCardData.Country,
                    DocumentType = objCardData.DocumentType,
                    CardNumber = objCardData.CardNumber,
                    CardNumberPAN = objCardData.CardNumberPAN,
                    CardVersion = objCardData.CardVersion,
                    DeliveryDate = objCardData.DeliveryDate,
                    Locale = objCardData.Locale,
                    ExpiryDate = objCardData.ExpiryDate,
                    Name = objCardData.Name,
                    FirstName = objCardData.FirstName,
                    Sex = objCardData.Sex,
                    Nationality = objCardData.Nationality,
                    BirthDate = objCardData.BirthDate,
                    Height = objCardData.Height,
                    BI = objCardData.BI,
                    NameFather = objCardData.NameFather,
                    FirstNameFather = objCardData.FirstNameFather,
                    NameMother = objCardData.NameMother,
                    FirstNameMother = objCardData.FirstNameMother,
                    NIF = objCardData.NIF,
                    NSS = objCardData.NSS,
                    SNS = objCardData.SNS,
                    Notes = objCardData.Notes,
                    Mrz1 = objCardData.Mrz1,
                    Mrz2 = objCardData.Mrz2,
                    Mrz3 = objCardData.Mrz3,
                    ImageData = objCardData.ImageData
                };
            }
            else
            {
                // An empty object instead of null lets callers read properties without a null
                // check, but they must treat blank fields as meaning no card was stored.
                objCardDetails = new PTCardDetails();
            }
            return objCardDetails;
        }

        #endregion

    }

}
