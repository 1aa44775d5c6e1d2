/*
 * Reads and adds internal-table attribute definitions through IDLInternalTableAttributes, which
 * the constructor creates. GetAttributesValuesbyInternalTableID maps the INTERNALTABLEATTRIBUTE
 * rows of one internal table into InternalTableAttributes objects. SaveAttributes hands an entity
 * straight to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Utilities;
using TaskManager = PI.Utilities.TaskManager;

namespace LORLARIA.Business
{
    public class BLInternalTableAttributes : BaseBusiness
    {
        private readonly IDLInternalTableAttributes _IDLInternalTableAttributes;
        public BLInternalTableAttributes()
            : base()
        {
            _IDLInternalTableAttributes = new DLInternalTableAttributes();
        }

        /// <summary>
        /// Function to Get internal table attributes Values by InternalTable Id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public List<InternalTableAttributes> GetAttributesValuesbyInternalTableID(long ID)
        {
            try
            {
                List<InternalTableAttributes> lstValue = new List<InternalTableAttributes>() ;
                // An ID of zero or below, or a null result from the data layer, leaves the list
                // empty instead of raising a fault.
                if (ID > 0)
                {
                    List<INTERNALTABLEATTRIBUTE> lstforms = _IDLInternalTableAttributes.GetAttributesByInternalTableId(ID);
                    if (lstforms != null)
                    {
                        lstValue = (from a in lstforms
                                    select new InternalTableAttributes
                                    {
                                        // Visible is filled from the LOOKUPVISIBLE column; the
                                        // other fields copy across by matching names.
                                        ColumnID = a.COLUMNID,
                                        DataType = a.DATATYPE,
                                        ID = a.ID,
                                        ID_InternalTable = a.ID_INTERNALTABLE,
                                        Visible = a.LOOKUPVISIBLE,
                                        Translation_Key = a.TRANSLATION_KEY,
                                    }).ToList<InternalTableAttributes>();
                    }
                }
                return lstValue;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Here only the exception's message text is passed to PIException, not the
                // exception object itself.
                throw ExceptionContainer.PIException(ex.Message, "GetAttributesValuesbyInternalTableID");
            }
        }

        /// <summary>
        /// Function to Save the internal table attributes values
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public long SaveAttributes(INTERNALTABLEATTRIBUTE attributes)
        {
            // There is no try/catch here, so any exception from Add reaches the caller unwrapped.
            // The returned ID is whatever attributes.ID holds after Add.
            _IDLInternalTableAttributes.Add(attributes);
            return attributes.ID;
        }
    }
}
