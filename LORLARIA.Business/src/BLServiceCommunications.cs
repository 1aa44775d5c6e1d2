/*
 * Records outgoing service communications and sends contract-asset notification emails.
 * SendNotificationMailRecords is the main path: it loads a communication template, opens a job
 * record, and narrows the requested contract assets to those that the template's condition and
 * interval currently select. For each of those it saves a communication row, generates a letter
 * attachment, builds field name and value pairs with GetContractMailDataSource and sends the mail.
 * Each row moves from status N to C once its mail has gone, and the job is closed with counts and
 * a status. SaveServiceCommunication is a separate single-row insert or update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LORLARIA.Entity;
using LORLARIA.Data;
using CH.Business;
using LORLARIA.Business;

namespace LORLARIA.Business
{
	public class BLServiceCommunications : BaseBusiness
	{
		readonly IDLServiceCommunications _iDLServiceCommunications;

		public BLServiceCommunications()
		{
			_iDLServiceCommunications = new DLServiceCommunications();
		}

		#region Service Communication

		/// <summary>
		/// Method to get Service Communicationby ID
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public List<ServiceCommunicationTemplate> GetServiceCommunication(long id)
		{
			return null;
		}

		/// <summary>
		/// Method to Save Service Communication
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="userId"></param>
		/// <param name="serviceComm"></param>
		/// <returns></returns>
		public long SaveServiceCommunication(int clientId, int userId, ServiceCommunication serviceComm)
		{
			// The existing row is looked up by ID. When none is found a new object is used, and
			// the same ID decides below between Update and Add.
			PI_ServiceCommunication _piSC = new PI_ServiceCommunication();
			_piSC = _iDLServiceCommunications.GetServiceCommunicationbyId(serviceComm.ID);
			if (_piSC == null)
			{
				_piSC = new PI_ServiceCommunication();
			}

			_piSC.ID = serviceComm.ID;
			_piSC.ID_PI_Entity = serviceComm.ID_PI_Entity;
			_piSC.ID_PI_ContractMaster = serviceComm.ID_PI_ContractMaster;
			_piSC.Mail_ID_TblMail = serviceComm.Mail_id_tblMail;
			_piSC.NotificationFrom = serviceComm.NotificationFrom;
			_piSC.NotificationType = serviceComm.NotificationType;
			// CommunicationDate is always overwritten with the client's current time from
			// GetCurrentDateTime, ignoring any value on serviceComm.
			_piSC.CommunicationDate = GetCurrentDateTime(clientId);
			_piSC.CommunicationType = serviceComm.CommunicationType;
			_piSC.IsViewed = serviceComm.IsViewed;
			_piSC.Status = serviceComm.Status;

			// Modified stamps are set on update and created stamps on insert, both from the userId
			// argument and the client's current time.
			if (_piSC.ID > 0)
			{
				_piSC.ModifiedDate = GetCurrentDateTime(clientId);
				_piSC.ModifiedUserId = userId;
				_iDLServiceCommunications.Update(_piSC);
			}
			else
			{
				_piSC.CreatedDate = GetCurrentDateTime(clientId);
				_piSC.CreatedUserId = userId;
				_iDLServiceCommunications.Add(_piSC);
			}

			// After Add, this is whatever ID the data layer leaves on the object.
			return _piSC.ID;
		}

		/// <summary>
		/// Method to Save Service Communication Records
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="userId"></param>
		/// <param name="serviceTemplateId"></param>
		public bool SendNotificationMailRecords(int clientId, int verticalId, int languageId, int userId, List<long> contractAssetIds, long serviceTemplateId)
		{
			try
			{
				long jobCommID = 0;

				// get service template entity for relatorio templateID, email template ID, condition type and interval days
				ServiceCommunicationTemplate _serviceTemplate = new BLServiceCommunicationTemplate().GetServiceCommunicationTemplate(serviceTemplateId);

				// With no requested IDs or no template, the method does nothing and still returns
				// true.
				if (contractAssetIds.Count > 0 && _serviceTemplate != null)
				{
					// Create New Jobs Completed entity
					jobCommID = new BLJobsCompleted().SaveJobCompleted(clientId, userId, serviceTemplateId, JobType.ServiceCommunication);

					// A job ID of 0 means the job record was not created, and nothing is sent.
					if (jobCommID == 0)
					{
						throw CH.Business.ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, "msg_CreateServiceCommunicationTemplate", "Please create service communication template"), "SendNotificationMailRecords");
					}

					//get contract assets list based on service template type and interval days
					BLContractAssets _blContractAssets = new BLContractAssets();
					// The template's condition and interval pick the eligible assets, and IsResend
					// defaults to false when null. The result is then intersected with the
					// caller's IDs, so requested IDs that are not eligible are simply skipped.
					List<ContractAssets> _contractAssetsList = _blContractAssets.GetEmailNotificationsList(clientId, verticalId, languageId, userId, serviceTemplateId, _serviceTemplate.ConditionField, _serviceTemplate.IntervalDays, _serviceTemplate.IsResend.GetValueOrDefault(false)).Where(a => contractAssetIds.Contains(a.ID)).ToList();

					// Counts assets whose mail call completed and whose row was updated.
					int successCount = 0;

					// iterate contract assets and send mail
					foreach (ContractAssets _contractAsset in _contractAssetsList)
					{
						// Save a record in ServiceCommunications table with status as N i.e NEW and notifcation From as Immediate
						PI_ServiceCommunication _piSrC = new PI_ServiceCommunication();
						// ID 0 marks a new row for Add; ID_PI_Jobs_Completed links the row to the
						// job opened above.
						_piSrC.ID = 0;
						_piSrC.ID_PI_Jobs_Completed = jobCommID;
						_piSrC.ID_PI_Entity = _contractAsset.ProducerID;
						_piSrC.ID_PI_ContractAssets = _contractAsset.ID;
						_piSrC.ID_PI_ContractMaster = _contractAsset.ID_PI_ContractMaster;
						_piSrC.ID_PI_EmailTemplates = _serviceTemplate.ID_PI_EmailTemplates;
						_piSrC.RelatorioTemplateId_CH_tblRelatorioTemplate = _serviceTemplate.RelatorioTemplateId_CH_tblRelatorioTemplate;
						_piSrC.ID_PI_Jobs_Completed = jobCommID;
						_piSrC.CreatedDate = GetCurrentDateTime(clientId);
						_piSrC.CreatedUserId = userId;
						_piSrC.NotificationFrom = "BO_IMMEDIATE";
						_piSrC.NotificationType = "N";
						_piSrC.CommunicationDate = GetCurrentDateTime(clientId);
						_piSrC.CommunicationType = "E";
						// Status N is the state before sending; it changes to C only after the
						// mail call returns.
						_piSrC.Status = "N";

						
						// A failure for one asset, whether in saving, letter generation or
						// mailing, is caught here so the loop continues. A row already added keeps
						// status N.
						try
						{
						_iDLServiceCommunications.Add(_piSrC);

						// Only rows that received an ID are processed further; otherwise the asset
						// is neither sent nor counted.
						if (_piSrC.ID > 0)
						{

							long mailID = 0;


							// Create Attachment letter
							string attachmentFileLocation = new BLPIReportGeneration().GenerateContractAssetLetters(clientId, verticalId, languageId, _contractAsset.ID, _serviceTemplate.RelatorioTemplateId_CH_tblRelatorioTemplate.GetValueOrDefault(), _contractAsset.LicenseNumber);
							
							// Prepare the Data Source for Mail
							List<EmailDataSource> dataSourceLst = GetContractMailDataSource(clientId, _contractAsset.ID);

							// Sent with the producer's entity ID and the template's email template
							// ID, each defaulting to 0 when null, plus the generated attachment
							// path.
							mailID = new EmailBusiness().SendContractNotificationsMails(clientId, _piSrC.ID_PI_Entity.GetValueOrDefault(0), _piSrC.ID_PI_EmailTemplates.GetValueOrDefault(0), dataSourceLst, attachmentFileLocation);
							_piSrC.Mail_ID_TblMail = mailID;
							_piSrC.Status = "C";

							_iDLServiceCommunications.Update(_piSrC);
							successCount++;
						}
						}
						catch (Exception)
						{
							// The asset is not counted as a success; the remaining assets are still processed.
						}

					}

					JobsCompleted _jobCompleted = new JobsCompleted();

					_jobCompleted.ID = jobCommID;
					// InspectionCount is the number of requested IDs, not the number of eligible
					// assets, so an unselected asset makes the job an error. For example, 5
					// requested IDs with 3 eligible and all 3 sent gives SuccessCount 3 and
					// JobStatus E.
					_jobCompleted.InspectionCount = contractAssetIds.Count;
					_jobCompleted.JobEndDateTime = GetCurrentDateTime(clientId);
					_jobCompleted.SuccessCount = successCount;
					if (contractAssetIds.Count == successCount)
					{
						_jobCompleted.JobStatus = "C";
					}
					else
					{
						_jobCompleted.JobStatus = "E";
					}

					// Closes the job record with end time, counts and status.
					jobCommID = new BLJobsCompleted().UpdateJobsCompleted(_jobCompleted);
				}
				return true;
		}
		catch (Exception ex)
		{
			throw ex;
		}
		}

		/// <summary>
		/// Method to Get Contracts Mail Data Source
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="contractAssetId"></param>
		public List<EmailDataSource> GetContractMailDataSource(int clientId, long contractAssetId)
		{
			// Builds a list of 16 field name and value pairs from the contract asset, in a fixed
			// order. Some names differ from the asset property they read, such as
			// CertificationLevel from CertificationCode and Seal from AssetSeals.
			ContractAssets _asset = new BLContractAssets().GetContractAssetsbyID(contractAssetId);
			
			List<EmailDataSource> dataSourceList = new List<EmailDataSource>();
			EmailDataSource _dataSource = new EmailDataSource();

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "ClientName";
			_dataSource.FieldValue = _asset.ClientName;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "ProducerName";
			_dataSource.FieldValue = _asset.ProducerName;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "ProducerContactName";
			_dataSource.FieldValue = _asset.ProducerContactName;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "CommercialName";
			_dataSource.FieldValue = _asset.CommercialName;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "ContractName";
			_dataSource.FieldValue = _asset.ContractName;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "ContractNumber";
			_dataSource.FieldValue = _asset.ContractNumber;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "CertificationLevel";
			_dataSource.FieldValue = _asset.CertificationCode;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "ContractValidFrom";
			if (_asset.SignatureDate.HasValue)
			{
				// Dates use a day, month, four-digit-year pattern where the slash is the current
				// culture's date separator. A missing date gives an empty string rather than
				// dropping the field.
				_dataSource.FieldValue = string.Format("{0:dd/MM/yyyy}", _asset.SignatureDate.Value);
			}
			else
			{
				_dataSource.FieldValue = string.Empty;
			}
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "ContractValidTo";
			if (_asset.ContractToDate.HasValue)
			{
				_dataSource.FieldValue = string.Format("{0:dd/MM/yyyy}", _asset.ContractToDate.Value);
			}
			else
			{
				_dataSource.FieldValue = string.Empty;
			}
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "SealRemovalDate";
			if (_asset.SealRemovalDate.HasValue)
			{
				_dataSource.FieldValue = string.Format("{0:dd/MM/yyyy}", _asset.SealRemovalDate.Value);
			}
			else
			{
				_dataSource.FieldValue = string.Empty;
			}
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "AssetDescription";
			_dataSource.FieldValue = _asset.AssetDescription;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "AssetCode";
			_dataSource.FieldValue = _asset.AssetCode;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "AssetLicenseNumber";
			_dataSource.FieldValue = _asset.LicenseNumber;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "AssetCategory";
			_dataSource.FieldValue = _asset.AssetCategory;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "Brand";
			_dataSource.FieldValue = _asset.Brand;
			dataSourceList.Add(_dataSource);

			_dataSource = new EmailDataSource();
			_dataSource.FieldName = "Seal";
			_dataSource.FieldValue = _asset.AssetSeals;
			dataSourceList.Add(_dataSource);

			return dataSourceList;
		}

		#endregion
	}
}
