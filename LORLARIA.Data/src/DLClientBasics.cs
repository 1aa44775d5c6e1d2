/*
 * Reads single client-level values (time zone, code, culture, name, NIF flag) and whole client or
 * enterprise-settings records by client id, plus the clients linked to an employee. Each method
 * opens its own pidevEntities context, runs one query and disposes the context before returning.
 * So nothing is shared between calls and the results are detached from any context. Lookups by id
 * return the first matching row, or the type's default (null for strings and entities) when no row
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLClientBasics : Repository<CH_tblClientBasic>, IDLClientBasics
    {
        /// <summary>
        /// The time zone comes from the PI_EnterpriseSettings row linked to the client, not from
        /// CH_tblClientBasic, so a client without enterprise settings yields null.
        /// </summary>
        public string GetClientTimeZonebyClientID(int ClientID)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                string IDTimeZone = (from ES in dc.PI_EnterpriseSettings
                                     where ES.ClientID_CH_tblClientBasic == ClientID
                                     select ES.TimeZone).FirstOrDefault();
                return IDTimeZone;
            }

        }
        public string GetClientCodebyClientID(int ClientID)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                return (from CB in dc.CH_tblClientBasic
                        where CB.ClientID == ClientID
                        select CB.ClientCode).FirstOrDefault();

            }

        }
        /// <summary>
        /// Like the time zone, culture is read from PI_EnterpriseSettings and is null when the
        /// client has no settings row.
        /// </summary>
        public string GetClientCulturebyClientID(int ClientID)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                return (from CB in dc.PI_EnterpriseSettings
                        where CB.ClientID_CH_tblClientBasic == ClientID
                        select CB.Culture).FirstOrDefault();

            }
        }
        public string GetClientNameByClientId(int clientId)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                return (from CB in dc.CH_tblClientBasic
                        where CB.ClientID == clientId
                        select CB.ClientName).FirstOrDefault();
            }
        }
        /// <summary>
        /// NIFValidation is nullable, so a missing client row and a stored null both fall back to
        /// false; only a stored true returns true.
        /// </summary>
        public bool CheckNifValidationExists(int clientId)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                if ((from CB in dc.CH_tblClientBasic
                     where CB.ClientID == clientId
                     select CB.NIFValidation).FirstOrDefault().GetValueOrDefault(false))
                {
                    return true;
                }
                else { return false; }
            }
        }
        public PI_EnterpriseSettings GetEnterpriseInfo(int ClientID)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                return (from CB in dc.PI_EnterpriseSettings
                        where CB.ClientID_CH_tblClientBasic == ClientID
                        select CB).FirstOrDefault();

            }
        }

        /// <summary>
        /// The enterprises (clients) the employee belongs to; RecordCount is the number of rows.
        /// </summary>
        public List<EnterpriseDetails> GetEnterpriseDetails(int UserId, int EmployeeID, ref long RecordCount)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                List<EnterpriseDetails> lstResult = (from CU in dc.CompanyUsers
                                                     where CU.EmployeeId_CH_tblEmployeeBasics == EmployeeID
                                                     select new EnterpriseDetails { ClientID = CU.CH_tblClientBasic.ClientID, ClientName = CU.CH_tblClientBasic.ClientName }).ToList();
                RecordCount = lstResult.Count();
                return lstResult;
            }
        }

        public CH_tblClientBasic GetClientDetails(int clientId)
        {
            using (LORLARIA.Data.pidevEntities dc = new pidevEntities())
            {
                return (from a in dc.CH_tblClientBasic
                        where a.ClientID == clientId
                        select a).FirstOrDefault();
            }
        }
        
    }
}
