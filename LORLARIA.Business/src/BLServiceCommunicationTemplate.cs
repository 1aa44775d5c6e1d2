/*
 * Manages service communication templates, which tie a business vertical, condition field,
 * interval in days, email template and report template together. Saving loads any existing row by
 * ID; for a row not found it rejects duplicates by name and by criteria before adding, and found
 * rows are overwritten field by field. The paged list is fetched from the data layer and then
 * sorted in memory by the requested column. Deleting refuses a template that other records depend
 * on.
 */
using System;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using System.Text;
using System.ServiceModel.Web;
using LORLARIA.TranslationLayer;

namespace LORLARIA.Business
{
	public class BLServiceCommunicationTemplate : BaseBusiness
	{
		readonly IDLServiceCommunicationTemplate _iDLServiceCommunicationTemplate;

		public BLServiceCommunicationTemplate()
		{
			_iDLServiceCommunicationTemplate = new DLServiceCommunicationTemplate();
		}

		#region Service Communication Template

		/// <summary>
		/// Method to get Service Communicationby ID
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public ServiceCommunicationTemplate GetServiceCommunicationTemplate(long id)
		{
			return _iDLServiceCommunicationTemplate.GetServiceCommunication(id);
		}

		/// <summary>
		/// Method to Save Service Communication
		/// </summary>
		/// <param name="Servicecomm"></param>
		/// <returns></returns>
		public long SaveServiceCommunicationTemplate(ServiceCommunicationTemplate Servicecomm)
		{
			// The new instance is discarded at once; the lookup result decides whether an existing
			// row is being edited.
			PI_ServiceCommunicationTemplate _piSC = new PI_ServiceCommunicationTemplate();
			_piSC = _iDLServiceCommunicationTemplate.GetCommunicationById(Servicecomm.ID);
			// Duplicate checks run only when no row exists for the given ID; updates of a found
			// row skip them.
			if (_piSC == null)
			{
				_piSC = new PI_ServiceCommunicationTemplate();
				// A false result from CheckServiceCommunication is treated as already exists,
				// first for the notification name and then for the criteria, so a name clash is
				// reported before a criteria clash.
				if (!_iDLServiceCommunicationTemplate.CheckServiceCommunication(Servicecomm, "notificationname"))
				{
					throw CH.Business.ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_NotificationTxtExists", "Notification Type Already Exists"), "SaveServiceCommunicationTemplate");
				}
				if (!_iDLServiceCommunicationTemplate.CheckServiceCommunication(Servicecomm, "notificationcriteria"))
				{
					throw CH.Business.ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_NotificationCriteriaExists", "Notification Criteria Already Exists"), "SaveServiceCommunicationTemplate");
				}
			}

			_piSC.ID = Servicecomm.ID;
			_piSC.ID_BUSINESSVERTICALS = Servicecomm.ID_BUSINESSVERTICALS;
			_piSC.TemplateDescription = Servicecomm.TemplateDescription;
			_piSC.ConditionField = Servicecomm.ConditionField;
			_piSC.IntervalDays = Servicecomm.IntervalDays;
			_piSC.ID_PI_EmailTemplates = Servicecomm.ID_PI_EmailTemplates;
            _piSC.RelatorioTemplateId_CH_tblRelatorioTemplate = Servicecomm.RelatorioTemplateId_CH_tblRelatorioTemplate;
			// An entity type of 0 is stored as null rather than 0.
			_piSC.ID_PI_EntityType = Servicecomm.ID_PI_EntityType == 0? null : Servicecomm.ID_PI_EntityType;
			_piSC.Active = Servicecomm.Active;
			_piSC.IsResend = Servicecomm.IsResend;

			// Insert or update is chosen by the incoming ID, not by whether the lookup found a
			// row. Creation and modification stamps are copied from the caller, not generated
			// here.
			if (Servicecomm.ID > 0)
			{
				_piSC.ModifiedDate = Servicecomm.ModifiedDate;
				_piSC.ModifieidUserId = Servicecomm.ModifieidUserId;
				_iDLServiceCommunicationTemplate.Update(_piSC);
			}
			else
			{
				_piSC.CreatedDate = Servicecomm.CreatedDate;
				_piSC.CreatedUserId = Servicecomm.CreatedUserId;
				_iDLServiceCommunicationTemplate.Add(_piSC);
			}

			// For an insert this is whatever ID Add leaves on the object.
			return _piSC.ID;
		}

