#pragma warning disable 1591

namespace LORLARIA.Data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    
    public partial class pidevEntities : DbContext
    {
        
        /// <summary>
        /// Sends a status code, observation, modifier, dates and snag result for one activity to
        /// udp_UpdateBPMAExecutionstatus, and returns the row count ExecuteFunction reports. It is
        /// virtual, so a derived context can override it.
        /// </summary>
        public virtual int udp_UpdateBPMAExecutionstatus(string statusCode, Nullable<long> activityID, string observation, Nullable<int> modifiedUserId, Nullable<System.DateTime> modifiedDate, Nullable<System.DateTime> actualCompletedDate, string snagResult)
        {
            // A string can't carry HasValue, so null is tested directly. The type-only constructor
            // is needed because a null value alone gives ObjectParameter no type to use. For
            // example, statusCode = null yields parameter "StatusCode" of type string with a null
            // Value, which reaches the procedure as a database null.
            var statusCodeParameter = statusCode != null ?
                new ObjectParameter("StatusCode", statusCode) :
                new ObjectParameter("StatusCode", typeof(string));
    
            // When activityID has a value it is boxed as its underlying long. Both branches
            // therefore declare the "ActivityID" parameter as long, and only the value differs.
            // For example, 42 gives a long 42, while null gives a long parameter with no value.
            var activityIDParameter = activityID.HasValue ?
                new ObjectParameter("ActivityID", activityID) :
                new ObjectParameter("ActivityID", typeof(long));
    
            var observationParameter = observation != null ?
                new ObjectParameter("Observation", observation) :
                new ObjectParameter("Observation", typeof(string));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            // Both dates are passed as given. Nothing here fills in the current time, so a null
            // actualCompletedDate arrives at the procedure as null, not as now.
            var actualCompletedDateParameter = actualCompletedDate.HasValue ?
                new ObjectParameter("ActualCompletedDate", actualCompletedDate) :
                new ObjectParameter("ActualCompletedDate", typeof(System.DateTime));
    
            var snagResultParameter = snagResult != null ?
                new ObjectParameter("SnagResult", snagResult) :
                new ObjectParameter("SnagResult", typeof(string));
    
            // ObjectContext is reached through IObjectContextAdapter, because DbContext implements
            // that interface explicitly. The first argument must equal the function import's name,
            // and each ObjectParameter name must equal the import's parameter name, or the call
            // fails at run time.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateBPMAExecutionstatus", statusCodeParameter, activityIDParameter, observationParameter, modifiedUserIdParameter, modifiedDateParameter, actualCompletedDateParameter, snagResultParameter);
        }
    
        /// <summary>
        /// Records a file name against a user and an activity execution through
        /// udp_UpdateBPMSignatureImage, with the modification date supplied by the caller. It
        /// returns the affected-row count from ExecuteFunction.
        /// </summary>
        public virtual int udp_UpdateBPMSignatureImage(Nullable<int> userId, Nullable<long> activityExecutionId, string filename, Nullable<System.DateTime> modifiedDate)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
    
            // The activity execution id is a long while the user id is an int. Each null branch
            // names the matching type, so the parameter types stay the same whether or not a value
            // is given.
            var activityExecutionIdParameter = activityExecutionId.HasValue ?
                new ObjectParameter("ActivityExecutionId", activityExecutionId) :
                new ObjectParameter("ActivityExecutionId", typeof(long));
    
            // This parameter is named "filename" in lower case, unlike its neighbours. When
            // editing, keep every name exactly as the function import declares it, not as the C#
            // argument is spelled.
            var filenameParameter = filename != null ?
                new ObjectParameter("filename", filename) :
                new ObjectParameter("filename", typeof(string));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateBPMSignatureImage", userIdParameter, activityExecutionIdParameter, filenameParameter, modifiedDateParameter);
        }
    
        /// <summary>
        /// Sends a chart's width and x/y position to udp_UpdateChartDeatils. For example, ("c1",
        /// null, 10, 20) sends chartId "c1", width as an int with no value, xpos 10 and ypos 20,
        /// then returns the affected-row count.
        /// </summary>
        public virtual int udp_UpdateChartDeatils(string chartId, Nullable<int> width, Nullable<int> xpos, Nullable<int> ypos)
        {
            // The chart id is passed as a string, so it takes the null test rather than HasValue.
            // An empty string is not null and is sent as a value.
            var chartIdParameter = chartId != null ?
                new ObjectParameter("chartId", chartId) :
                new ObjectParameter("chartId", typeof(string));
    
            // Each of width, xpos and ypos is independent. Leaving one null sends a database null
            // for that field only; the others are still sent with their values.
            var widthParameter = width.HasValue ?
                new ObjectParameter("width", width) :
                new ObjectParameter("width", typeof(int));
    
            var xposParameter = xpos.HasValue ?
                new ObjectParameter("xpos", xpos) :
                new ObjectParameter("xpos", typeof(int));
    
            var yposParameter = ypos.HasValue ?
                new ObjectParameter("ypos", ypos) :
                new ObjectParameter("ypos", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateChartDeatils", chartIdParameter, widthParameter, xposParameter, yposParameter);
        }
    
        /// <summary>
        /// Passes a question id, the acting user, a disagree flag and an AgendamentorId to
        /// udp_updateDisAgree, and returns the affected-row count.
        /// </summary>
        public virtual int udp_updateDisAgree(Nullable<long> questionId, Nullable<int> disAgreeBy, Nullable<bool> disAgree, Nullable<int> agendamentorId)
        {
            var questionIdParameter = questionId.HasValue ?
                new ObjectParameter("QuestionId", questionId) :
                new ObjectParameter("QuestionId", typeof(long));
    
            var disAgreeByParameter = disAgreeBy.HasValue ?
                new ObjectParameter("DisAgreeBy", disAgreeBy) :
                new ObjectParameter("DisAgreeBy", typeof(int));
    
            // A Nullable<bool> has three states here. False is sent as a real false value, while
            // null is sent as a bool parameter with no value, so the procedure can tell "not set"
            // apart from "false".
            var disAgreeParameter = disAgree.HasValue ?
                new ObjectParameter("DisAgree", disAgree) :
                new ObjectParameter("DisAgree", typeof(bool));
    
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_updateDisAgree", questionIdParameter, disAgreeByParameter, disAgreeParameter, agendamentorIdParameter);
        }
    
        /// <summary>
        /// Forwards an id, a document id, a product id and an IsInsert flag to
        /// udp_UpdateDocumentProductMapping. What the flag selects is decided inside the procedure;
        /// this method only passes it along and returns the affected-row count.
        /// </summary>
        public virtual int udp_UpdateDocumentProductMapping(Nullable<long> iD, Nullable<int> documentId, Nullable<int> productId, Nullable<bool> isInsert)
        {
            // The record id is a long, while the document and product ids are ints. Each null
            // branch mirrors those types.
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var documentIdParameter = documentId.HasValue ?
                new ObjectParameter("DocumentId", documentId) :
                new ObjectParameter("DocumentId", typeof(int));
    
            var productIdParameter = productId.HasValue ?
                new ObjectParameter("ProductId", productId) :
                new ObjectParameter("ProductId", typeof(int));
    
            var isInsertParameter = isInsert.HasValue ?
                new ObjectParameter("IsInsert", isInsert) :
                new ObjectParameter("IsInsert", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateDocumentProductMapping", iDParameter, documentIdParameter, productIdParameter, isInsertParameter);
        }
    
        /// <summary>
        /// Sends fourteen arguments to udp_UpdateENTITY_32_45_sel_paging: thirteen values plus the
        /// caller's iD_PI_Entity parameter. It returns an ObjectResult of nullable longs rather
        /// than a row count. That result can be enumerated only once, so callers that need the
        /// values again must copy them, for example with ToList.
        /// </summary>
        public virtual ObjectResult<Nullable<long>> udp_UpdateENTITY_32_45_sel_paging(Nullable<long> iD, string nIF, string name, string address, string postalCode, string location, string floor, string block, string latitude, string longitude, Nullable<System.DateTime> modifiedDate, Nullable<int> modifiedUserId, string aPIResponse, ObjectParameter iD_PI_Entity)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            // From here to Longitude every field is a string. Each follows the same null test, so
            // any subset can be left null without affecting the others.
            var nIFParameter = nIF != null ?
                new ObjectParameter("NIF", nIF) :
                new ObjectParameter("NIF", typeof(string));
    
            var nameParameter = name != null ?
                new ObjectParameter("Name", name) :
                new ObjectParameter("Name", typeof(string));
    
            var addressParameter = address != null ?
                new ObjectParameter("Address", address) :
                new ObjectParameter("Address", typeof(string));
    
            var postalCodeParameter = postalCode != null ?
                new ObjectParameter("PostalCode", postalCode) :
                new ObjectParameter("PostalCode", typeof(string));
    
            var locationParameter = location != null ?
                new ObjectParameter("Location", location) :
                new ObjectParameter("Location", typeof(string));
    
            var floorParameter = floor != null ?
                new ObjectParameter("Floor", floor) :
                new ObjectParameter("Floor", typeof(string));
    
            var blockParameter = block != null ?
                new ObjectParameter("Block", block) :
                new ObjectParameter("Block", typeof(string));
    
            // Latitude and longitude travel as text. No numeric parsing or range check happens
            // here, so the procedure receives exactly the strings the caller passed.
            var latitudeParameter = latitude != null ?
                new ObjectParameter("Latitude", latitude) :
                new ObjectParameter("Latitude", typeof(string));
    
            var longitudeParameter = longitude != null ?
                new ObjectParameter("Longitude", longitude) :
                new ObjectParameter("Longitude", typeof(string));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            // APIResponse is forwarded as a string of any length. Whether it fits the procedure's
            // parameter size is not checked before the call.
            var aPIResponseParameter = aPIResponse != null ?
                new ObjectParameter("APIResponse", aPIResponse) :
                new ObjectParameter("APIResponse", typeof(string));
    
            // iD_PI_Entity is passed as the caller's own object, not wrapped. With EF, a value the
            // procedure sets on such a parameter becomes readable from its Value only after the
            // returned ObjectResult has been fully read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<long>>("udp_UpdateENTITY_32_45_sel_paging", iDParameter, nIFParameter, nameParameter, addressParameter, postalCodeParameter, locationParameter, floorParameter, blockParameter, latitudeParameter, longitudeParameter, modifiedDateParameter, modifiedUserIdParameter, aPIResponseParameter, iD_PI_Entity);
        }
    
        /// <summary>
        /// Sends an activity execution id, a user, the modifier and a start date to
        /// udp_UpdateExeution. It also passes the caller's activityID ObjectParameter, on which the
        /// procedure can return a value. The method itself returns the affected-row count.
        /// </summary>
        public virtual int udp_UpdateExeution(Nullable<long> activityExecutionId, Nullable<int> userId, Nullable<int> modifiedUserId, Nullable<System.DateTime> startDate, ObjectParameter activityID)
        {
            var activityExecutionIdParameter = activityExecutionId.HasValue ?
                new ObjectParameter("ActivityExecutionId", activityExecutionId) :
                new ObjectParameter("ActivityExecutionId", typeof(long));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(int));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            // This parameter is named "startDate" in camel case. Renaming the C# argument is
            // harmless, but this string must keep the function import's spelling.
            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("startDate", startDate) :
                new ObjectParameter("startDate", typeof(System.DateTime));
    
            // activityID goes last and unchanged. Any value the procedure places on it is read by
            // the caller from that same object after this call returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateExeution", activityExecutionIdParameter, userIdParameter, modifiedUserIdParameter, startDateParameter, activityID);
        }
    
        /// <summary>
        /// Forwards a full notification definition (name, timing, channel flags, recipients, client
        /// and audit fields) to udp_UpdateNotificationDefinition. The caller's
        /// notificationDefinitionId parameter is the seventeenth argument; the method returns the
        /// affected-row count.
        /// </summary>
        public virtual int udp_UpdateNotificationDefinition(Nullable<long> iD, string notificationName, Nullable<int> notifyBefore, Nullable<int> recurrence, string notifyUntil, Nullable<bool> isActive, Nullable<bool> isNotifyByEmail, Nullable<bool> isNotifyBySMS, Nullable<bool> isNotifyByPush, Nullable<bool> includeInitiator, Nullable<bool> includeResponsible, Nullable<int> clientId, Nullable<System.DateTime> creationDate, Nullable<int> createdUserId, Nullable<System.DateTime> modifiedDate, Nullable<int> modifiedUserId, ObjectParameter notificationDefinitionId)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var notificationNameParameter = notificationName != null ?
                new ObjectParameter("NotificationName", notificationName) :
                new ObjectParameter("NotificationName", typeof(string));
    
            // NotifyBefore and Recurrence are ints. A null in either becomes an int parameter with
            // no value, not zero.
            var notifyBeforeParameter = notifyBefore.HasValue ?
                new ObjectParameter("NotifyBefore", notifyBefore) :
                new ObjectParameter("NotifyBefore", typeof(int));
    
            var recurrenceParameter = recurrence.HasValue ?
                new ObjectParameter("Recurrence", recurrence) :
                new ObjectParameter("Recurrence", typeof(int));
    
            // NotifyUntil is passed as a string, unlike the integer timing fields above. Whatever
            // text the caller provides is sent unchanged.
            var notifyUntilParameter = notifyUntil != null ?
                new ObjectParameter("NotifyUntil", notifyUntil) :
                new ObjectParameter("NotifyUntil", typeof(string));
    
            var isActiveParameter = isActive.HasValue ?
                new ObjectParameter("IsActive", isActive) :
                new ObjectParameter("IsActive", typeof(bool));
    
            // The email, SMS and push flags are separate Nullable<bool> values. Each can
            // independently be true, false or unset.
            var isNotifyByEmailParameter = isNotifyByEmail.HasValue ?
                new ObjectParameter("IsNotifyByEmail", isNotifyByEmail) :
                new ObjectParameter("IsNotifyByEmail", typeof(bool));
    
            var isNotifyBySMSParameter = isNotifyBySMS.HasValue ?
                new ObjectParameter("IsNotifyBySMS", isNotifyBySMS) :
                new ObjectParameter("IsNotifyBySMS", typeof(bool));
    
            var isNotifyByPushParameter = isNotifyByPush.HasValue ?
                new ObjectParameter("IsNotifyByPush", isNotifyByPush) :
                new ObjectParameter("IsNotifyByPush", typeof(bool));
    
            var includeInitiatorParameter = includeInitiator.HasValue ?
                new ObjectParameter("IncludeInitiator", includeInitiator) :
                new ObjectParameter("IncludeInitiator", typeof(bool));
    
            var includeResponsibleParameter = includeResponsible.HasValue ?
                new ObjectParameter("IncludeResponsible", includeResponsible) :
                new ObjectParameter("IncludeResponsible", typeof(bool));
    
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("ClientId", clientId) :
                new ObjectParameter("ClientId", typeof(int));
    
            // Both the creation and the modification audit pairs are sent on every call. Null in
            // either pair reaches the procedure as a database null for that field.
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
    
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            // The order here follows the method's argument order, with notificationDefinitionId
            // passed through last as the caller's own parameter object.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdateNotificationDefinition", iDParameter, notificationNameParameter, notifyBeforeParameter, recurrenceParameter, notifyUntilParameter, isActiveParameter, isNotifyByEmailParameter, isNotifyBySMSParameter, isNotifyByPushParameter, includeInitiatorParameter, includeResponsibleParameter, clientIdParameter, creationDateParameter, createdUserIdParameter, modifiedDateParameter, modifiedUserIdParameter, notificationDefinitionId);
        }
    
        /// <summary>
        /// Sets a notification's status through udp_updateNotificationStatus for a given user. It
        /// passes the caller's updatedNotificationID parameter so the procedure can report back on
        /// it, and returns the affected-row count.
        /// </summary>
        public virtual int udp_updateNotificationStatus(Nullable<long> notificationID, string status, Nullable<int> userID, ObjectParameter updatedNotificationID)
        {
            var notificationIDParameter = notificationID.HasValue ?
                new ObjectParameter("NotificationID", notificationID) :
                new ObjectParameter("NotificationID", typeof(long));
    
            // The names "status" and "userID" differ in case from the rest of the file. They must
            // match the function import, so keep them as they are when editing.
            var statusParameter = status != null ?
                new ObjectParameter("status", status) :
                new ObjectParameter("status", typeof(string));
    
            var userIDParameter = userID.HasValue ?
                new ObjectParameter("userID", userID) :
                new ObjectParameter("userID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_updateNotificationStatus", notificationIDParameter, statusParameter, userIDParameter, updatedNotificationID);
        }
    
        /// <summary>
        /// Sends an org-hierarchy node's id, name, description, type, parent, client and audit
        /// fields to udp_UpdateOrgHierarchy, along with the caller's orgHierarchyId parameter. It
        /// returns an ObjectResult of nullable longs.
        /// </summary>
        public virtual ObjectResult<Nullable<long>> udp_UpdateOrgHierarchy(Nullable<long> iD, string orgName, string orgDesc, Nullable<int> orgHierarchyTypeId, Nullable<long> orgHierarchyParentId, Nullable<int> clientId, Nullable<System.DateTime> creationDate, Nullable<int> createdUserId, Nullable<System.DateTime> modifiedDate, Nullable<int> modifiedUserId, ObjectParameter orgHierarchyId)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var orgNameParameter = orgName != null ?
                new ObjectParameter("OrgName", orgName) :
                new ObjectParameter("OrgName", typeof(string));
    
            var orgDescParameter = orgDesc != null ?
                new ObjectParameter("OrgDesc", orgDesc) :
                new ObjectParameter("OrgDesc", typeof(string));
    
            var orgHierarchyTypeIdParameter = orgHierarchyTypeId.HasValue ?
                new ObjectParameter("OrgHierarchyTypeId", orgHierarchyTypeId) :
                new ObjectParameter("OrgHierarchyTypeId", typeof(int));
    
            // The parent id is a long while the type id is an int. A null parent is sent as a long
            // parameter with no value, not as zero.
            var orgHierarchyParentIdParameter = orgHierarchyParentId.HasValue ?
                new ObjectParameter("OrgHierarchyParentId", orgHierarchyParentId) :
                new ObjectParameter("OrgHierarchyParentId", typeof(long));
    
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("ClientId", clientId) :
                new ObjectParameter("ClientId", typeof(int));
    
            var creationDateParameter = creationDate.HasValue ?
                new ObjectParameter("CreationDate", creationDate) :
                new ObjectParameter("CreationDate", typeof(System.DateTime));
    
            var createdUserIdParameter = createdUserId.HasValue ?
                new ObjectParameter("CreatedUserId", createdUserId) :
                new ObjectParameter("CreatedUserId", typeof(int));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            // Calls the generic ExecuteFunction overload so the rows come back as Nullable<long>.
            // orgHierarchyId's value is readable only after the returned result has been read to
            // the end.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<long>>("udp_UpdateOrgHierarchy", iDParameter, orgNameParameter, orgDescParameter, orgHierarchyTypeIdParameter, orgHierarchyParentIdParameter, clientIdParameter, creationDateParameter, createdUserIdParameter, modifiedDateParameter, modifiedUserIdParameter, orgHierarchyId);
        }
    
        /// <summary>
        /// Sends an org-hierarchy node's code, name, description, parent, audit fields,
        /// PI_EntityERPCode and API response to udp_UpdateOrgHierarchyErpCode. The caller's
        /// orgHierarchyId parameter is passed along, and the method returns an ObjectResult of
        /// nullable longs.
        /// </summary>
        public virtual ObjectResult<Nullable<long>> udp_UpdateOrgHierarchyErpCode(Nullable<long> iD, string orgCode, string orgName, string orgDesc, Nullable<long> orgHierarchyParentId, Nullable<System.DateTime> modifiedDate, Nullable<int> modifiedUserId, string pI_EntityERPCode, string aPIResponse, ObjectParameter orgHierarchyId)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            var orgCodeParameter = orgCode != null ?
                new ObjectParameter("OrgCode", orgCode) :
                new ObjectParameter("OrgCode", typeof(string));
    
            var orgNameParameter = orgName != null ?
                new ObjectParameter("OrgName", orgName) :
                new ObjectParameter("OrgName", typeof(string));
    
            var orgDescParameter = orgDesc != null ?
                new ObjectParameter("OrgDesc", orgDesc) :
                new ObjectParameter("OrgDesc", typeof(string));
    
            var orgHierarchyParentIdParameter = orgHierarchyParentId.HasValue ?
                new ObjectParameter("OrgHierarchyParentId", orgHierarchyParentId) :
                new ObjectParameter("OrgHierarchyParentId", typeof(long));
    
            var modifiedDateParameter = modifiedDate.HasValue ?
                new ObjectParameter("ModifiedDate", modifiedDate) :
                new ObjectParameter("ModifiedDate", typeof(System.DateTime));
    
            var modifiedUserIdParameter = modifiedUserId.HasValue ?
                new ObjectParameter("ModifiedUserId", modifiedUserId) :
                new ObjectParameter("ModifiedUserId", typeof(int));
    
            // The ERP code is a string parameter named "PI_EntityERPCode", and null sends a
            // database null. An empty string is sent as a value.
            var pI_EntityERPCodeParameter = pI_EntityERPCode != null ?
                new ObjectParameter("PI_EntityERPCode", pI_EntityERPCode) :
                new ObjectParameter("PI_EntityERPCode", typeof(string));
    
            var aPIResponseParameter = aPIResponse != null ?
                new ObjectParameter("APIResponse", aPIResponse) :
                new ObjectParameter("APIResponse", typeof(string));
    
            // The same output rule applies as above: enumerate the ObjectResult fully before
            // reading orgHierarchyId.Value.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<long>>("udp_UpdateOrgHierarchyErpCode", iDParameter, orgCodeParameter, orgNameParameter, orgDescParameter, orgHierarchyParentIdParameter, modifiedDateParameter, modifiedUserIdParameter, pI_EntityERPCodeParameter, aPIResponseParameter, orgHierarchyId);
        }
    
        /// <summary>
        /// Passes a parent AgendamentorId, an AgendamentorId and a description to
        /// udp_updateparentAgendamentor, and returns the affected-row count. A null parent sends an
        /// int parameter with no value.
        /// </summary>
        public virtual int udp_updateparentAgendamentor(Nullable<int> parentAgendamentorId, Nullable<int> agendamentorId, string description)
        {
            var parentAgendamentorIdParameter = parentAgendamentorId.HasValue ?
                new ObjectParameter("ParentAgendamentorId", parentAgendamentorId) :
                new ObjectParameter("ParentAgendamentorId", typeof(int));
    
            var agendamentorIdParameter = agendamentorId.HasValue ?
                new ObjectParameter("AgendamentorId", agendamentorId) :
                new ObjectParameter("AgendamentorId", typeof(int));
    
            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_updateparentAgendamentor", parentAgendamentorIdParameter, agendamentorIdParameter, descriptionParameter);
        }
    
        /// <summary>
        /// Forwards an id, a document Guid, an org-hierarchy id and an IsInsert flag to
        /// udp_UpdatePIOrgHierarchyDocuments, and returns the affected-row count. How the flag is
        /// used is decided by the procedure.
        /// </summary>
        public virtual int udp_UpdatePIOrgHierarchyDocuments(Nullable<long> iD, Nullable<System.Guid> iD_PI_Documents, Nullable<int> iD_PI_Orghierarchy, Nullable<bool> isInsert)
        {
            var iDParameter = iD.HasValue ?
                new ObjectParameter("ID", iD) :
                new ObjectParameter("ID", typeof(long));
    
            // A null document id becomes a Guid-typed parameter with no value. Guid.Empty, by
            // contrast, is sent as a real value.
            var iD_PI_DocumentsParameter = iD_PI_Documents.HasValue ?
                new ObjectParameter("ID_PI_Documents", iD_PI_Documents) :
                new ObjectParameter("ID_PI_Documents", typeof(System.Guid));
    
            var iD_PI_OrghierarchyParameter = iD_PI_Orghierarchy.HasValue ?
                new ObjectParameter("ID_PI_Orghierarchy", iD_PI_Orghierarchy) :
                new ObjectParameter("ID_PI_Orghierarchy", typeof(int));
    
            var isInsertParameter = isInsert.HasValue ?
                new ObjectParameter("IsInsert", isInsert) :
                new ObjectParameter("IsInsert", typeof(bool));
    
            // The four parameters are handed over under the function import's name, and
            // ExecuteFunction's integer result is returned as is.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_UpdatePIOrgHierarchyDocuments", iDParameter, iD_PI_DocumentsParameter, iD_PI_OrghierarchyParameter, isInsertParameter);
        }
    }
}

#pragma warning restore 1591
