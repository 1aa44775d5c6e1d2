/*
 * Wraps an outcome as description, message and error code strings, a custom-exception flag and two
 * free reference values.
 */
namespace LORLARIA.Entity
{
    public class SSOJsonResult
    {
        public string Description { get; set; }
        public bool IsCustomException { get; set; }
        public string Message { get; set; }
        public string ErrorCode { get; set; }
        public string ReferenceValue1 { get; set; }
        public string ReferenceValue2 { get; set; }
    }
}
