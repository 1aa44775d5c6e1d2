/*
 * Finds or creates a child schedule under a parent schedule, and pages a project list into
 * BPMDefintion objects. ImportSubAgendamentor reads what it needs inside one pidevEntities
 * context, and only after that context is disposed does it create and link a new child. Both
 * methods rethrow other failures as ExceptionContainer.PIException with a method-specific label.
 */
using LORLARIA.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using System.ServiceModel.Web;
using System.IO.Compression;
using System.Net.Http;
using WELMERIA.Utilities;
using PI.Connector;
using System.Data.SqlClient;
using TaskManager;
using LORLARIA.WordReport;
using PI.TranslationLayer;
using PI.Support;
using LORLARIA.Entity;
using LORLARIA.Business;
using System.ServiceModel;

namespace LORLARIA.Business
{
    public partial class BLBPMDefinition
    {
        #region public CH_tblAgendamentor ImportSubAgendamentor(int userId, int parentAgendamentorId, int agendamentorId, long activityId, string description)

        /// <summary>
        /// Returns one of three things: the parent itself with its Description replaced, when the
        /// parent has no checklist execution; an existing child matching agendamentorId; or a newly
        /// created child.
        /// </summary>
        public CH_tblAgendamentor ImportSubAgendamentor(int userId, int parentAgendamentorId, int agendamentorId, long activityId, string description)
        {
            try
            {
                CH_tblAgendamentor newSchedule = null;
                CH_tblAgendamentor referenceSch = null;
                int serviceId = 0;

                using (pidevEntities ctx = new pidevEntities())
                {
                    // The join keeps the parent only if some PI_ChecklistExecution row points at
                    // it, so null here means the parent has no execution yet.
                    newSchedule = (from a in ctx.CH_tblAgendamentor
                                   join b in ctx.PI_ChecklistExecution on a.AgendamentorId equals b.AgendamentorId_CH_tblAgendamentor
                                   where a.AgendamentorId == parentAgendamentorId
                                   select a).FirstOrDefault();

                    if (newSchedule == null)
                    {
                        // On this path the parent's description is overwritten and saved, and the
                        // parent, not a new child, is returned.
                        newSchedule = (from a in ctx.CH_tblAgendamentor
                                       where a.AgendamentorId == parentAgendamentorId
                                       select a).FirstOrDefault();
                        newSchedule.Description = description;
                        ctx.SaveChanges();
                    }
                    else
                    {
                        // An existing child must match both the parent id and agendamentorId, so
                        // an id under another parent is not reused.
                        newSchedule = (from a in ctx.CH_tblAgendamentor
                                       where a.ParentAgendamentorId == parentAgendamentorId && a.AgendamentorId == agendamentorId
                                       select a).FirstOrDefault();

                        if (newSchedule == null)
                        {
                            // With no matching CH_tblProjectServices row, FirstOrDefault yields 0,
                            // and that 0 is passed on to the new schedule.
                            serviceId = (from a in ctx.CH_tblAgendamentor
                                         join b in ctx.CH_tblProjectServices on a.ProjectServiceId equals b.ProjectServiceId
                                         where a.AgendamentorId == parentAgendamentorId
                                         select b.ServiceId).FirstOrDefault();
                            // The parent is kept so its start and end times can be copied after
                            // the context closes.
                            referenceSch = (from a in ctx.CH_tblAgendamentor
                                            where a.AgendamentorId == parentAgendamentorId
                                            select a).FirstOrDefault();
                        }
                    }
                }

                // Null here only on the executed-parent path with no matching child.
                if (newSchedule == null)
                {
                    BLSchedule bl = new BLSchedule();
                    LORLARIA.Data.DLADOConnection dbCon = new LORLARIA.Data.DLADOConnection();
                    // The child copies the parent's StartTime and EndTime, and the current time is
                    // its validity (schedule) date.
                    newSchedule = bl.ReInspectionSchedule(userId, parentAgendamentorId, DateTime.Now, referenceSch.StartTime, referenceSch.EndTime, userId, serviceId, "", "", "", "", 0);
                    // Links the new child to its parent and stores the description.
                    dbCon.SaveParentAgendamentorId(parentAgendamentorId, newSchedule.AgendamentorId, description,false);
                }

                return newSchedule;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "SubAgendamentorImport");
            }
        }

        #endregion

        #region public List<BPMDefintion> GetAllProjectList(int ClientID, int LanguageID, int VerticalId, int LoginUserID, string FilterText, int jtPageSize, int jtStartIndex, int ProductID, ref long RecordCount)

        public List<BPMDefintion> GetAllProjectList(int ClientID, int LanguageID, int VerticalId, int LoginUserID, string FilterText, int jtPageSize, int jtStartIndex, int ProductID, ref long RecordCount)
        {
            List<BPMDefintion> bpminfo = new List<BPMDefintion>();
            try
            {
                LORLARIA.Data.DLADOConnection dlADO = new LORLARIA.Data.DLADOConnection();
                DataTable tblBPMDefinition = new DataTable();
                // The data layer applies the filters and paging (jtPageSize rows from
                // jtStartIndex), and RecordCount is passed by reference for it to set.
                tblBPMDefinition = dlADO.GetAllProjectList(ClientID, LanguageID, VerticalId, LoginUserID, FilterText, jtPageSize, jtStartIndex, ProductID, ref RecordCount);
                // Field<T> with a non-nullable type such as long, int or Boolean throws on a
                // DBNull cell, so those columns must hold values in every row; string columns may
                // be null.
                bpminfo = tblBPMDefinition.AsEnumerable().Select(item => new BPMDefintion
                {
                    ID = item.Field<long>("ID"),
                    BPMName = item.Field<string>("BPMName"),
                    BPMDescription = item.Field<string>("BPMDescription"),
                    UserGroupDescription = item.Field<string>("UserGroupDescription"),
                    ParallelExecution = item.Field<Boolean>("ParallelExecution"),
                    ID_PI_UserGroup = item.Field<long>("ID_PI_UserGroup"),
                    ClientID_CH_tblclientBasic = item.Field<int>("ClientID_CH_tblclientBasic"),
                    PIServiceTypeId_PI_TblMasterServiceType = item.Field<int>("PIServiceTypeId_PI_TblMasterServiceType"),
                    Description = item.Field<string>("Description"),
                }).ToList();
                return bpminfo;
            }
            catch (WebFaultException<ExceptionContainer> ce)
            {
                // A WebFaultException<ExceptionContainer> is already a fault, so it goes out as is
                // rather than being wrapped again by the general handler.
                throw ce;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllBPMDefintion");
            }
        }

        #endregion
    }
}
