/*
 * Reads and writes country rows for one client: lookups by key or description, a search-sort-page
 * for grid display, duplicate and reference counts to check before saving or deleting, and insert,
 * update and delete through the inherited repository. Each query opens and disposes its own
 * pidevEntities context.
 */
using LORLARIA.Entity;
using PI.TranslationLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLCountry : Repository<CH_tblMastCountry>, IDLCountry
    {
        public CH_tblMastCountry GetCountrybyID(int ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var data = context.CH_tblMastCountry.Where(a => a.CountryId == ID).FirstOrDefault();
                return data;
            }
        }

        /// <summary>
        /// Loads all of the client's countries into memory, then filters, sorts, counts and pages
        /// there. RecordCount is the total after filtering, before paging. Search must not be null,
        /// since Trim is called on it. Example: 23 matches with jtStartIndex 20 and jtPageSize 10
        /// give RecordCount 23 and 3 rows.
        /// </summary>
        public List<CH_tblMastCountry> GetAllCountriesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var result = context.CH_tblMastCountry.Where(a => a.ClientID == ClientID).OrderBy(a => a.Description).ToList();

                if (Search.Trim() != string.Empty)
                {
                    result = result.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }

                // Only the exact strings "Description ASC" and "Description DESC" are recognised;
                // any other value, null included, sorts ascending.
                switch (jtSorting)
                {
                    case "Description ASC":
                        result = result.OrderBy(a => a.Description).ToList(); break;

                    case "Description DESC":
                        result = result.OrderByDescending(a => a.Description).ToList(); break;

                    default:
                        result = result.OrderBy(a => a.Description).ToList(); break;
                }

                RecordCount = result.Count();

                return result.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public int InsertData(CH_tblMastCountry objCountry)
        {
            Add(objCountry);
            // The key is read back from the same object after Add, so the caller gets whatever key
            // Add leaves on it.
            return objCountry.CountryId;
        }

        public int UpdateData(CH_tblMastCountry objCountry)
        {
            Update(objCountry);
            return objCountry.CountryId;
        }

        public void DeleteCountry(int ID)
        {
            CH_tblMastCountry obj = new CH_tblMastCountry();
            using (pidevEntities context = new pidevEntities())
            {
                // The row is loaded in a context that is disposed before Remove runs; if no row
                // has this ID, obj is null when it reaches Remove.
                obj = context.CH_tblMastCountry.Where(l => l.CountryId == ID).FirstOrDefault();
            }
            Remove(obj);
        }

        public int CheckDuplicateRecords(int ClientID, int ID, string Description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Counts other rows of the same client whose description matches, ignoring case.
                // Excluding ID lets an edit of country 5 keep its own name.
                var result = context.CH_tblMastCountry.Where(a => (a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.CountryId != ID)).Count();
                return result;
            }
        }

        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var result = context.PI_Entity.Where(a => (a.CountryId_CH_tblMastCountry == ID)).Count();
                return result;
            }
        }

        public int GetCountryIdbyDescription(string description, int clientId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Returns 0 when no description matches, because the key is an int and
                // FirstOrDefault yields its default.
                var result = context.CH_tblMastCountry.Where(a => (a.ClientID == clientId && a.Description.ToLower() == description.ToLower())).Select(a => a.CountryId).FirstOrDefault();
                return result;
            }
        }
    }
}
