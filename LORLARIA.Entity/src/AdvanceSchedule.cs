/*
 * A plain data holder with auto-properties and no behaviour, so every rule about its values lives
 * in the code that fills or reads it. It gathers project, client, entity and object identifiers,
 * contact and address text, and invoice counterparts of the entity, object, name, address and NIF
 * fields. It also carries four quantity counters and three price figures.
 * lstMultipleProjectObjects holds one MultipleProjectObjects row for each line of a multi-object
 * request. No property checks or derives another, so consistency between fields is up to the
 * caller.
 */
using System;
using System.Collections.Generic;
namespace LORLARIA.Entity
{
	public class AdvanceSchedule
	{

        /// <summary>
        /// ProjectId and ProjectObjectId are non-nullable ints, so an unset value reads as 0. The
        /// properties declared with Nullable can tell "not given" apart from zero.
        /// </summary>
        public int ProjectId { get; set; }
        public int ProjectObjectId { get; set; }
        public Nullable<int> ProjectServiceId { get; set; }
        public Nullable<int> AgendamentorId { get; set; }

        public long ClientId { get; set; }
        public string ClientName { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectObjectCode { get; set; }

        public string ScheduleCode { get; set; }

        public Nullable<int> ProductId { get; set; }
        public Nullable<long> GasTypeId { get; set; }
        public Nullable<long> EntityId { get; set; }
        public string EntityName { get; set; }

        public Nullable<System.DateTime> PrefernceDate { get; set; }
        public Nullable<long> InspectionTypeId { get; set; }
        public bool DistributorRequired { get; set; }
        public string ConsumerNo { get; set; }
        public string SupplierNo { get; set; }
        public string ServiceNo { get; set; }

        public Nullable<DateTime> DistributorVisitDate { get; set; }
        public Nullable<DateTime> ScheduleDate { get; set; }
        public Nullable<DateTime> StartTime { get; set; }
        public Nullable<DateTime> EndTime { get; set; }
        public Nullable<int> TechnicoId { get; set; }

        public string InspectionType { get; set; }
        public Nullable<int> ID_PI_Entity_Distributor { get; set; }

        /// <summary>
        /// These two lists, the two below and lstMultipleProjectObjects have no initializer. They
        /// stay null until assigned, so any reader must check for null before enumerating them.
        /// </summary>
        public List<CustomDictionary> lstObjectDetails { get; set; }
        public List<CustomDictionary> lstInVoiceObjectDetails { get; set; }

        public List<CustomDictionary> lstEntityDetails { get; set; }
        public List<CustomDictionary> lstInvoiceEntityDetails { get; set; }

        public Nullable<int> ObjectTypeId { get; set; }

        public bool ChangeInvoiceAddress { get; set; }

        /// <summary>
        /// InvoiceEntityId is a non-nullable long while EntityId is nullable, so an absent invoice
        /// entity shows as 0, not null.
        /// </summary>
        public long InvoiceEntityId { get; set; }
        public Nullable<long> ObjectId { get; set; }
        public Nullable<long> InvoiceObjectId { get; set; }

        public string ContactName { get; set; }
        public string ContactTelephone { get; set; }
        public string ContactEmail { get; set; }
        public string ContactRemarks { get; set; }

        public string ProjectShortName { get; set; }
        public Nullable<System.DateTime> RequestedDate { get; set; } 
        
        public Nullable<long> TradingComapnyId { get; set; }
        public Nullable<long> ID_PI_OrgHierarchy { get; set; }
        public string ObjectName { get; set; }
        public string InvoiceObjectName { get; set; }
        public string InvoiceEntityName { get; set; }
        public Nullable<bool> AssetNumberRequired { get; set; }

        public string Address { get; set; }
        public string InvoiceAddress { get; set; }
        public string Door { get; set; }
        public string Floor { get; set; }
        public string Block { get; set; }
        public string NIF { get; set; }
        public string InvoiceNIF { get; set; }
        public Nullable<int> CheckListId { get; set; }

        public List<MultipleProjectObjects> lstMultipleProjectObjects { get; set; }

        /// <summary>
        /// The same four counter names also appear on every MultipleProjectObjects row; nothing in
        /// this class sums those rows into these totals.
        /// </summary>
        public int InspDistWithQty { get; set; }
        public int InspDistWithOutQty { get; set; }
        public int ReInspDistWithQty { get; set; }
        public int ReInspDistWithOutQty { get; set; }
        /// <summary>
        /// The 0.00M initializers give these decimals a scale of two, so an untouched value formats
        /// as "0.00" rather than "0". PriceWithVAT is not computed from PriceWithoutVAT and
        /// VATPercent; each is set on its own.
        /// </summary>
        public decimal PriceWithoutVAT { get; set; } = 0.00M;
        public decimal VATPercent { get; set; } = 0.00M;
        public decimal PriceWithVAT { get; set; } = 0.00M;
        public bool IsAllInspectionsUseSameInvoiceObject { get; set; }
        
    }
}
