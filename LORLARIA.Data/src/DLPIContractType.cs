/*
 * Repository for contract types within a business vertical, following the same pattern as the
 * other master tables. A grid listing is searched, sorted and paged in memory, and writes go
 * through the inherited Add, Update and Remove. Callers can count code or description clashes
 * before saving and count PI_ContractMaster rows before deleting.
 */
using CH.Business.BusinessComponent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    public class DLPIContractType : Repository<PI_ContractType>, IDLPIContractType
    {
        public PI_ContractType GetContractTypebyID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ContractType.Where(a => a.ID == ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Unlike a ref parameter, RecordCount is out here, so it is always assigned: the number of
        /// matching rows after searching but before Skip and Take.
        /// </summary>
        public List<PI_ContractType> GetAllContractTypePaging(long? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var obj = context.PI_ContractType.Where(a => a.ID_BusinessVerticals == BusinessVerticalId).OrderBy(a => a.Description).ToList();
                // Search filtering only applies to a non-blank value and compares lowercase text,
                // so "ab" matches a code "XAB1".
                if (Search != null && Search.Trim() != "")
                {
                    obj = obj.Where(a => a.Description.ToLower().Contains(Search.ToLower()) || a.Code.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // Any value other than the four listed, including null, sorts by Description
                // ascending.
                switch (jtSorting)
                {
                    case "Description ASC":
                        obj = obj.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        obj = obj.OrderByDescending(a => a.Description).ToList();
                        break;
                    case "Code ASC":
                        obj = obj.OrderBy(a => a.Code).ToList();
                        break;
                    case "Code DESC":
                        obj = obj.OrderByDescending(a => a.Code).ToList();
                        break;
                    default:
                        obj = obj.OrderBy(a => a.Description).ToList();
                        break;
                }
                RecordCount = obj.Count();
                // With jtStartIndex 0 and jtPageSize 25 this returns the first 25 sorted rows.
                return (obj.Skip(jtStartIndex).Take(jtPageSize).ToList());
            }
        }
        public long InsertData(PI_ContractType objContractType)
        {
            Add(objContractType);
            return objContractType.ID;
        }
        public long UpdateData(PI_ContractType objContractType)
        {
            Update(objContractType);
            return objContractType.ID;
        }
        /// <summary>
        /// Looks the row up in its own short-lived context and hands it to Remove afterwards; an
        /// unknown ID passes null.
        /// </summary>
        public void DeleteContractType(long ID)
        {
            var obj = new PI_ContractType();
            using (pidevEntities context = new pidevEntities())
            {
                obj = context.PI_ContractType.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(obj);
        }
        /// <summary>
        /// Returns how many other contract types already use this code or description, ignoring
        /// case; the row with ID itself is excluded so an update does not clash with itself.
        /// </summary>
        public int CheckDuplicateRecords(long ID, string Code, string Description)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_ContractType.Where(a => (a.Code.ToLower() == Code.ToLower() || a.Description.ToLower() == Description.ToLower()) && a.ID != ID).Count();
            }
        }
        /// <summary>
        /// Counts contracts that reference this type; a nonzero result means it is still in use.
        /// </summary>
        public int CheckDependencyRecords(int ID)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_ContractMaster.Where(a => a.ID_PI_ContractType == ID).Count();
            }
        }

    }
}
