/*
 * Generic repository contract, limited to reference types, that every interface here extends. It
 * supplies reads, variadic add, update and remove, and conversion of an entity to and from
 * name-value data.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LORLARIA.Data
{
    public interface IRepository<T> where T : class
    {
        IList<T> GetAll(params Expression<Func<T, object>>[] navigationProperties);
        /// <summary>
        /// The filter is a compiled Func, not an Expression, so it cannot be translated into a
        /// query. navigationProperties are expression trees that name related members.
        /// </summary>
        IList<T> GetList(Func<T, bool> @where, params Expression<Func<T, object>>[] navigationProperties);
        T GetSingle(Func<T, bool> @where, params Expression<Func<T, object>>[] navigationProperties);
        /// <summary>
        /// params lets callers pass one entity, several entities, or an existing array.
        /// </summary>
        void Add(params T[] items);
        void Update(params T[] items);
        void Remove(params T[] items);
        T AssignCustomDictionaryToEntity(T loData, List<LORLARIA.Entity.CustomDictionary> lstBaseAttributeValues);
        Dictionary<string, object> AssignEntityToDictionary(T loData);
    }
}
