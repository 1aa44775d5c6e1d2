/*
 * Passes admin template and chart layout requests to a DLADOConnection data object and, for
 * template reads, maps the returned DataTable rows into AdminTemplate objects. Each method creates
 * its own DLADOConnection, so no state is shared between calls and no call order is required. A
 * WebFaultException<ExceptionContainer> is rethrown as it is. Any other exception is wrapped by
 * ExceptionContainer.PIException together with the method name.
 */
namespace LORLARIA.Business
{
    using Entity;
    using System;
    using Data;
    using System.ServiceModel.Web;
    using CH.Business;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Linq;

    public class BLAdminGraph
    {
        public bool CreateAndUpdateAdminTemplate(int moduleId, string moduleName, string html,string groupReportsType)
        {
            try
            {
                // Returns the data layer's result directly. No check of moduleId, html or
                // groupReportsType happens here.
                return new DLADOConnection().CreateAndUpdateAdminTemplate(moduleId, moduleName, html, groupReportsType); 
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                // The operation name is passed alongside the original exception when it is
                // wrapped, so the error carries which business call failed.
                throw CH.Business.ExceptionContainer.PIException(ex, "CreateAndUpdateAdminTemplate");
            }
        }

        public List<AdminTemplate> GetAdminTemplate(string loadType,int moduleId, string moduleName, string groupReportsType)
        {
            try
            {
                List<AdminTemplate> lstAdmin = new List<AdminTemplate>();
                DLADOConnection _DataAccessAIQ = new DLADOConnection();
                DataTable dtAdminTemplate = new DataTable();
                dtAdminTemplate = _DataAccessAIQ.GetAdminTemplate(loadType, moduleId, moduleName, groupReportsType);
                // When the query returns no rows, the empty list created above is returned rather
                // than null.
                if (dtAdminTemplate.Rows.Count > 0)
                {
                    // Each row becomes one AdminTemplate, and the "HTML" column fills HtmlText. A
                    // DBNull column becomes an empty string or 0. ModuleId goes through
                    // Convert.ToInt16, so a stored value above 32767 throws OverflowException,
                    // which the general catch then wraps.
                    lstAdmin = dtAdminTemplate.AsEnumerable().Select(row => new AdminTemplate
                    {
                         ModuleName = row["ModuleName"] != DBNull.Value ? Convert.ToString(row["ModuleName"]) : "",
                          ModuleId = row["ModuleId"] != DBNull.Value ? Convert.ToInt16(row["ModuleId"]) : 0,
                          HtmlText = row["HTML"] != DBNull.Value ? Convert.ToString(row["HTML"]) : "",
                        GroupReportsType= row["GroupReportsType"] != DBNull.Value ? Convert.ToString(row["GroupReportsType"]) : ""
                         
                    }).ToList();
                }
                return lstAdmin;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAdminTemplate");
            }
        }

        
        public bool UpdateChartCategory(string chartId, int width, int xPos, int yPos)
        {
            try
            {
                // Width and position values are forwarded unchanged, and the returned boolean
                // comes straight from the data layer.
                return new DLADOConnection().UpdateChartCategory(chartId, width, xPos, yPos);
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "UpdateChartCategory");
            }
        }
    }
}
