/*
 * A serializable key-value node. All five properties are DataMembers, and lstChild holds further
 * nodes, so one instance can form a tree.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace LORLARIA.Entity
{
    [DataContract]
    public class CustomDictionary
    {
        [DataMember]
        public string Key { get; set; }

        /// <summary>
        /// Value is typed as object, so DataContractSerializer needs known types declared for any
        /// runtime value other than a primitive.
        /// </summary>
        [DataMember]
        public object Value { get; set; }

        [DataMember]
        public bool AutoMerge { get; set; }

        [DataMember]
        public string Attributes1 { get; set; }

        [DataMember]
        public List<CustomDictionary> lstChild { get; set; }
    }
}
