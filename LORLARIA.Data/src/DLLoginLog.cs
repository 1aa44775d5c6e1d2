/*
 * Offers only the inherited repository operations for login log entities.
 */
using System.Data.Entity;
using System.Linq.Expressions;
using LORLARIA.Data;

namespace LORLARIA.Data
{
    public class DLLoginLog : Repository<PI_LoginLog>, IDLLoginLog
    {
       
    }
}
