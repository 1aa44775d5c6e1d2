using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.Utilities;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// File locations of templates, reports, images and documents, all below the folder named by
    /// the "DocumentFileLocation" app setting, and small helpers shared by the report generators.
    /// </summary>
    public static class Utilities
    {
        public enum FileType
        {
            Template,
            SubTemplate,
            Report,
            MainReport,
            MainReportPDF,
            SubReport,
            Signatures,
            ClientLogo,
            ExecutionImage,
            ObservationPreAttachedImage,
            PreAttachedImage,
            OrgDocument,
            DOCUMENTS,
            EnterpriseProfile,
            UploadSettingsLogo,
            MonthlyCommissionReport,
            Img,
            IPad,
            Export
        }

        /// <summary>
        /// Folder of each file type, relative to DocumentFileLocation.
        /// </summary>
        private static readonly Dictionary<FileType, string> Folders = new Dictionary<FileType, string>
        {
            { FileType.Template, "Documents\\Templates\\" },
            { FileType.SubTemplate, "Documents\\Templates\\SubTemplate\\" },
            { FileType.Report, "Documents\\Reports\\" },
            { FileType.MainReport, "Documents\\Reports\\MainReport\\" },
            { FileType.MainReportPDF, "Documents\\Reports\\MainReport\\PDFFile\\" },
            { FileType.SubReport, "Documents\\Reports\\SubReport\\" },
            { FileType.Signatures, "Images\\Signatures\\" },
            { FileType.ClientLogo, "Images\\ClientLogo\\" },
            { FileType.ExecutionImage, "Images\\Execution\\" },
            { FileType.ObservationPreAttachedImage, "Images\\ObservationPreAttached\\" },
            { FileType.PreAttachedImage, "Images\\PreAttached\\" },
            { FileType.OrgDocument, "Documents\\OrgDocuments\\" },
            { FileType.DOCUMENTS, "Documents\\ProjectDocuments\\" },
            { FileType.EnterpriseProfile, "Images\\EnterpriseProfile\\" },
            { FileType.UploadSettingsLogo, "Images\\Settings\\" },
            { FileType.MonthlyCommissionReport, "Documents\\Reports\\MonthlyCommission\\" },
            { FileType.Img, "Images\\" },
            { FileType.IPad, "Images\\IPad\\" },
            { FileType.Export, "Documents\\Export\\" }
        };

        /// <summary>
        /// Image extensions (lower case, with the dot) that the reports embed.
        /// </summary>
        private static readonly List<string> ImageExtensions = new List<string> { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff" };

        /// <summary>
        /// Folder of the given file type, ending with a backslash; pCreate creates it when missing.
        /// </summary>
        public static string GetFileType(FileType pFileType, bool pCreate = false)
        {
            string folder = ConfigurationManager.AppSettings["DocumentFileLocation"] + Folders[pFileType];
            return pCreate ? GetFileType(folder) : folder;
        }

        /// <summary>
        /// Creates the folder when it is missing and returns it, ending with a backslash.
        /// </summary>
        public static string GetFileType(string pFolderPath)
        {
            if (!pFolderPath.EndsWith("\\") && !pFolderPath.EndsWith("/"))
                pFolderPath += "\\";
            if (!Directory.Exists(pFolderPath))
                Directory.CreateDirectory(pFolderPath);
            return pFolderPath;
        }

        /// <summary>
        /// Full path of a file of the given type.
        /// </summary>
        public static string GetFilePath(FileType pFileType, string pFileName)
        {
            return GetFileType(pFileType) + pFileName;
        }

        /// <summary>
        /// Path of a template version: "Templates\{version}\{templateId}_@{templateName}"; a template
        /// without that version folder (or without a version) is read from the template folder.
        /// </summary>
        public static string GetTemplate(long pTemplateId, string pVersion, string pTemplateName)
        {
            string fileName = pTemplateId.ToString() + "_@" + pTemplateName;
            if (!string.IsNullOrEmpty(pVersion))
            {
                string versionPath = GetFileType(FileType.Template) + pVersion + "\\" + fileName;
                if (File.Exists(versionPath))
                    return versionPath;
            }
            return GetFileType(FileType.Template) + fileName;
        }

        /// <summary>
        /// Path of the report of one execution: "MainReport\{projectId}\{executionId}\{templateId}_{version}_@{name}[_{docVersion}].docx",
        /// where name is the file name up to its first dot. The folder is created when missing.
        /// </summary>
        public static string GetReport(long pProjectId, long pExecutionId, long pTemplateId, string pFileName, string pVersion, string pDocVersion = "")
        {
            string folder = GetFileType(GetFileType(FileType.MainReport) + pProjectId.ToString() + "\\" + pExecutionId.ToString() + "\\");
            string name = pFileName.Split('.')[0];
            if (!string.IsNullOrEmpty(pDocVersion))
                name += "_" + pDocVersion;
            string version = string.IsNullOrEmpty(pVersion) ? string.Empty : "_" + pVersion;
            return folder + pTemplateId.ToString() + version + "_@" + name + ".docx";
        }

        /// <summary>
        /// Path of a contract asset letter: "Reports\Contracts\{licenseNumber}\{name}.docx", where name
        /// is the template name up to its first dot. The folder is created when missing.
        /// </summary>
        public static string GetContractReportPath(string pAssetLicenseNumber, string pTemplateName)
        {
            string folder = GetFileType(GetFileType(FileType.Report) + "Contracts\\" + pAssetLicenseNumber + "\\");
            return folder + pTemplateName.Split('.')[0] + ".docx";
        }

        /// <summary>
        /// The image extensions the reports embed.
        /// </summary>
        public static List<string> GetExtension()
        {
            return ImageExtensions;
        }

        /// <summary>
        /// The start of the named bookmark in the main document part, or null when it is absent.
        /// </summary>
        public static OpenXmlElement GetBookmarkPlace(WordprocessingDocument pDocument, string pBookmarkName)
        {
            return pDocument.MainDocumentPart.Document.Body.Descendants<BookmarkStart>()
                .FirstOrDefault(b => string.Equals(b.Name, pBookmarkName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Column limit of dynamic tables, read from the document variable (or custom document
        /// property) of that name; 0 when the template sets none.
        /// </summary>
        public static int GetstrDynamicTableHorizontalColumnCount(WordprocessingDocument pDocument, string pName)
        {
            string value = null;
            DocumentSettingsPart settingsPart = pDocument.MainDocumentPart.DocumentSettingsPart;
            if (settingsPart != null && settingsPart.Settings != null)
            {
                DocumentVariable variable = settingsPart.Settings.Descendants<DocumentVariable>().FirstOrDefault(v => v.Name == pName);
                if (variable != null)
                    value = variable.Val;
            }
            if (value == null && pDocument.CustomFilePropertiesPart != null)
            {
                var property = pDocument.CustomFilePropertiesPart.Properties
                    .Elements<DocumentFormat.OpenXml.CustomProperties.CustomDocumentProperty>()
                    .FirstOrDefault(p => p.Name == pName);
                if (property != null)
                    value = property.InnerText;
            }
            int count;
            return int.TryParse(value, out count) ? count : 0;
        }

        /// <summary>
        /// Logs an exception with the step in which it happened.
        /// </summary>
        public static void writeErrorLog(Exception pException, string pStep)
        {
            Logger.ErrorLog(pStep + ": " + pException, pStep);
        }
    }
}
