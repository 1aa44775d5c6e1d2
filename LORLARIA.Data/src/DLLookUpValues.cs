/*
 * Reads and writes values belonging to one lookup category. Each read opens its own pidevEntities
 * context and disposes it before returning, so callers get entities no longer tied to a context.
 * The paging method pulls the whole category into memory, then filters, sorts and slices it there.
 * Insertion goes through the inherited Add, and the duplicate check counts case-insensitive
 * description matches within one category.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using System.Data.Entity;
using PI.TranslationLayer;
namespace LORLARIA.Data
{
    public class DLLookUpValues : Repository<PI_LookupValues>, IDLLookUpValues
    {
        public List<PI_LookupValues> GetAllLookUpValuesPaging(string Search, long LookUpMasterID, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                List<PI_LookupValues> objLookUpValues = new List<PI_LookupValues>();

                objLookUpValues = currentContext.PI_LookupValues.Where(a => a.ID_PI_LookupMaster == LookUpMasterID).OrderBy(a => a.Description).ToList();
                // A blank or whitespace-only Search skips filtering; otherwise a value matches
                // when Search appears anywhere in its Description, ignoring case.
                if (Search.Trim() != string.Empty)
                {
                    objLookUpValues = objLookUpValues.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }

                // Only the two exact strings below are recognised; any other sort text falls back
                // to ascending description.
                switch (jtSorting)
                {
                    case "Description ASC":
                        objLookUpValues = objLookUpValues.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        objLookUpValues = objLookUpValues.OrderByDescending(a => a.Description).ToList();
                        break;
                    default:
                        objLookUpValues = objLookUpValues.OrderBy(a => a.Description).ToList();
                        break;
                }

                // RecordCount is the total after search but before paging: with 25 matches, start
                // 20 and size 10, it is 25 and five values come back.
                RecordCount = objLookUpValues.Count();
                return objLookUpValues.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public PI_LookupValues GetLookUpValuesbyID(long ID)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                var objLookUpValues = currentContext.PI_LookupValues.Where(a => a.ID == ID).FirstOrDefault();
                return objLookUpValues;
            }
        }
        public long InsertData(PI_LookupValues objLookUpValues)
        {
            Add(objLookUpValues);
            return objLookUpValues.ID;
        }

        public int CheckDuplicateRecord(long ID, long ID_PI_LookupMaster,string Description)
        {
            using (pidevEntities currentContext = new pidevEntities())
            {
                return currentContext.PI_LookupValues.Where(l => l.Description.ToLower() == Description.ToLower() && l.ID_PI_LookupMaster==ID_PI_LookupMaster && l.ID != ID).Count();
            }
        }
    }
}
