// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (the Enterprise Library Data Access
// Application Block), a library that no package registry serves here. The data layer's files name
// this namespace in their using lines but call none of its members, so it holds only a marker type;
// their SQL Server calls go through System.Data.SqlClient and Entity Framework.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    internal static class NamespaceMarker
    {
    }
}
