/*
 * Holds one establishment's contact and address fields; ID_PI_Entity is a non-nullable long that
 * reads 0 when unset, while NaturezaId_CH_tblMastNatureza is an optional int.
 */
using System;
namespace LORLARIA.Entity.Transactions
{
    public class Establishment
    {
        public long ID { get; set; }
        public long ID_PI_Entity { get; set; }
        public string NameofEstablishment { get; set; }
        public string Addresses { get; set; }
        public string Location { get; set; }
        public string EMail { get; set; }
        public string Telephone { get; set; }
        public string DoorNo { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        public string NIF { get; set; }
        public string PostalCode { get; set; }
        public Nullable<int> NaturezaId_CH_tblMastNatureza { get; set; }
    }
}
