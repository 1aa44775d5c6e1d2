/*
 * Plain data shapes for a customer with licence details and the verticals attached to it, plus a
 * message-and-flag pair for describing an error. None of the three classes has behaviour, so
 * values only move in and out through the auto-properties.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public partial class Customers
    {
        public long ID { get; set; }
        public long LicenseSettingsID { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string Address { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public string PostalCode { get; set; }
        public string Location { get; set; }
        public string Country { get; set; }
        public string AppCode { get; set; }
        public int LicenseCount { get; set; }
        public string ServicePath { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned, and code that adds verticals must
        /// create the list first.
        /// </summary>
        public List<CEVerticals> Verticals { get; set; }
    }
    public class CEVerticals
    {
        public int verticalId { get; set; }
        public string Description { get; set; }
        public Nullable<int> LicenseType { get; set; }
    }
    public class ExceptionDetail
    {
        public string Message { get; set; }
        public bool SystemError { get; set; }
    }
}
