/*
 * Adds to the PI_ProjectDefaultValues repository a parameterless getter, plus insert and update
 * that return a long.
 */
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLProjectDefaultValuesConfig : IRepository<PI_ProjectDefaultValues>
    {
        PI_ProjectDefaultValues GetProjectDefaultValues();
        long InsertData(PI_ProjectDefaultValues objProjectDefaultValues);
        long UpdateData(PI_ProjectDefaultValues objProjectDefaultValues);
    }
}
