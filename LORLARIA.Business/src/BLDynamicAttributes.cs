/*
 * Reads, saves and deletes the dynamic attribute values stored for an object, and manages the
 * image and attachment files those values name. Values come from the data layer as a table in
 * which column 3 holds the attribute description and column 4 holds its value. Attribute
 * configurations from BLDynamicAttributeConfig decide which entries are files and which output key
 * each entry gets. Saving checks unique values first, stores every value, and then writes decoded
 * Base64 content to a folder built from the DocumentFileLocation setting. Deleting collects file
 * names before removing the rows, then removes the files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Business;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using LORLARIA.WordReport;

namespace LORLARIA.Business
{
    public class BLDynamicAttributes : BaseBusiness
    {
        /// <summary>
        /// Returns the values keyed by configured column name, with file values turned into URLs.
        /// It returns an empty dictionary when the object has no rows.
        /// </summary>
        public Dictionary<string, object> GetDynamicAttributes(int clientId, int verticalId, int languageId, long ObjectId)
        {

            DLADODynamicAttributes dle = new DLADODynamicAttributes();
            Dictionary<string, object> dicAttributes = new Dictionary<string, object>();
            DataTable dt = dle.GetDynamicAttributes(clientId, verticalId, ObjectId);
            BLDynamicAttributeConfig blDAC = new BLDynamicAttributeConfig();
            if (dt == null || dt.Rows.Count <= 0)
            {                
                return dicAttributes;
            }
            else
            {
                // natureza stays 0 when ObjectId is not positive or the object is not found, and
                // it selects which attribute configuration set is loaded.
                int natureza = 0;
                if (ObjectId > 0)
                {
                    PI_Establishment objEstablishment = new DLObject().GetObjectbyId(ObjectId, clientId);
                    if(objEstablishment != null)
                    {
                        natureza = objEstablishment.NaturezaId_CH_tblMastNatureza.GetValueOrDefault(0);
                    }
                }

                List<DynamicAttributeConfig> lst = blDAC.GetAllAttributeConfiguration(clientId, verticalId, languageId, natureza);

                // Column 3 becomes the key and column 4 the value. ToDictionary throws if two rows
                // share a key or a key is null.
                dicAttributes = dt.AsEnumerable().ToDictionary<DataRow, string, object>(row => row.Field<string>(3), row => row.Field<object>(4));

                BaseBusiness exportManager = new BaseBusiness();
                // Base URL for stored files: the configured document location passed through
                // GetFileURL, followed by the image subfolder. For example, a stored value
                // "abc.png" becomes that URL followed by "abc.png".
                var filePath = exportManager.GetFileURL(ConfigurationManager.AppSettings["DocumentFileLocation"].ToString()) + "Images//ObjectTypeDynamic//";

                foreach (var attribute in lst)
                {
                    // Only entries whose configuration Type is not "L" and whose trimmed DataType
                    // is "IM" or "AT" get the URL prefix. Empty values stay empty.
                    if (attribute.Type != "L")
                    {
                        if (attribute.DataType?.Trim() == "IM" || attribute.DataType?.Trim() == "AT")
                        {
                            if (dicAttributes.ContainsKey(attribute.Description))
                            {
                                string attachmentPath = dicAttributes[attribute.Description].ToString();
                                if (attachmentPath.Length > 0)
                                {
                                    dicAttributes[attribute.Description] = filePath + attachmentPath;
                                }
                            }
                        }
                    }
                }

                // Renames each key from the configured Description to its ColumnName. This runs
                // after the URL step because that step looks values up by Description. For
                // example, "Photo" with ColumnName "Col5" ends up under "Col5". Dictionary.Add
                // throws if that ColumnName is already a key.
                foreach (var attribute in lst)
                {
                    if (dicAttributes.ContainsKey(attribute.Description))
                    {
                        var v = dicAttributes[attribute.Description];
                        dicAttributes.Remove(attribute.Description);
                        dicAttributes.Add(attribute.ColumnName, v);
                    }
                }

                
                return dicAttributes;
            }            
        }

        /// <summary>
        /// Returns true when the data layer yields at least one row. Any exception, including a
        /// failing query, is turned into false.
        /// </summary>
        public bool isExistsDynamicAttributes(int clientId, int verticalId, long ObjectId)
        {
            DLADODynamicAttributes dle = new DLADODynamicAttributes();
            try
            {
                DataTable dt = dle.GetDynamicAttributes(clientId, verticalId, ObjectId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the result of the last data-layer save call. It returns 0 when the list is null
        /// or empty or when no key matches a configuration.
        /// </summary>
        public long SaveDynamicAttributes(int clientId, int languageId, int verticalId, long ObjectId, int ObjectTypeId, int LoginId,List<CustomDictionary> lstAttributeValues)
        {
            DLADODynamicAttributes dle = new DLADODynamicAttributes();
            List<DynamicAttributeConfig> lst = new List<DynamicAttributeConfig>();
            BLDynamicAttributeConfig blDAC = new BLDynamicAttributeConfig();
            DynamicAttributeConfig objconfig;
            long ObjectDynamicValue = 0;
           

            if (lstAttributeValues != null && lstAttributeValues.Count > 0)
            {
                // Here the configuration set is selected by ObjectTypeId, while the read and
                // delete paths pass the object's natureza in the same position.
                lst = blDAC.GetAllAttributeConfiguration(clientId, verticalId, languageId, ObjectTypeId);
                
                // The first pass checks uniqueness for every non-file value before any write, so a
                // single duplicate aborts the save with nothing stored. Keys match as ID + "_" +
                // Description; for example, config ID 12 with Description "Area" matches
                // "12_Area". Keys that match no configuration are ignored.
                foreach (var attValue in lstAttributeValues)
                {
                    objconfig = lst.Find((DynamicAttributeConfig a) => { return a.ID + "_" + a.Description == attValue.Key; });
                    if (objconfig != null)
                    {
                        if (objconfig.DataType != "IM" && objconfig.DataType != "AT")
                        {
                            if (objconfig.IsUnique.GetValueOrDefault(false) && attValue.Value != null)
                            {
                                // Only configurations flagged IsUnique with a non-null value are
                                // checked. The value's text, together with this ObjectId and the
                                // config ID, goes to the data layer for the duplicate test.
                                if (dle.CheckDupliateDynamicAttributes(clientId, verticalId, ObjectId, objconfig.ID, attValue.Value.ToString()))
                                {
                                    throw ExceptionContainer.PIException(objconfig.DisplayText + " " + GetTranslationString(clientId, verticalId, languageId, "msg_DuplicateEntry", " is duplicate. Please introduce new value."), "SaveDynamicAttributes");
                                }
                            }
                        }
                    }
                }
                
                var lstAttachment = new Dictionary<string, string>();
                // The second pass stores each matched value. File entries store only a generated
                // file name and keep their Base64 content so it can be written after the loop.
                foreach (var attValue in lstAttributeValues)
                {
                    objconfig = lst.Find((DynamicAttributeConfig a) => { return a.ID + "_" + a.Description == attValue.Key; });
                    if (objconfig != null)
                    {
                        if(objconfig.DataType == "IM" || objconfig.DataType == "AT")
                        {
                            if(attValue.Value != null && !String.IsNullOrEmpty(attValue.Value.ToString()))
                            {
                                string attachment = "{0}.{1}";
                                // The stored name is a new GUID plus the extension from
                                // Attributes1, so the client's own file name is never used. For
                                // example, Attributes1 "png" gives "<guid>.png".
                                attachment = string.Format(attachment, Guid.NewGuid(), attValue.Attributes1);
                                // Rejects names that contain invalid file name characters, such as
                                // path separators, so the file cannot be written outside the image
                                // folder, and extensions that are not on the allowed list.
                                if (!IsPlainFileName(attachment) || !IsAllowedExtension(attachment, objconfig.DataType))
                                {
                                    throw ExceptionContainer.PIException("Invalid file extension.", "SaveDynamicAttributes");
                                }

                                ObjectDynamicValue = dle.SaveDynamicAttributes(clientId, verticalId, ObjectId, objconfig.ID, attachment, LoginId);
                                // Keyed by the generated name, which is new for each entry.
                                lstAttachment.Add(attachment, attValue.Value.ToString());
                            }
                            else {
                                // An empty file value stores an empty name; no file is written or
                                // removed.
                                ObjectDynamicValue = dle.SaveDynamicAttributes(clientId, verticalId, ObjectId, objconfig.ID, "", LoginId);
                            }
                        }
                        else
                        {
                            // A null value is stored as an empty string.
                            ObjectDynamicValue = dle.SaveDynamicAttributes(clientId, verticalId, ObjectId, objconfig.ID, Convert.ToString(attValue.Value), LoginId);
                        }                       
                    }
                }

                // Files are written only after every value has been stored.
                if (lstAttachment.Count > 0)
                {
                    foreach (var v in lstAttachment)
                    {
                        string encodedData = "";
                        // A data URI prefix such as "data:image/png;base64," is removed so that
                        // only the Base64 payload is decoded. Plain Base64 is used as is.
                        if (v.Value.StartsWith("data:"))
                        {
                            Regex regex = new Regex("data:(.+);base64,");
                            encodedData = regex.Replace(v.Value, string.Empty);
                        }
                        else
                        {
                            encodedData = v.Value;
                        }

                        // Convert.FromBase64String throws a FormatException when the text is not
                        // valid Base64.
                        byte[] data = System.Convert.FromBase64String(encodedData);
                        // The folder is created the first time a file is written.
                        if (!Directory.Exists(imageFilePath))
                        {
                            Directory.CreateDirectory(imageFilePath);
                        }
                        BinaryWriter Writer = null;
                        // FileMode.Create creates the file, or truncates an existing file with the
                        // same name.
                        Writer = new BinaryWriter(File.Open(imageFilePath + v.Key, FileMode.Create));
                        Writer.Write(data);
                        Writer.Close();
                    }
                }

                

                return ObjectDynamicValue;
            }

            return ObjectDynamicValue;
        }

        /// <summary>
        /// Local folder for image and attachment files: the DocumentFileLocation setting followed
        /// by Images\ObjectTypeDynamic\. Field initializers run at construction, so a missing
        /// setting makes creating this class throw.
        /// </summary>
        private string imageFilePath = ConfigurationManager.AppSettings["DocumentFileLocation"].ToString() + @"Images\ObjectTypeDynamic\";

        /// <summary>
        /// A name is plain when it is non-empty and contains none of the characters in
        /// Path.GetInvalidFileNameChars, which include the directory separator. For example,
        /// "a/b.png" is rejected.
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            return !String.IsNullOrEmpty(fileName) && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Document extensions an attachment ("AT") may have besides the image ones.
        /// </summary>
        private static readonly List<string> AttachmentExtensions = new List<string> { ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".txt" };

        /// <summary>
        /// Images ("IM") take the image extensions the reports embed; attachments also take the
        /// document extensions above. The comparison ignores case.
        /// </summary>
        private static bool IsAllowedExtension(string fileName, string dataType)
        {
            // Path.GetExtension keeps the dot, so "x.PNG" yields ".png" after lowering.
            string extension = Path.GetExtension(fileName).ToLower();
            return WordReport.Utilities.GetExtension().Contains(extension) || (dataType == "AT" && AttachmentExtensions.Contains(extension));
        }

        /// <summary>
        /// Returns true when there is nothing to delete or every step succeeds, and false on any
        /// exception.
        /// </summary>
        public bool DeleteDynamicAttributes(int clientId, int verticalId, int languageId, long ObjectId)
        {
            try
            {
                DLADODynamicAttributes dle = new DLADODynamicAttributes();
                int natureza = 0;
                BLDynamicAttributeConfig blDAC = new BLDynamicAttributeConfig();

                Dictionary<string, object> dicAttributes = new Dictionary<string, object>();
                List<string> lstAttachment = new List<string>();

                DataTable dt = dle.GetDynamicAttributes(clientId, verticalId, ObjectId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    PI_Establishment objEstablishment = new DLObject().GetObjectbyId(ObjectId, clientId);
                    if (objEstablishment != null)
                    {
                        natureza = objEstablishment.NaturezaId_CH_tblMastNatureza.GetValueOrDefault(0);
                    }

                    List<DynamicAttributeConfig> lst = blDAC.GetAllAttributeConfiguration(clientId, verticalId, languageId, natureza);

                    dicAttributes = dt.AsEnumerable().ToDictionary<DataRow, string, object>(row => row.Field<string>(3), row => row.Field<object>(4));

                    // File names are gathered before the rows are deleted because those rows are
                    // the only place the names are held.
                    foreach (var attribute in lst)
                    {
                        if (attribute.Type != "L")
                        {
                            if (attribute.DataType?.Trim() == "IM" || attribute.DataType?.Trim() == "AT")
                            {
                                if (dicAttributes.ContainsKey(attribute.Description))
                                {
                                    string attachmentPath = dicAttributes[attribute.Description].ToString();
                                    if (attachmentPath.Length > 0)
                                    {
                                        lstAttachment.Add(attachmentPath);
                                    }
                                }
                            }
                        }
                    }
                    // Rows are deleted first and files after, so an exception while removing a
                    // file returns false after the rows are already gone.
                    dle.DeleteDynamicAttributes(clientId, verticalId, ObjectId);

                    foreach (string v in lstAttachment)
                    {
                        DeleteImageandAttachment(v);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This method is public, so the name is checked here as well. A name that is empty or has
        /// invalid characters is ignored silently, and so is a file that does not exist.
        /// </summary>
        public void DeleteImageandAttachment(string FileName)
        {
            if (!IsPlainFileName(FileName))
            {
                return;
            }

            string path = imageFilePath + FileName;

            if (File.Exists(path))
            {
                File.Delete(path);
            }

        }
    }
}
