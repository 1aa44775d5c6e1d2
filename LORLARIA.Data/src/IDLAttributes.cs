/*
 * Contract for attribute metadata keyed by client, language, vertical, attribute code and column
 * type. It returns full attribute lists, a mass-update variant, per-attribute details within a
 * family, and a mandatory-flag lookup, plus five per-client default-id lookups.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;


namespace LORLARIA.Data
{
    public interface IDLAttributes : IRepository<DLAttributes>
    {
        /// <summary>
        /// isApplyTranslation is optional and defaults to true, so callers that omit it get the
        /// true behaviour.
        /// </summary>
        LORLARIA.Entity.AttributeList GetAttributeList(int clientId, int languageId, long verticalId, string attributeCode, string attColumnType, long attributesFamilyId, int objectGroupID, bool isApplyTranslation = true);
        LORLARIA.Entity.AttributeList GetMassUpdateAttributeList(int clientId, int languageId, long verticalId, string attributeCode, string attColumnType);
        List<LORLARIA.Entity.Attribute> GetAttributesDetails(int clientId, int languageId, long verticalId, string attributeCode, string attColumnType, long attributesFamilyId);
        ATTRIBUTE IsAttributeMandatory(int clientId, int verticalId, string attributeCode, string attributeName, string attColumnType);
        /// <summary>
        /// The default-id lookups return nullable values, so callers must handle the case where no
        /// value comes back; their id types vary between int and long.
        /// </summary>
        int? GetDefaultProductIdForProject(int clientId);
        long? GetDefaultGasTypeIdForProject(int clientId);
        int? GetDefaultChecklistIdForProject(int clientId);
        long? GetDefaultInspectionTypeForProject(int clientId);
        int? GetDefaultInstallationTypeForProject(int clientId);
    }
}