		/// <summary>
		/// Method to Get All Service Communication Notifications in Paging
		/// </summary>
		/// <param name="Search"></param>
		/// <param name="jtStartIndex"></param>
		/// <param name="jtPageSize"></param>
		/// <param name="jtSorting"></param>
		/// <param name="RecordCount"></param>
		/// <returns></returns>
		public List<ServiceCommunicationTemplate> GetAllNotificationListPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref Int64 RecordCount)
		{
			try
			{

				List<ServiceCommunicationTemplate> _scList = _iDLServiceCommunicationTemplate.GetAllNotificationListPaging(Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
				// Sorting happens after the data layer has applied paging, so it orders only the
				// rows of the current page. Any unrecognised string, including null, falls back to
				// TemplateDescription ascending.
				switch (jtSorting)
				{
					case "TemplateDescription ASC":
						_scList = _scList.OrderBy(a => a.TemplateDescription).ToList();
						break;
					case "TemplateDescription DESC":
						_scList = _scList.OrderByDescending(a => a.TemplateDescription).ToList();
						break;
					case "EmailTemplates ASC":
						_scList = _scList.OrderBy(a => a.EmailTemplates).ToList();
						break;
					case "EmailTemplates DESC":
						_scList = _scList.OrderByDescending(a => a.EmailTemplates).ToList();
						break;
					case "RelatorioTemplate ASC":
						_scList = _scList.OrderBy(a => a.RelatorioTemplate).ToList();
						break;
					case "RelatorioTemplate DESC":
						_scList = _scList.OrderByDescending(a => a.RelatorioTemplate).ToList();
						break;
					case "EntityType ASC":
						_scList = _scList.OrderBy(a => a.EntityType).ToList();
						break;
					case "EntityType DESC":
						_scList = _scList.OrderByDescending(a => a.EntityType).ToList();
						break;
					default:
						_scList = _scList.OrderBy(a => a.TemplateDescription).ToList();
						break;
				}

				return _scList;
			}
			catch (WebFaultException<ExceptionContainer> ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw ex;
			}


		}

		/// <summary>
		/// Delete Communication Templatye
		/// </summary>
		public bool DeleteCommunicationTemplate(int ClientID, int VerticalID, int LanguageID, long ID)
		{
			try
			{
				PI_ServiceCommunicationTemplate _piSC = new PI_ServiceCommunicationTemplate();
				_piSC = _iDLServiceCommunicationTemplate.GetCommunicationById(ID);
				// Not found covers both a null result and a row with ID 0 or less; both raise
				// Record not Found.
				if (_piSC != null && _piSC.ID > 0)
				{
					// Any positive dependency count blocks deletion. Only this message is
					// translated with the client, vertical and language IDs, which are otherwise
					// unused here.
					if (_iDLServiceCommunicationTemplate.CheckServiceTemplateDependencyRecord(_piSC.ID) > 0)
					{
						throw CH.Business.ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ServiceTemplateDependency", "Unable to Delete. It has dependency in in 'Job Completed'"), "DeleteCommunicationTemplate");
					}
					_iDLServiceCommunicationTemplate.DeleteCommunicationTemplate(ID);
					return true;
				}
				else
				{
					throw CH.Business.ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteCommunicationTemplate");
				}
			}
			catch (WebFaultException<ExceptionContainer> wex)
			{
				throw wex;
			}
			catch (Exception wex)
			{
				// WebFaultException<ExceptionContainer> passes through as is; every other
				// exception is wrapped by PIException with the method name.
				throw CH.Business.ExceptionContainer.PIException(wex, "DeleteCommunicationTemplate");
			}
		}

		#endregion
	}
}
