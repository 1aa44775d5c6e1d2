/*
 * Holds the fields read from one card as flat string properties, plus an integer ID, image data
 * and a device id; it does no parsing or checks.
 */
using System;

namespace LORLARIA.Entity
{
    public class PTCardDetails
    {
        public int ID { get; set; }
        public string BI { get; set; }
        /// <summary>
        /// BirthDate, DeliveryDate and ExpiryDate are strings, so their format is whatever the
        /// producer wrote, and comparing them compares text, not dates.
        /// </summary>
        public string BirthDate { get; set; }
        public string CardNumber { get; set; }
        public string CardNumberPAN { get; set; }
        public string CardVersion { get; set; }
        public string Country { get; set; }
        public string DeliveryDate { get; set; }
        public string DeliveryEntity { get; set; }
        public string DocumentType { get; set; }
        public string ExpiryDate { get; set; }
        public string FirstName { get; set; }
        public string FirstNameFather { get; set; }
        public string FirstNameMother { get; set; }
        /// <summary>
        /// Height is a string as well, so no unit or numeric range is enforced.
        /// </summary>
        public string Height { get; set; }
        public string Locale { get; set; }
        /// <summary>
        /// The three Mrz fields are separate strings; nothing here joins or checks them.
        /// </summary>
        public string Mrz1 { get; set; }
        public string Mrz2 { get; set; }
        public string Mrz3 { get; set; }
        public string NIF { get; set; }
        public string NSS { get; set; }
        public string Name { get; set; }
        public string NameFather { get; set; }
        public string NameMother { get; set; }
        public string Nationality { get; set; }
        public string Notes { get; set; }
        public string SNS { get; set; }
        public string Sex { get; set; }
        public string Version { get; set; }

        /// <summary>
        /// ImageData is a string, so any binary image has to be encoded as text before it is stored
        /// here.
        /// </summary>
        public string ImageData { get; set; }

        public string DeviceID { get; set; }
    }
}
