/*
 * Makes sure a vertical with a given id and description is recorded. CheckVerticalExists asks the
 * data layer for a match and, when the count is above zero, returns the id it was given. Otherwise
 * it adds a Vertical with that id, the description, the creating user and the current time.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using System;

namespace LORLARIA.Business
{
    public class BLVerticals:BaseBusiness
    {
        #region " Private Declarations"
        private readonly IDLVerticals _IDLVerticals;
        #endregion "Private Declarations"

        #region" Constructor"

        public BLVerticals()
        {
            _IDLVerticals = new DLVerticals();
        }

        #endregion "Constructor" 

        #region " Class Methods"
        public long CheckVerticalExists(long verticalId,string description,int userId)
        {
            try
            {
                if(_IDLVerticals.CheckVerticalExists(verticalId, description)>0)
                {
                    return verticalId;
                }

                Vertical objVertical = new Vertical();
                objVertical.ID = verticalId;
                objVertical.Description = description;
                objVertical.CREATEDUSER = userId;
                objVertical.CREATIONDATE = GetCurrentDateTime();
                _IDLVerticals.Add(objVertical);
                // objVertical.ID was set to verticalId above, so callers get the same id whether
                // the row was found or created.
                return objVertical.ID;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion "Class Methods"
    }
}
