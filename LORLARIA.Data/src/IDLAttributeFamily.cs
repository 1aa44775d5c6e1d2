/*
 * Contract for attribute families. One method fetches a family's settings from client, language,
 * vertical, type, family and object-group keys; the other resolves a family id from client,
 * vertical and description.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;


namespace LORLARIA.Data
{
    public interface IDLAttributeFamily : IRepository<ATTRIBUTESFAMILY>
    {
        ATTRIBUTESFAMILY GetAttributeFamilySettings(int ClientID, long languageId, long VerticalID, string Type, long attributesFamilyId, int objectGroupID);
        long GetAttributefamilyID(int clientId, long verticalId, string Description);
    }

}
