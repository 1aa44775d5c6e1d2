/*
 * Business-layer operations for attribute records, entity and object lists, and PDF report
 * exports, built on DLADOConnection, BLAttributes and BLDynamicList. The read methods take a
 * DataTable from the data layer and rename each column from an attribute's ColumnName_Text to its
 * ColumnName. SaveAttributeValues goes the other way: it turns ColumnName-keyed values into
 * SqlParameters named after ColumnName_Text, checks mandatory and unique rules, converts each
 * value by its data type, and writes or deletes image files. GetAllObject and
 * GetGenericReportExportToPDFFO assemble lists of BLListFilterColumns whose ColumnValue holds
 * ready SQL condition text. ExportIncidentReport renders HTML to a page-numbered PDF in a temp
 * folder and returns its URL. WebFaultException passes up unchanged; other exceptions are
 * rethrown, wrapped, or translated when they carry the configuration-issue message.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LORLARIA.Data;
using static LORLARIA.Data.BaseData;
using AttributeFamily = LORLARIA.Data.BaseData.AttributeFamily;
using LORLARIA.Entity;
using CH.Business;
using System.Linq;
using System.Threading;
using LORLARIA.WordReport;
using TheArtOfDev.HtmlRenderer.PdfSharp;
using System.Configuration;
using System.IO;
using System.Web;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using static LORLARIA.Data.BaseData.Enumeration;
using static LORLARIA.Data.BaseData.Constants;

#endregion

namespace LORLARIA.Business
{
    public partial class BLADOConnection : BaseBusiness
    {
        /// <summary>
        /// Loads the attribute-value rows for one id and renames every column whose name equals an
        /// attribute's ColumnName_Text to that attribute's ColumnName. Callers therefore see the
        /// same keys that SaveAttributeValues matches on. A column with no matching attribute keeps
        /// its data-layer name. If two attributes share a ColumnName_Text, Find returns the first
        /// in list order.
        /// </summary>
        public DataTable GetAttributeValuesbyId(int clientId, int languageId, int verticalId,
                                                AttributeFamily attFamily, long id,long attributesFamilyId,int objectGroupID)
        {
            try
            {
                DLADOConnection dl = new DLADOConnection();
                DataTable dt = new DataTable();
                BLAttributes bl = new BLAttributes();

                // The data layer takes attributesFamilyId before id, the reverse of this method's
                // own parameter order.
                dt = dl.GetAttributeValuesbyId(clientId, languageId, verticalId, attFamily, attributesFamilyId, id);
                AttributeList lstAtt = new AttributeList();
                // Only Static columns are listed, narrowed by family and object group, so the
                // renaming here uses the same attribute set that SaveAttributeValues uses.
                lstAtt = bl.GetAttributeList(clientId, languageId, verticalId, attFamily, AttributeColumnType.Static, attributesFamilyId,objectGroupID, true);

                foreach (DataColumn col in dt.Columns)
                {
                    // Renaming a column to a name already present in the table makes DataTable
                    // throw DuplicateNameException, which the general catch rethrows.
                    var att = lstAtt.lstAttribute.Find(a => a.ColumnName_Text == col.ColumnName);
                    if (att != null)
                    {
                        col.ColumnName = att.ColumnName;
                    }
                }

                return dt;

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                // The two catches only separate fault exceptions from others; both rethrow what
                // they caught.
                throw fe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same renaming as GetAttributeValuesbyId, but the data layer receives the ids string as
        /// given, with no parsing here.
        /// </summary>
        public DataTable GetAttributeValuesbyIds(int clientId, int languageId, int verticalId,
                                               AttributeFamily attFamily, string ids)
        {
            try
            {
                DLADOConnection dl = new DLADOConnection();
                DataTable dt = new DataTable();
                BLAttributes bl = new BLAttributes();

                dt = dl.GetAttributeValuesbyId(clientId, languageId, verticalId, ids);
                AttributeList lstAtt = new AttributeList();
                // Family id and object group are both 0 here, so the attribute list is not
                // narrowed by family or group the way the single-id read is.
                lstAtt = bl.GetAttributeList(clientId, languageId, verticalId, attFamily, AttributeColumnType.Static, 0, 0,true);
                foreach (DataColumn col in dt.Columns)
                {
                    var att = lstAtt.lstAttribute.Find(a => a.ColumnName_Text == col.ColumnName);
                    if (att != null)
                    {
                        col.ColumnName = att.ColumnName;
                    }
                }
                return dt;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Loads rows by entity id and applies the same ColumnName_Text to ColumnName renaming.
        /// </summary>
        public DataTable GetAttributeValuesbyEntityId(int clientId, int languageId, int verticalId,
                                               AttributeFamily attFamily, long id)
        {
            try
            {
                DLADOConnection dl = new DLADOConnection();
                DataTable dt = new DataTable();
                BLAttributes bl = new BLAttributes();

                // The attFamily argument is not passed to the data layer; it is only used to
                // choose which attributes drive the renaming.
                dt = dl.GetAttributeValuesbyEntityId(clientId, languageId, verticalId, id);
                AttributeList lstAtt = new AttributeList();
                lstAtt = bl.GetAttributeList(clientId, languageId, verticalId, attFamily, AttributeColumnType.Static,0,0, true);

                foreach (DataColumn col in dt.Columns)
                {
                    var att = lstAtt.lstAttribute.Find(a => a.ColumnName_Text == col.ColumnName);
                    if (att != null)
                    {
                        col.ColumnName = att.ColumnName;
                    }
                }

                return dt;

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Passes straight through to the data layer, which also fills recordCount through the ref
        /// parameter. No column renaming happens on this path.
        /// </summary>
        public DataTable GetAttributeValuesPaging(int clientId, int languageId, int verticalId, string filterCondition, AttributeFamily attFamily,
            int pageSize, Int32 pageIndex, ref Int64 recordCount)
        {
            try
            {
                DLADOConnection dl = new DLADOConnection();
                return dl.GetAttributeValuesPaging(clientId, languageId, verticalId, filterCondition, attFamily, pageSize, pageIndex, ref recordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                // A message equal to the configuration-issue constant is replaced by its
                // translated text, using the English sentence as fallback. Any other non-empty
                // message is wrapped with this method's name. An exception with an empty message
                // is rethrown as is.
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId,
                        CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAttributeValuesPaging");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAttributeValuesPaging");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }
        /// <summary>
        /// Pass-through to the data layer's static uniqueness check; the returned count is not
        /// interpreted here.
        /// </summary>
        public Int64 CheckStaticAttributeUniqueValue(int clientId, int languageId, int verticalId, AttributeFamily attFamily,
          List<CustomDictionary> lstAttributeValues, string columnName, string columnValue)
        {
            try
            {
                DLADOConnection dl = new DLADOConnection();
                return dl.CheckStaticAttributeUniqueValue(clientId, languageId, verticalId, attFamily, lstAttributeValues, columnName, columnValue);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns each key/value entry into one SqlParameter and saves them all in a single
        /// data-layer call. A key that matches an attribute's ColumnName is validated and converted
        /// by that attribute's DataType and named "@" plus its ColumnName_Text. A key with no match
        /// is passed raw as "@" plus the key. Any failed check throws before the data layer is
        /// called, although image files may already have been written or deleted by then.
        /// </summary>
        public Int64 SaveAttributeValues(int clientId, int languageId, int verticalId, AttributeFamily attFamily,
            List<CustomDictionary> lstAttributeValues, Int64 attributesFamilyId, int objectGroupID)
        {
            try
            {
                BLAttributes bl = new BLAttributes();
                List<SqlParameter> inPutParam = new List<SqlParameter>();
                SqlParameter objParam;
                AttributeList lstAtt = new AttributeList();
                LORLARIA.Entity.Attribute objAtt;
                // The image content and file name are declared outside the loop and are not reset
                // per entry, so values set while handling one "I" attribute are still set when a
                // later "I" attribute is processed.
                string strImageByteArray = string.Empty;
                string strFileName = string.Empty;
                DLADOConnection dl = new DLADOConnection();
              
                // Uses the same Static, family and object-group filter as GetAttributeValuesbyId,
                // so the keys callers read back are the keys matched here.
                lstAtt = bl.GetAttributeList(clientId, languageId, verticalId, attFamily, AttributeColumnType.Static, attributesFamilyId, objectGroupID,true);
                //CheckDynamicAttributeUniqueValue
                foreach (CustomDictionary attValue in lstAttributeValues)
                {
                    
                    objParam = new SqlParameter();
                    objAtt = lstAtt.lstAttribute.Find(a => a.ColumnName == attValue.Key);
                    if (objAtt != null)
                    {
                        // The uniqueness check runs only when UniqueValue is explicitly true and a
                        // value is present. It uses the database column name and the value's
                        // string form, and any result above zero aborts the whole save.
                        if (objAtt.UniqueValue != null && objAtt.UniqueValue == true && attValue.Value != null)
                        {
                            if (dl.CheckDynamicAttributeUniqueValue(clientId, languageId, verticalId, attFamily, attributesFamilyId,
                                                                    null, lstAttributeValues, objAtt.ColumnName_Text, attValue.Value.ToString()) > 0)
                            {
                                throw ExceptionContainer.PIException(objAtt.DisplayText + " " + GetTranslationString(clientId,
                                    verticalId, languageId, "msg_DuplicateEntry", " is duplicate. Please introduce new value."), "SaveAttributeValues");
                            }
                        }
                        objParam.ParameterName = "@" + objAtt.ColumnName_Text;
                        // A mandatory attribute yields a non-nullable parameter; every other
                        // attribute yields a nullable one.
                        objParam.IsNullable = !objAtt.Mandatory;
                        //IF MANDATORY IS TRUE CHECKS FIRST
                        if (objAtt.Mandatory)
                        {
                            // string data type checking
                            if (objAtt.DataType == "T")
                            {
                                // Convert.ToString(null) returns an empty string, so null and ""
                                // both fail. A value made only of spaces passes here and is later
                                // saved as an empty string after the trim in the default branch.
                                if (string.IsNullOrEmpty(Convert.ToString(attValue.Value)))
                                {
                                    

                                    throw ExceptionContainer.PIException(objAtt.DisplayText + " " + GetTranslationString(clientId, 
                                        verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveAttributeValues");
                                }
                            }
                            // Date data type checking
                            if (objAtt.DataType == "D")
                            {
                                // Only null fails for dates; an empty string passes here and
                                // becomes DBNull further down.
                                if (attValue.Value == null)
                                {
                                    throw ExceptionContainer.PIException(objAtt.DisplayText + " " + GetTranslationString(clientId,
                                        verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveAttributeValues");
                                }
                            }
                            // Numeric data type checking
                            if (objAtt.DataType == "N")
                            {
                                // Convert.ToDecimal uses the current culture. A value such as
                                // "0.00" converts to zero and is rejected, and an empty string
                                // throws a FormatException instead of the mandatory message.
                                if (attValue.Value == null || Convert.ToDecimal(attValue.Value) == Decimal.Zero)
                                {
                                    throw ExceptionContainer.PIException(objAtt.DisplayText + " " + GetTranslationString(clientId, 
                                        verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveAttributeValues");
                                }
                            }
                            // lookup data type checking
                            if (objAtt.DataType == "L")
                            {
                                if (attValue.Value == null || Convert.ToInt64(attValue.Value) == 0)
                                {
                                    throw ExceptionContainer.PIException(objAtt.DisplayText + " " + GetTranslationString(clientId, 
                                        verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveAttributeValues");
                                }
                            }
                            // boolean data type checking
                            if (objAtt.DataType == "B")
                            {
                                // Convert.ToBoolean accepts "True" and "False" in any letter case;
                                // other text throws a FormatException.
                                if (attValue.Value == null || Convert.ToBoolean(attValue.Value) == false)
                                {
                                    throw ExceptionContainer.PIException(objAtt.DisplayText + " " + GetTranslationString(clientId, 
                                        verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveAttributeValues");
                                }
                            }

                            if (objAtt.DataType == "I")
                            {
                                if (string.IsNullOrEmpty(Convert.ToString(attValue.Value)))
                                {                       
                                                   

                                    throw ExceptionContainer.PIException(objAtt.DisplayText + " " + GetTranslationString(clientId, 
                                        verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveAttributeValues");
                                }
                               
                            }
                        }
                        //THEN CHECK DATE,NUMERIC,LOOKUP   TO SET UP NULL VALUE
                        if (objAtt.DataType == "D")
                        {
                            // A non-empty date is tried against three exact formats in order, and
                            // the first one that matches wins. With a short date pattern of
                            // "dd/MM/yyyy", the attempts are "dd/MM/yyyy", then "dd/MM/yyyy
                            // HH:mm:ss", then "dd/MM/yyyy h:mm:ss tt".
                            if (attValue.Value != null && !string.IsNullOrEmpty(attValue.Value.ToString()))
                            {

                                // accept date in short date pattern or short date pattern with time in 24hr or 12hr format
                                string strDate = attValue.Value.ToString();
                                DateTime dateData;
                                // The pattern comes from the current thread culture, but the text
                                // is parsed with InvariantCulture, so an "tt" designator must be
                                // the invariant AM or PM.
                                if (DateTime.TryParseExact(strDate, Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.InvariantCulture,
                                    System.Globalization.DateTimeStyles.None, out dateData))
                                {
                                    objParam.Value = dateData;
                                }
                                else if (DateTime.TryParseExact(strDate, Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern+ " HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture,
                                   System.Globalization.DateTimeStyles.None, out dateData))
                                {
                                    objParam.Value = dateData;
                                }
                                else if (DateTime.TryParseExact(strDate, Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + " h:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture,
                                   System.Globalization.DateTimeStyles.None, out dateData))
                                {
                                    objParam.Value = dateData;
                                }
                                else
                                {
                                    // No format matched, so the raw text is appended to the
                                    // translated message to show what was rejected.
                                    throw ExceptionContainer.PIException(GetTranslationString(clientId,
                                        verticalId, languageId, "msg_InvalidDateFormat", "Invalid Date Format.")+" "+ strDate, "SaveAttributeValues");
                                }
                            }
                            else
                            {
                                // DBNull carries no type, so the SQL type is set explicitly for
                                // each null parameter in this method.
                                objParam.SqlDbType = SqlDbType.DateTime;
                                objParam.Value = DBNull.Value;
                            }
                        }
                        else if (objAtt.DataType == "N")
                        {
                            if (attValue.Value != null && !string.IsNullOrEmpty(attValue.Value.ToString()))
                            {
                                objParam.Value = Convert.ToDecimal(attValue.Value.ToString());
                            }
                            else
                            {
                                objParam.SqlDbType = SqlDbType.Decimal;
                                objParam.Value = DBNull.Value;
                            }
                        }
                        else if (objAtt.DataType == "L")
                        {
                            // A lookup is stored as null when it is missing, empty or the exact
                            // string "0". This lets an unselected lookup save as DBNull instead of
                            // id 0.
                            if (attValue.Value != null && !string.IsNullOrEmpty(attValue.Value.ToString()) && attValue.Value.ToString() != "0")
                            {
                                objParam.Value = Convert.ToInt64(attValue.Value.ToString());
                            }
                            else
                            {
                                objParam.SqlDbType = SqlDbType.BigInt;
                                objParam.Value = DBNull.Value;
                            }
                        }
                       

                        else if (objAtt.DataType == "I")
                        {
                            //Pass the same file path to proc in case of image updation
                            var FilePath = lstAttributeValues.Where(a => a.Key.Contains("ImageName")).FirstOrDefault();
                            // A present value is treated as base64 image content. If a non-empty
                            // entry whose key contains "ImageName" exists, that name is reused so
                            // the existing file is overwritten. Otherwise a new GUID name ending
                            // in ".gif" is generated. The ImageName entry is the first such key in
                            // the whole list, not one tied to this attribute.
                            if (attValue.Value != null && !string.IsNullOrEmpty(attValue.Value.ToString()))
                            {
                               
                                if (FilePath != null && !string.IsNullOrEmpty(FilePath.Value.ToString()))
                                {
                                   strImageByteArray=attValue.Value.ToString();
                                    objParam.Value = FilePath.Value;
                                    strFileName = objParam.Value.ToString();
                                }
                                else
                                {
                                    strImageByteArray = attValue.Value.ToString();
                                    objParam.Value = string.Format("{0}.{1}", Guid.NewGuid(), "gif");                                  
                                    strFileName = objParam.Value.ToString();
                                }                                
                            }
                            else
                            {

                                // With no image content the column is saved as null, but an
                                // existing ImageName is remembered so the file is deleted below.
                                if (FilePath != null && !string.IsNullOrEmpty(FilePath.Value.ToString()))
                                {
                                    strFileName = FilePath.Value.ToString();
                                }
                                
                                   
                                
                                objParam.SqlDbType = SqlDbType.NVarChar;
                                objParam.Value = DBNull.Value;                               
                            }

                            // Convert.FromBase64String throws a FormatException on text that is
                            // not valid base64, which aborts the save. FileMode.Create replaces
                            // any file of the same name. The file is written before the data-layer
                            // save runs, so it stays even if that save later throws.
                            if (strFileName != string.Empty && strImageByteArray != string.Empty)
                            {
                                //Generate Image File
                                byte[] btImage = Convert.FromBase64String(strImageByteArray);                               
                                BinaryWriter bnwriter = new BinaryWriter(File.Open(GetImageFilePath(strFileName), FileMode.Create));
                                bnwriter.Write(btImage);
                                bnwriter.Close();
                            }
                            else if (strFileName != string.Empty)
                            {
                                // A file name with no content means the image was cleared, so its
                                // file is removed when present.
                                string strPath = GetImageFilePath(strFileName);
                                if (File.Exists(strPath))
                                    File.Delete(strPath);
                                    
                            }


                        }

                        else
                        {
                            // For every other type, text is trimmed and null becomes an empty
                            // string rather than DBNull.
                            if (attValue.Value != null)
                            {
                                // trim any space in user entered data
                                objParam.Value = attValue.Value.ToString().Trim();
                            }
                            else
                            {
                                objParam.Value = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // Keys that match no attribute skip every validation and conversion, and
                        // their value is passed untouched.
                        objParam.ParameterName = "@" + attValue.Key;
                        objParam.Value = attValue.Value;
                    }
                    // Entries are excluded by parameter name, so both raw ImageName keys and any
                    // attribute whose ColumnName_Text contains "ImageName" are left out. They only
                    // supply the file name used in the image branch.
                    if(! objParam.ParameterName.Contains("ImageName"))
                    {
                        inPutParam.Add(objParam);
                    }
                    
                }
                // Only the family id travels with the parameters; objectGroupID served only to
                // select the attribute list.
                return dl.SaveAttributeValues(clientId, languageId, verticalId, attFamily, attributesFamilyId, inPutParam);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rejects null or empty names, names with any invalid file-name character (the list
        /// includes directory separators), and "." or "..". Because of this, a name containing a
        /// slash never reaches the file system.
        /// </summary>
        private static string GetImageFilePath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || fileName == "." || fileName == "..")
            {
                throw ExceptionContainer.PIException("Invalid file name.", "SaveAttributeValues");
            }
            // The file name is appended directly to the image folder string returned by Utilities,
            // with no separator added here.
            return LORLARIA.WordReport.Utilities.GetFileType(LORLARIA.WordReport.Utilities.FileType.Img, false) + fileName;
        }
        /// <summary>
        /// Pass-through delete; the boolean result comes unchanged from the data layer.
        /// </summary>
        public bool DeleteAttributeValue(int clientId, int languageId, int verticalId, AttributeFamily attFamily, Int64 attributesFamilyId, Int64 id)
        {
            try
            {
                DLADOConnection dl = new DLADOConnection();
                return dl.DeleteAttributeValue(clientId, languageId, verticalId, attFamily, attributesFamilyId, id);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pass-through paged entity read. recordCount is filled by the data layer, and errors are
        /// mapped the same way as in GetAttributeValuesPaging.
        /// </summary>
        public DataTable GetAllEntity(int clientId, int languageId, int verticalId, int IsUserEntity, int UserID, string filterCondition,
           int pageSize, Int32 pageIndex, long orgHierarchyId, ref Int64 recordCount)
        {
            try
            {
                DLADOConnection dl = new DLADOConnection();
                return dl.GetAllEntity(clientId, languageId, verticalId, IsUserEntity, UserID, filterCondition, pageSize, pageIndex,orgHierarchyId,ref recordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId,
    CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllEntity");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllEntity");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }
        /// <summary>
        /// Builds filter entries for the "OBJECTLIST" dynamic list and returns the first table of
        /// the paged result. Every entry has DataType "X" and condition IN, and its ColumnValue
        /// holds finished SQL condition text rather than a bare value.
        /// </summary>
        public DataTable GetAllObject(int clientId, int languageId, int verticalId, int IsUserEstablishment, int UserID, long entityId, long ObjectId, string StartDate, string EndDate, string filterCondition,
           int pageSize, Int32 pageIndex, ref Int64 recordCount, long organisationId)
        {
            try
            {
                List<BLListFilterColumns> lstBLListFilterColumns = new List<BLListFilterColumns>();
                BLListFilterColumns obj = new BLListFilterColumns();             

                // Convert.ToDateTime parses with the current culture. The result is rewritten as
                // zero-padded year/month/day to line up with CONVERT style 111 in the date filter,
                // so a string BETWEEN follows date order.
                if (!string.IsNullOrEmpty(StartDate) ) StartDate =string.Format("{0:yyyy/MM/dd}",Convert.ToDateTime(StartDate));
                if (!string.IsNullOrEmpty(EndDate) ) EndDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(EndDate));

                string strListName = "OBJECTLIST";

                // The user-establishment condition is always added, whatever the other arguments.
                obj.DataType = "X";
                obj.ColumnName = "IsUserEstablishment";
                obj.ColumnValue = "IsUserEstablishment = " + IsUserEstablishment;
                obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
                lstBLListFilterColumns.Add(obj);

                // Entity and object filters are added only for ids above zero, so 0 or a negative
                // id means no filter.
                if (entityId > 0)
                {
                    obj = new BLListFilterColumns();

                    obj.DataType = "X";
                    
                    
                    obj.ColumnName = "EN.ID";
                    obj.ColumnValue = "EN.ID = " + entityId;
                  
                    obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
                    lstBLListFilterColumns.Add(obj);
                }
                if (ObjectId > 0)
                {
                    obj = new BLListFilterColumns();

                    obj.DataType = "X";
                   
                  
                     obj.ColumnName = "ES.ID";
                    obj.ColumnValue = "ES.ID = " + ObjectId;
                  
                    obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
                    lstBLListFilterColumns.Add(obj);
                }
                // The date range is applied only when both dates are given; one date on its own is
                // ignored.
                if (!string.IsNullOrEmpty(StartDate) && !string.IsNullOrEmpty(EndDate))
                {
                    obj = new BLListFilterColumns();
                    obj.DataType = "X";
                    obj.ColumnName = "ES.CreationDate";
                    obj.ColumnValue = " CONVERT(varchar(10),ES.CreationDate, 111) Between '" + StartDate + "' AND '" + EndDate + "'";
                    obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
                    lstBLListFilterColumns.Add(obj);
                }
                // Expands the organisation into itself plus all of its descendants. Objects are
                // then kept when OH.ID is reachable through pi_orgaccess from any of those nodes.
                if (organisationId > 0)
                {
                    List<long?> lstIds = new List<long?>();

                    using (pidevEntities objpidevEntities = new pidevEntities())
                    {
                        // The whole PI_OrgHierarchy table is loaded into memory, and
                        // RecursiveChild then walks it.
                        List<PI_OrgHierarchy> objBack = RecursiveChild(objpidevEntities.PI_OrgHierarchy.Select(branchdata => branchdata as PI_OrgHierarchy).ToList(), organisationId).ToList();

                        // Starting at -1 adds the root before its descendants. For organisationId
                        // 5 with descendants 7 and 9, lstIds becomes 5, 7, 9 and the condition
                        // reads "in ( 5,7,9 )".
                        for (int i = -1; i < objBack.Count; i++)
                        {
                            if (i == -1)
                            {
                                lstIds.Add(organisationId);
                            }
                            else
                            {
                                lstIds.Add(objBack[i].ID);
                            }

                        }
                        obj = new BLListFilterColumns();
                        obj.DataType = "X";

                        obj.ColumnName = "OH.ID";
                        obj.ColumnValue = "OH.ID in (select ID_PI_OrgHierarchy_Accessible from pi_orgaccess where ID_PI_orgHierarchy in ( " + string.Join(",", lstIds) + " ))";
                        obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
                        lstBLListFilterColumns.Add(obj);
                    }
                }
                
                BLDynamicList bl = new BLDynamicList();
                DataSet objDataSet = new DataSet();
                int totalCount = 0;
                // recordCount is filled from totalCount after the call, because the dynamic list
                // reports its count through its own ref parameter.
                objDataSet = bl.GetDynamicListPagingData(clientId, languageId, verticalId, UserID, strListName, filterCondition, lstBLListFilterColumns, "", "", pageIndex, pageSize, ref totalCount, 0,false,0,false,0);
                recordCount = totalCount;

                // Only the first table of the returned DataSet is passed back.
                return objDataSet.Tables[0];
                
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                if (ex.Message == CommonConstants.MsgEnterpriceConfigurationIssue)
                {
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId,
    CommonConstants.MsgEnterpriceConfigurationIssue, "Please configure the Dynamic Tables and Procedures for the Enterprise and Vertical."), "GetAllObject");
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        throw ExceptionContainer.PIException(ex.Message, "GetAllObject");
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns all descendants of the given org hierarchy node.
        /// </summary>
        public static IEnumerable<PI_OrgHierarchy> RecursiveChild(List<PI_OrgHierarchy> branchdata, long? ID)
        {
            // Depth first: each direct child is added, and then its own subtree is merged in with
            // Union. The given ID itself is never included. For nodes 7 and 9 under 5 and node 8
            // under 7, ID 5 yields 7, 8, 9. A cycle in the parent links would recurse without end.
            List<PI_OrgHierarchy> lstBranchData = new List<PI_OrgHierarchy>();

            foreach (PI_OrgHierarchy item in branchdata.Where(item => item.ID_PI_OrgHierarchy_Parent == ID))
            {
                lstBranchData.Add(item);
                lstBranchData = lstBranchData.Union(RecursiveChild(branchdata, item.ID)).ToList();
            }

            return lstBranchData;
        }
        /// <summary>
        /// Gets two HTML fragments from the data layer, joins and decodes them, renders them as an
        /// A3 PDF, and stamps "Page n of m" on each page. The file is saved with a GUID name in the
        /// report temp folder, and its URL from BLEntity.GetFileURL is returned.
        /// </summary>
        public string ExportIncidentReport(int clientId, int languageId, int verticalId, int userId, string ProjectIds)
        {
            try
            {
        DLADOConnection dl = new DLADOConnection();
        string incidentDetailsCheckedData = "";
        string actionListCheckedData = "";
        Tuple<string, string> IncidentDetailsData = new Tuple<string, string>(incidentDetailsCheckedData, actionListCheckedData);
        string siteUrl = System.Configuration.ConfigurationManager.AppSettings["SiteURL"];
        // The initial tuple is replaced by the data layer's result. Item1 and Item2 are
        // concatenated in that order to form the report HTML.
        IncidentDetailsData = dl.ViewExportIncidentTable(clientId, languageId, verticalId, userId, ProjectIds, siteUrl);
        string content = HttpUtility.HtmlDecode(IncidentDetailsData.Item1 + IncidentDetailsData.Item2);
        string emptyValue = "";
        var oPDFDoc = new PdfDocument();
        PdfGenerateConfig config = new PdfGenerateConfig();
        PdfSharp.PageSize pageSize = PdfSharp.PageSize.A3;//Default size is A3
        // Coordinates are in points. On an A3 page about 1191 points tall, a box starting at y
        // 1150 places the page number near the bottom edge.
        XRect rect = new XRect(400, 1150, 250, 220);
        XFont font = new XFont("Verdana", 8, XFontStyleEx.Regular);
        XStringFormat format = new XStringFormat();

        config = new PdfGenerateConfig()
        {
            MarginBottom = 50,
            MarginLeft = 10,
            MarginRight = 10,
            MarginTop = 20,
            PageSize = pageSize
        };
        // HtmlRenderer lays out the HTML over as many pages as needed, so the page count is only
        // known after this call.
        PdfDocument objPDFFile = PdfGenerator.GeneratePdf(content, config);
        // Each page gets its own XGraphics, which is disposed before the next page is stamped so
        // the drawing is committed to that page.
        for (int page = 0; page < objPDFFile.PageCount; page++)
        {
            PdfSharp.Pdf.PdfPage pdfPage = objPDFFile.Pages[page];
            double width = pdfPage.Width;
            double height = pdfPage.Height; 
            XGraphics xGraphics = XGraphics.FromPdfPage(pdfPage);
            xGraphics.DrawString(string.Format("Page {0} of {1}", page + 1, objPDFFile.PageCount), font, XBrushes.Black, rect, format);
            xGraphics.Dispose();
        }
        string attachmentFilename = System.Guid.NewGuid().ToString();
        string fileFolder = System.Configuration.ConfigurationManager.AppSettings["FileTransferLocation"];
        // The configured location is joined by plain concatenation, so it must already end with a
        // path separator.
        fileFolder = fileFolder + @"Documents\Reports\MainReport\Temp\";
        if (!Directory.Exists(fileFolder))
            Directory.CreateDirectory(fileFolder);
        // Files created before today's date are deleted, whoever created them; files from earlier
        // today stay.
        foreach (string f in Directory.GetFiles(fileFolder))
        {
            FileInfo fi = new FileInfo(f);
            if (fi.CreationTime.Date < DateTime.Now.Date)
            {
                fi.Delete();
            }
        }
        string tempFilePath = "";
        tempFilePath = fileFolder;
        // tempFilePath keeps the folder path, while fileFolder now holds the full output file
        // path.
        fileFolder = fileFolder + attachmentFilename + ".pdf";

        // When there is extra HTML, it is rendered as a second document with its own page
        // numbering. It is saved to a "_NewPage" temp file, reopened, and its pages are appended
        // to the main document.
        if (emptyValue != "")
        {
            PdfDocument objSecondPDF = PdfGenerator.GeneratePdf(emptyValue, config);

       
            for (int page = 0; page < objSecondPDF.PageCount; page++)
            {
                PdfSharp.Pdf.PdfPage pdfPage = objSecondPDF.Pages[page];
                double width = pdfPage.Width;
                double height = pdfPage.Height; 
                XGraphics xGraphics = XGraphics.FromPdfPage(pdfPage);
                xGraphics.DrawString(string.Format("Page {0} of {1}", page + 1, objSecondPDF.PageCount), font, XBrushes.Black, rect, format);
                xGraphics.Dispose();
            }

            tempFilePath = tempFilePath + attachmentFilename + @"_NewPage.pdf";
            objSecondPDF.Save(tempFilePath);
            // PDFsharp can copy pages into another document only from a document opened in Import
            // mode, which is why the second PDF is saved and reopened.
            PdfDocument objTemp = PdfReader.Open(tempFilePath, PdfDocumentOpenMode.Import);
            using (objPDFFile)
            {
                CopyPages(objTemp, objPDFFile);
                objPDFFile.Save(fileFolder);
            }
        }
        else
        {
            objPDFFile.Save(fileFolder);
        }
        // When the extra-page branch did not run, tempFilePath is still the folder path.
        // File.Exists returns false for a directory, so nothing is deleted.
        if (File.Exists(tempFilePath))
            File.Delete(tempFilePath);
        return new BLEntity().GetFileURL(fileFolder); 
    
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ViewTaskNonConformityReport");
            }
        }
        /// <summary>
        /// Builds filter entries for the "Dashboard_ChecklistExecutionList" list and returns the
        /// HTML from GetGenericReportExportToPDF. The string "Nothing" from that call is turned
        /// into null.
        /// </summary>
        public string GetGenericReportExportToPDFFO(int clientId, int languageId, int verticalId, int userId, int productId, string entityId, long checklistId, string StartDate, string EndDate)
        {
            try
            {
                BLDynamicList objList = new BLDynamicList();
    string procValue = "";
    string imageConstructValue = "";
    Tuple<string, string> objValue = new Tuple<string, string>(procValue, imageConstructValue);
    string siteUrl = ConfigurationManager.AppSettings["SiteURL"];
    List<BLListFilterColumns> lstBLListFilterColumns = new List<BLListFilterColumns>();
    BLListFilterColumns obj = new BLListFilterColumns();

    //Start date and end date is having time, need to remove time and format it to strandard format.
    if (!string.IsNullOrEmpty(StartDate)) StartDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(StartDate));
    if (!string.IsNullOrEmpty(EndDate)) EndDate = string.Format("{0:yyyy/MM/dd}", Convert.ToDateTime(EndDate));

    string strListName = "Dashboard_ChecklistExecutionList";

    // The first optional filter reuses the initial entry; each later filter creates a new one so
    // entries already added are not changed.
    if (productId > 0)
    {
        obj.DataType = "X";
        obj.ColumnName = "PB.PIServiceTypeId";
        obj.ColumnValue = "PB.PIServiceTypeId =" + productId;
        obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
        lstBLListFilterColumns.Add(obj);
    }
    // CHECKLIST FILTER
    if (checklistId > 0)
    {
        obj = new BLListFilterColumns();
        obj.DataType = "X";
        obj.ColumnName = "PS.ServiceId";
        obj.ColumnValue = "PS.ServiceId =" + checklistId;
        obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
        lstBLListFilterColumns.Add(obj);
    }
    // ENTITY FILTER
    if (entityId != null && entityId.Split(',').Any(s => { long v; return long.TryParse(s.Trim(), out v); }))
    {
        obj = new BLListFilterColumns();
        obj.DataType = "X";
        obj.ColumnName = "PE.ID";
        long parsedEntityId;
        obj.ColumnValue = "PE.ID in (" + string.Join(",", entityId.Split(',').Select(s => s.Trim()).Where(s => long.TryParse(s, out parsedEntityId))) + ")";
        obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
        lstBLListFilterColumns.Add(obj);
    }
    // DATE FILTER
    if (!string.IsNullOrEmpty(StartDate) && !string.IsNullOrEmpty(EndDate))
    {
        obj = new BLListFilterColumns();
        obj.DataType = "X";
        obj.ColumnName = "PB.StartDate";
        // Compared as style-111 text against the reformatted dates, in the same way as the object
        // creation-date filter.
        obj.ColumnValue = " convert(varchar(10),PB.StartDate,111) Between '" + StartDate + "' AND '" + EndDate + "'";
        obj.FilterCondition = (int)DynamicFilter.CONDITION.IN;
        lstBLListFilterColumns.Add(obj);
    }
    // Only the list name and filters are supplied; the other optional arguments are passed as
    // null.
    string htmltext = GetGenericReportExportToPDF(clientId, languageId, verticalId, userId, strListName, null, lstBLListFilterColumns, null, null);
   
    if (htmltext == "Nothing")
    {
        htmltext = null;
    }
    return htmltext;

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                // Any non-fault exception is wrapped with this method's name before it leaves.
                throw ExceptionContainer.PIException(ex, "GetGenericReportExportToPDFFO");
            }
        }
    }
}
