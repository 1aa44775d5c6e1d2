/*
 * Extension method that turns a DataTable into a list of T: it creates one T per row and copies
 * each public property from the column with the same name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using LORLARIA.Entity;
using avt = LORLARIA.Entity;
using LORLARIA.Data;
using CH.Data;
using PI.Escalation.Data;
using System.Web;
using PI.Utilities;
using Newtonsoft.Json;
using TaskManager;
using WELMERIA.Utilities.Files;
using WELMERIA.Utilities;
using CH.Business;
using System.ServiceModel.Web;
using PI.Support.Businesses;
namespace LORLARIA.Business
{
   public static class DatatableToList
    {
        public static List<T> DataTableToList<T>(this DataTable table) where T : class, new()
        {
            try
            {
                List<T> list = new List<T>();
                foreach (var row in table.AsEnumerable())
                {
                    T obj = new T();

                    foreach (var prop in obj.GetType().GetProperties())
                    {

                        try
                        {
                            PropertyInfo propertyInfo = obj.GetType().GetProperty(prop.Name);
                            // Nullable properties convert to their underlying type, so an Int32
                            // value 42 fills an int? property with 42. A missing column, a
                            // read-only property or DBNull for a value type throws, is swallowed,
                            // and leaves that property at its default.
                            propertyInfo.SetValue(obj, Convert.ChangeType(row[prop.Name], Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType), null);
                        }
                        catch
                        {

                        }
                    }
                    list.Add(obj);
                }
                return list;
            }
            catch
            {
                // A failure outside the per-property step, such as a null table, returns an empty
                // list and drops any rows already mapped.
                return new List<T>();
            }
        }
    }
}
