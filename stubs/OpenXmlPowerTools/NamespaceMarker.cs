// Stand-in for OpenXmlPowerTools, a library that no package registry serves here. The report
// files name this namespace in their using lines but call none of its members, so it holds only a
// marker type; the documents are built with DocumentFormat.OpenXml.
namespace OpenXmlPowerTools
{
    internal static class NamespaceMarker
    {
    }
}
