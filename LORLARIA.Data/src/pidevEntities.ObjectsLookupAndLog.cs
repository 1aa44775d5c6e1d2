/*
 * Adds stored-procedure wrappers to the pidevEntities context, and all of them follow one pattern.
 * Each argument becomes a named ObjectParameter: it carries the argument's value when one is
 * present, or only its CLR type when the argument is null. The parameters are then passed to
 * ObjectContext.ExecuteFunction, and its int result is returned. USP_ObjectsLookup and WriteLog
 * also forward an ObjectParameter supplied by the caller, which is read back after the call. The
 * two delete wrappers differ only in the function name they invoke.
 */
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;

namespace LORLARIA.Data
{
using System;

public partial class pidevEntities : DbContext
{
    /// <summary>
    /// Runs USP_ObjectsLookup with thirteen filter and paging arguments, plus recordCount, which
    /// the caller builds and reads back after the call. The returned int is ExecuteFunction's
    /// affected-row count, not the lookup rows.
    /// </summary>
    public virtual int USP_ObjectsLookup(Nullable<int> businessverticalId, Nullable<int> clientId, Nullable<int> userId, Nullable<int> languageId, Nullable<long> parentId, Nullable<long> objectId, Nullable<int> objectType, Nullable<bool> isShowParentObject, string filterCondition, Nullable<int> pageSize, Nullable<int> pageIndex, Nullable<long> entityId, string objectLookupType, ObjectParameter recordCount)
    {
        // A missing value still yields a parameter, built from the type only, so a typed null is
        // sent. With businessverticalId = 5 the parameter carries 5; with null it carries a null
        // of type int.
        var businessverticalIdParameter = businessverticalId.HasValue ?
            new ObjectParameter("businessverticalId", businessverticalId) :
            new ObjectParameter("businessverticalId", typeof(int));

        var clientIdParameter = clientId.HasValue ?
            new ObjectParameter("clientId", clientId) :
            new ObjectParameter("clientId", typeof(int));

        var userIdParameter = userId.HasValue ?
            new ObjectParameter("userId", userId) :
            new ObjectParameter("userId", typeof(int));

        var languageIdParameter = languageId.HasValue ?
            new ObjectParameter("languageId", languageId) :
            new ObjectParameter("languageId", typeof(int));

        // parentId, objectId and entityId are long while the other ids are int. The typeof in each
        // null branch matches the argument's type, so the parameter type is the same whether or
        // not a value is given.
        var parentIdParameter = parentId.HasValue ?
            new ObjectParameter("parentId", parentId) :
            new ObjectParameter("parentId", typeof(long));

        var objectIdParameter = objectId.HasValue ?
            new ObjectParameter("ObjectId", objectId) :
            new ObjectParameter("ObjectId", typeof(long));

        var objectTypeParameter = objectType.HasValue ?
            new ObjectParameter("ObjectType", objectType) :
            new ObjectParameter("ObjectType", typeof(int));

        var isShowParentObjectParameter = isShowParentObject.HasValue ?
            new ObjectParameter("isShowParentObject", isShowParentObject) :
            new ObjectParameter("isShowParentObject", typeof(bool));

        // String arguments are tested with != null, so an empty string is passed on as a value
        // rather than as null.
        var filterConditionParameter = filterCondition != null ?
            new ObjectParameter("filterCondition", filterCondition) :
            new ObjectParameter("filterCondition", typeof(string));

        // No range check is made here, so a zero or negative pageSize or pageIndex reaches the
        // procedure unchanged.
        var pageSizeParameter = pageSize.HasValue ?
            new ObjectParameter("pageSize", pageSize) :
            new ObjectParameter("pageSize", typeof(int));

        var pageIndexParameter = pageIndex.HasValue ?
            new ObjectParameter("pageIndex", pageIndex) :
            new ObjectParameter("pageIndex", typeof(int));

        var entityIdParameter = entityId.HasValue ?
            new ObjectParameter("entityId", entityId) :
            new ObjectParameter("entityId", typeof(long));

        var objectLookupTypeParameter = objectLookupType != null ?
            new ObjectParameter("ObjectLookupType", objectLookupType) :
            new ObjectParameter("ObjectLookupType", typeof(string));


        // The cast to IObjectContextAdapter reaches the ObjectContext under this DbContext, which
        // exposes ExecuteFunction. Parameters follow the argument order, with recordCount last.
        return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_ObjectsLookup", businessverticalIdParameter, clientIdParameter, userIdParameter, languageIdParameter, parentIdParameter, objectIdParameter, objectTypeParameter, isShowParentObjectParameter, filterConditionParameter, pageSizeParameter, pageIndexParameter, entityIdParameter, objectLookupTypeParameter, recordCount);
    }

