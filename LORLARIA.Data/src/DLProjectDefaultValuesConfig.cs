namespace LORLARIA.Data
{
    using System.Linq;

    /// <summary>
    /// Repository for project default values; the table is read as a single settings row.
    /// </summary>
    public class DLProjectDefaultValuesConfig : Repository<PI_ProjectDefaultValues>, IDLProjectDefaultValuesConfig
    {
        /// <summary>
        /// GetProjectDefaultValues function is used to get the project default values record
        /// </summary>
        /// <returns>Returns ProjectDefaultValues record.</returns>
        public PI_ProjectDefaultValues GetProjectDefaultValues()
        {
            using (pidevEntities context = new pidevEntities())
            {
                // No ordering is applied, so if more than one row exists which one is returned is
                // undefined; returns null when the table is empty.
                return (from a in context.PI_ProjectDefaultValues select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// InsertData used to insert  data fields.
        /// </summary>
        /// <param name="objProjectDefaultValues">PI_ProjectDefaultValues: Pass  entity with values to be insert.</param>
        /// <returns>Returns ID of the added record.</returns>
        public long InsertData(PI_ProjectDefaultValues objProjectDefaultValues)
        {
            this.Add(objProjectDefaultValues);
            // Relies on the key being set on the entity once Add has completed.
            return objProjectDefaultValues.ID;
        }

        /// <summary>
        /// UpdateData function used to Update  data fields.
        /// </summary>
        /// <param name="objProjectDefaultValues">PI_ProjectDefaultValues: Pass  entity with updated values.</param>
        /// <returns>Returns ID of the updated record.</returns>
        public long UpdateData(PI_ProjectDefaultValues objProjectDefaultValues)
        {
            this.Update(objProjectDefaultValues);
            return objProjectDefaultValues.ID;
        }
    }
}
