// Stand-in for Microsoft.Office.Interop.Word (the COM interop assembly of Microsoft Word), a
// library that no package registry serves here and whose host program, Word, these machines lack.
// The report files name the namespace (in usings and aliases) and three of its types in aliases
// that nothing reads: the application, the bookmark and the paragraph alignment. No member of
// Word is called, so none is written here and nothing of Word's work is done.
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// The Word application. No file calls a member of it.
    /// </summary>
    public interface Application
    {
    }

    /// <summary>
    /// A bookmark of a Word document. No file calls a member of it.
    /// </summary>
    public interface Bookmark
    {
    }

    /// <summary>
    /// Word's paragraph alignment. No file reads a value of it.
    /// </summary>
    public enum WdParagraphAlignment
    {
    }
}
