using System.Data.OleDb;
using avt = LORLARIA.Entity;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
    }
}
