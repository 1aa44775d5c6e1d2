/*
 * One name-value row; Name is matched case-insensitively against control tags.
 */
namespace WELMERIA.MSWord
{
    public class ContentControlDataSource
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
