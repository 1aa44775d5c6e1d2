using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Linq.Expressions;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository base class having common methods
    /// </summary>
    /// <typeparam name="T">Generic entity format</typeparam>
    public class Repository<T> : IRepository<T> where T : class
    {
        /// <summary>
        /// Method for getting all the records from database
        /// </summary>
        /// <param name="navigationProperties">Expression properties passed as parameters</param>
        /// <returns>List of Records</returns>
        public virtual IList<T> GetAll(params Expression<Func<T, object>>[] navigationProperties)
        {
            // Each call opens and disposes its own context, so only the navigation properties
            // passed in are loaded. Others are not available once the context is gone.
            List<T> list;
            using (Entities context = new Entities())
            {
                IQueryable<T> dbQuery = context.Set<T>();

                //Apply eager loading
                foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                    dbQuery = dbQuery.Include(navigationProperty);

                // AsNoTracking returns detached copies. Changing them does nothing until they are
                // passed to Update.
                list = dbQuery
                    .AsNoTracking()
                    .ToList<T>();
            }

            return list;
        }

        /// <summary>
        /// Method for getting all the records based on filter condition
        /// </summary>
        /// <param name="where">Filter condition</param>
        /// <param name="navigationProperties">Expression properties passed as parameters</param>
        /// <returns>List of Records</returns>
        public virtual IList<T> GetList(Func<T, Boolean> where, params Expression<Func<T, object>>[] navigationProperties)
        {
            List<T> list;
            using (Entities context = new Entities())
            {
                IQueryable<T> dbQuery = context.Set<T>();

                //Apply eager loading
                foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                    dbQuery = dbQuery.Include(navigationProperty);

                // The filter is a Func, not an Expression, so Where binds to Enumerable. Every row
                // of the set is read and then filtered in memory.
                list = dbQuery
                    .AsNoTracking()
                    .Where(where)
                    .ToList<T>();
            }

            return list;
        }
        
        /// <summary>
        /// Method for getting only one record based on filter condition
        /// </summary>
        /// <param name="where">Filter condition</param>
        /// <param name="navigationProperties">Expression properties passed as parameters</param>
        /// <returns>A record</returns>
        public virtual T GetSingle(Func<T, Boolean> where, params Expression<Func<T, object>>[] navigationProperties)
        {
            T item = null;
            using (Entities context = new Entities())
            {
                IQueryable<T> dbQuery = context.Set<T>();
               
                //Apply eager loading
                foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                    dbQuery = dbQuery.Include(navigationProperty);
                
                // FirstOrDefault also takes a Func here, so rows are read until one matches in
                // memory. Returns null when none matches.
                item = dbQuery
                    .AsNoTracking() //Don't track any changes for the selected item
                    .FirstOrDefault(where); //Apply where clause
            }

            return item;
        }

        /// <summary>
        /// Method for adding records in database
        /// </summary>
        /// <param name="items">Parameter which
        ///  takes multiple entity items of given type</param>
        public virtual void Add(params T[] items)
        {
            // All items are marked Added in one fresh context and written by a single SaveChanges.
            // Afterwards, store-generated keys are set on the items, which InsertData relies on.
            using (Entities context = new Entities())
            {
                foreach (T item in items)
                {
                    context.Entry(item).State = EntityState.Added;
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Method for updating records in database
        /// </summary>
        /// <param name="items">Parameter which
        ///  takes multiple entity items of given type</param>
        public virtual void Update(params T[] items)
        {
            using (Entities context = new Entities())
            {
                foreach (T item in items)
                {
                    // Modified flags every scalar property, so every column is written from the
                    // item, including values the caller left at their defaults.
                    context.Entry(item).State = EntityState.Modified;
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Method for deleting records in database
        /// </summary>
        /// <param name="items">Parameter which
        ///  takes multiple entity items of given type</param>
        public virtual void Remove(params T[] items)
        {
            using (Entities context = new Entities())
            {
                foreach (T item in items)
                {
                    // Deleted only needs the key of each item to issue the delete.
                    context.Entry(item).State = EntityState.Deleted;
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Method that assigns the dictionary values to the matching entity properties
        /// </summary>
        /// <param name="loData">Entity data</param>
        /// <param name="lstBaseAttributeValues">Base attribute value data</param>
        /// <returns>Entity data</returns>
        public virtual T AssignCustomDictionaryToEntity(T loData, List<CustomDictionary> lstBaseAttributeValues)
        {
            // Keys are matched to property names exactly and case-sensitively. Keys with no
            // matching property are ignored, and a repeated key overwrites the earlier value.
            PropertyInfo[] properties = loData.GetType().GetProperties();
            foreach (CustomDictionary attValue in lstBaseAttributeValues)
            {
                PropertyInfo prop = properties.Where(
                    (System.Reflection.PropertyInfo a) => { return a.Name == attValue.Key; }).FirstOrDefault();
                if (prop != null)
                {
                    // Nullable properties report their type name as "Nullable`1", so their
                    // underlying type is read from FullName, e.g.
                    // "System.Nullable`1[[System.Int32, ...]]".
                    switch (prop.PropertyType.Name)
                    {
                        case "Int32":
                            // A null value throws on ToString here, and non-numeric text makes
                            // Convert throw FormatException.
                            prop.SetValue(loData, Convert.ToInt32(attValue.Value.ToString()));
                            break;
                        case "Int16":
                            prop.SetValue(loData, Convert.ToInt16(attValue.Value.ToString()));
                            break;
                        case "Int64":
                            prop.SetValue(loData, Convert.ToInt64(attValue.Value.ToString()));
                            break;
                        case "DateTime":
                            DateTime? dtValue = ConvertDateTime(attValue.Value.ToString());
                            if (dtValue.HasValue)
                                prop.SetValue(loData, dtValue.Value);
                            break;
                        case "Decimal":
                            prop.SetValue(loData, Convert.ToDecimal(attValue.Value));
                            break;
                        case "Boolean":
                            prop.SetValue(loData, Convert.ToBoolean(attValue.Value));
                            break;
                        case "Nullable`1":
                            // An empty value for a nullable DateTime matches no branch, so the
                            // property keeps its current value; for any other nullable type it
                            // is stored as null. For nullable numbers, Convert turns a null value
                            // into 0, not null.
                            if (prop.PropertyType.FullName.Contains("System.DateTime") 
                                && !string.IsNullOrEmpty(attValue.Value.ToString()))
                                prop.SetValue(loData, ConvertDateTime(attValue.Value.ToString()));
                            else if (!prop.PropertyType.FullName.Contains("System.DateTime")
                                && attValue.Value != null && string.IsNullOrEmpty(attValue.Value.ToString()))
                                prop.SetValue(loData, null);
                            else if (prop.PropertyType.FullName.Contains("System.Int16"))
                                prop.SetValue(loData, Convert.ToInt16(attValue.Value));
                            else if (prop.PropertyType.FullName.Contains("System.Int32"))
                                prop.SetValue(loData, Convert.ToInt32(attValue.Value));
                            else if (prop.PropertyType.FullName.Contains("System.Int64"))
                                prop.SetValue(loData, Convert.ToInt64(attValue.Value));
                            else if (prop.PropertyType.FullName.Contains("System.Decimal"))
                                prop.SetValue(loData, Convert.ToDecimal(attValue.Value));
                            else if (prop.PropertyType.FullName.Contains("System.Boolean"))
                                prop.SetValue(loData, Convert.ToBoolean(attValue.Value));
                            break;
                        default:
                            // Any other type is treated as a string, trimmed, with null stored as
                            // an empty string. Setting a string onto a non-string property throws.
                            if (attValue.Value != null)
                                prop.SetValue(loData, attValue.Value.ToString().Trim());
                            else
                                prop.SetValue(loData, string.Empty);
                            break;
                    }
                }
            }
            return loData;
        }

        /// <summary>
        /// Method to convert string date to datetime format
        /// </summary>
        /// <param name="strDate">Date in string format</param>
        /// <returns>Date in datetime format</returns>
        private DateTime? ConvertDateTime(string strDate)
        {
            // Three exact formats are tried in order, all built from the current thread culture's
            // short date pattern but parsed with the invariant culture, so "tt" expects AM/PM.
            // With pattern "dd/MM/yyyy", "05/03/2020 14:30:00" matches the second format. Empty or
            // unmatched text gives null.
            try
            {
                if (strDate != null && !string.IsNullOrEmpty(strDate))
                {
                    DateTime dt;
                    //Short date pattern of current culture
                    if (DateTime.TryParseExact(strDate,
                        Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern,
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dt))
                    {
                        return dt;
                    }
                    //Short date pattern with 24-hour time
                    else if (DateTime.TryParseExact(strDate,
                        Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + " HH:mm:ss",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dt))
                    {
                        return dt;
                    }
                    //Short date pattern with 12-hour time
                    else if (DateTime.TryParseExact(strDate,
                        Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + " h:mm:ss tt",
                        System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out dt))
                    {
                        return dt;
                    }
                }
                return null;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Method that converts entity to dictionary format
        /// </summary>
        /// <param name="loData">Entity data</param>
        /// <returns>Returns a dictionary</returns>
        public virtual Dictionary<string, object> AssignEntityToDictionary(T loData)
        {
            // Collection properties and types from the LORLARIA.Data namespace are skipped, so
            // only scalar values are copied, keyed by property name.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            PropertyInfo[] properties = loData.GetType().GetProperties();
            foreach (PropertyInfo prop in properties)
            {
                if (prop.PropertyType.Name != "ICollection`1" && !prop.PropertyType.FullName.Contains("LORLARIA.Data."))
                {
                    dic.Add(prop.Name, prop.GetValue(loData));
                }
            }
            return dic;
        }
    }
}
