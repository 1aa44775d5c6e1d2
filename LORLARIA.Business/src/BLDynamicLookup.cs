/*
 * Creates, updates and checks for dynamic lookups, stored as INTERNALTABLE rows, through one
 * data-layer object created in the constructor. Creating a lookup also adds three text attribute
 * definitions through BLInternalTableAttributes. No method here catches or wraps exceptions.
 */
using System;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public class BLDynamicLookup 
    {        
        #region Declarations
        private readonly IDLDynamicLookup _DLDynamicLookup;
        #endregion Declarations

        #region Constructor
        public BLDynamicLookup()
        {
            _DLDynamicLookup = new DLDynamicLookup();
        }
        #endregion

        /// <summary>
        /// Adds the table row first because the attributes need its ID. It then defines Column1,
        /// Column2 and Column3 as lookup-visible with DATATYPE "T", reusing one attribute object
        /// and changing only COLUMNID between the saves.
        /// </summary>
        public long SaveDynamicLookup(DynamicLookup dl)
        {
                INTERNALTABLE Data = new INTERNALTABLE();
                BLInternalTableAttributes blAtributes = new BLInternalTableAttributes();
                INTERNALTABLEATTRIBUTE Attribute = new INTERNALTABLEATTRIBUTE();
                Data.ID = dl.ID;
                Data.DESC = dl.DESC;
                Data.ID_CLIENTBASIC = dl.ID_CLIENTBASIC;
                Data.CREATEDUSER = dl.CREATEDUSER;
                Data.CREATIONDATE = dl.CREATIONDATE;
                _DLDynamicLookup.Add(Data);

                // Data.ID is whatever the add left on the entity, and it is the key the attributes
                // link to.
                Attribute.ID_INTERNALTABLE = Data.ID;
                Attribute.COLUMNID = "Column1";
                Attribute.LOOKUPVISIBLE = true;
                Attribute.DATATYPE = "T";
                blAtributes.SaveAttributes(Attribute);

                Attribute.ID_INTERNALTABLE = Data.ID;
                Attribute.COLUMNID = "Column2";
                Attribute.LOOKUPVISIBLE = true;
                Attribute.DATATYPE = "T";
                blAtributes.SaveAttributes(Attribute);

                Attribute.ID_INTERNALTABLE = Data.ID;
                Attribute.COLUMNID = "Column3";
                Attribute.LOOKUPVISIBLE = true;
                Attribute.DATATYPE = "T";
                blAtributes.SaveAttributes(Attribute);

               

            return Data.ID;

        }

        /// <summary>
        /// Returns 0 when no row has dl.ID. Otherwise it copies the description, client and
        /// modifier fields, leaves the creator fields as stored, and returns the ID.
        /// </summary>
        public long UpdateDynamicLookup(DynamicLookup dl)
        {
            INTERNALTABLE Data = _DLDynamicLookup.GetbyId(dl.ID);
            if (Data != null)
            {
                Data.ID = dl.ID;
                Data.DESC = dl.DESC;
                Data.ID_CLIENTBASIC = dl.ID_CLIENTBASIC;
                Data.MODIFIEDUSER = dl.MODIFIEDUSER;
                Data.MODIFIEDDATE = dl.MODIFIEDDATE;
                _DLDynamicLookup.Update(Data);
                return Data.ID;
            }
            return 0;
        }

        /// <summary>
        /// Builds a probe entity with only ID, DESC and the client set, and lets the data layer
        /// decide whether a match exists.
        /// </summary>
        public  bool isExistsDynamicLookup(DynamicLookup dl)
        {
            
            INTERNALTABLE obj = new INTERNALTABLE();
            obj.ID = dl.ID;
            obj.DESC = dl.DESC;
            obj.ID_CLIENTBASIC = dl.ID_CLIENTBASIC;
            return _DLDynamicLookup.IsExists(obj);
        }
    }
}
