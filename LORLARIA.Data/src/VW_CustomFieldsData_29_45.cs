/*
 * Holds a fixed set of string custom-field values for one execution, each named with a C__ prefix
 * and __ suffix, plus ExecutionId to link them to it. Every field is a plain settable string, so a
 * field that was never filled reads as null.
 */
using System;

namespace LORLARIA.Data
{
    public class VW_CustomFieldsData_29_45
    {
        public string C__ContractCode__ { get; set; }
        public string C__ContractDesignation__ { get; set; }
        public string C__GARLALINAccManager__ { get; set; }
        public string C__ReferenceWork__ { get; set; }
        public string C__CompanyInspector__ { get; set; }
        public string C__EDPCInspector__ { get; set; }
        public string C__EDPCSafetyCoordinator__ { get; set; }
        public string C__EDPCSafetyTechnician__ { get; set; }
        public string C__PBClientName__ { get; set; }
        public string C__PBLocalidate__ { get; set; }
        public string C__EmpresaName__ { get; set; }
        public string C__ReferenceObra__ { get; set; }
        public string C__EstabelecimentoName__ { get; set; }
        public string C__GARLALINSubProcess__ { get; set; }
        public string C__InspectorEmail__ { get; set; }
        public string C__InspectorPHNumber__ { get; set; }
        /// <summary>
        /// Int64 and non-nullable, so an unset record reads ExecutionId 0; this matches the long
        /// type of VW_CertificateData.executionId.
        /// </summary>
        public Int64 ExecutionId { get; set; }
    }
}
