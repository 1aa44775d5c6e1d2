/*
 * Holds one element of a split result together with its ElementID.
 */
namespace LORLARIA.Data
{
    public class func_Split_Result
    {
        public int ElementID { get; set; }
        public string Element { get; set; }
    }
}
