/*
 * Checks and deletes internal-table records by ID and table type through the
 * IDLDeleteInternalTableRecords data layer. The dependency check turns the data layer's message
 * into a fault code, and deletion passes straight through to the data layer.
 */
using CH.Business;
using LORLARIA.Data.BaseAttributes;
using LORLARIA.Entity;
using System;

namespace LORLARIA.Business.BaseAttributes
{
    public class BLDeleteInteranlTableRecords : BaseBusiness
    {
        public readonly IDLDeleteInternalTableRecords _deletePIServiceTypes;

        public BLDeleteInteranlTableRecords()
        {
            _deletePIServiceTypes = new DLDeleteInternalTableRecords();
        }

        public bool chkProductDependency(long id, string internalTableType)
        {
            try
            {
                string strDepndency = _deletePIServiceTypes.checkDependencyRecords(id, internalTableType);
                // The phrases are tested in this order and the first match wins, giving CC102,
                // CC101, CC103 or CC104. An empty message also throws, with an empty code. True is
                // returned only for a non-empty message that matches none of the phrases.
                if (strDepndency.Contains("Product already used"))
                {
                    throw CH.Business.ExceptionContainer.PIException("CC102", "chkProductDependency");
                }
                else if (strDepndency.Contains("Checklist Configuration already exists"))
                {
                    throw CH.Business.ExceptionContainer.PIException("CC101", "chkProductDependency");
                }
                else if (strDepndency.Contains("Checklist already exists"))
                {
                    throw CH.Business.ExceptionContainer.PIException("CC103", "chkProductDependency");
                }
                else if (strDepndency.Contains("Checklist execution already started"))
                {
                    throw CH.Business.ExceptionContainer.PIException("CC104", "chkProductDependency");
                }
                else if (strDepndency == "")
                {
                    throw CH.Business.ExceptionContainer.PIException("", "chkProductDependency");
                }
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool DeleteProductRecords(long id, string internalTableType)
        {
            try
            {
                return _deletePIServiceTypes.DeleteRecords(id, internalTableType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
