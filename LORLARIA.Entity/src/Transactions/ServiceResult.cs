/*
 * Returns a success flag and a message; status reads false until set.
 */
namespace LORLARIA.Entity.Transactions
{
    public class ServiceResult
    {
        public bool status { get; set; }
        public string message { get; set; }
    }
}