    /// <summary>
    /// Sends one ScheduleCode parameter and returns ExecuteFunction's int. A null scheduleCode is
    /// sent as a typed null string rather than being left out.
    /// </summary>
    public virtual int V3DeleteInspections(string scheduleCode)
    {
        var scheduleCodeParameter = scheduleCode != null ?
            new ObjectParameter("ScheduleCode", scheduleCode) :
            new ObjectParameter("ScheduleCode", typeof(string));


        return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("V3DeleteInspections", scheduleCodeParameter);
    }

    /// <summary>
    /// Same shape as V3DeleteInspections, but it invokes the function named V3DeleteInspections1.
    /// </summary>
    public virtual int V3DeleteInspections1(string scheduleCode)
    {
        var scheduleCodeParameter = scheduleCode != null ?
            new ObjectParameter("ScheduleCode", scheduleCode) :
            new ObjectParameter("ScheduleCode", typeof(string));


        return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("V3DeleteInspections1", scheduleCodeParameter);
    }

    /// <summary>
    /// Runs WriteLog with thirteen log fields and the caller's logId parameter, whose value is read
    /// after the call. processID and win32ThreadId are strings here, so callers pass them already
    /// formatted.
    /// </summary>
    public virtual int WriteLog(Nullable<int> eventID, Nullable<int> priority, string severity, string title, Nullable<System.DateTime> timestamp, string machineName, string appDomainName, string processID, string processName, string threadName, string win32ThreadId, string message, string formattedMessage, ObjectParameter logId)
    {
        var eventIDParameter = eventID.HasValue ?
            new ObjectParameter("EventID", eventID) :
            new ObjectParameter("EventID", typeof(int));

        var priorityParameter = priority.HasValue ?
            new ObjectParameter("Priority", priority) :
            new ObjectParameter("Priority", typeof(int));

        var severityParameter = severity != null ?
            new ObjectParameter("Severity", severity) :
            new ObjectParameter("Severity", typeof(string));

        var titleParameter = title != null ?
            new ObjectParameter("Title", title) :
            new ObjectParameter("Title", typeof(string));

        // timestamp is the only date argument. When it is null, it is declared with
        // typeof(System.DateTime), so the null still carries a date type.
        var timestampParameter = timestamp.HasValue ?
            new ObjectParameter("Timestamp", timestamp) :
            new ObjectParameter("Timestamp", typeof(System.DateTime));

        var machineNameParameter = machineName != null ?
            new ObjectParameter("MachineName", machineName) :
            new ObjectParameter("MachineName", typeof(string));

        var appDomainNameParameter = appDomainName != null ?
            new ObjectParameter("AppDomainName", appDomainName) :
            new ObjectParameter("AppDomainName", typeof(string));

        var processIDParameter = processID != null ?
            new ObjectParameter("ProcessID", processID) :
            new ObjectParameter("ProcessID", typeof(string));

        var processNameParameter = processName != null ?
            new ObjectParameter("ProcessName", processName) :
            new ObjectParameter("ProcessName", typeof(string));

        var threadNameParameter = threadName != null ?
            new ObjectParameter("ThreadName", threadName) :
            new ObjectParameter("ThreadName", typeof(string));

        var win32ThreadIdParameter = win32ThreadId != null ?
            new ObjectParameter("Win32ThreadId", win32ThreadId) :
            new ObjectParameter("Win32ThreadId", typeof(string));

        var messageParameter = message != null ?
            new ObjectParameter("Message", message) :
            new ObjectParameter("Message", typeof(string));

        var formattedMessageParameter = formattedMessage != null ?
            new ObjectParameter("FormattedMessage", formattedMessage) :
            new ObjectParameter("FormattedMessage", typeof(string));


        return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("WriteLog", eventIDParameter, priorityParameter, severityParameter, titleParameter, timestampParameter, machineNameParameter, appDomainNameParameter, processIDParameter, processNameParameter, threadNameParameter, win32ThreadIdParameter, messageParameter, formattedMessageParameter, logId);
    }
}

}
