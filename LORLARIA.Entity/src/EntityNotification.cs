namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A notification definition applied to an entity for one product.
    /// </summary>
    public class EntityNotification
    {
        public int ID { get; set; }
        public int ID_PI_Entity { get; set; }
        public int ID_PI_NotificationDefinition { get; set; }
        public int PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        /// <summary>
        /// A NotificationFor value; NotificationApplyFor holds its name.
        /// </summary>
        public int NotificationFor { get; set; }
        public string NotificationApplyFor { get; set; }
        public string NotificationName { get; set; }
        public string ProductDescription { get; set; }
        public DateTime CreationDate { get; set; }
        public int CreatorUserId { get; set; }
    }
}
