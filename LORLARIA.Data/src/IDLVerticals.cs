/*
 * Repository contract for Vertical that adds one existence check by id and Description.
 */
namespace LORLARIA.Data
{
    public interface IDLVerticals : IRepository<Vertical>
    {
        int CheckVerticalExists(long verticalId, string Description);
    }
}
