using System;
using System.IO;
using System.Linq;
using CH.Business;
using WELMERIA.MSWord;

namespace LORLARIA.Example
{
    /// <summary>
    /// Makes a report from a Word template the way BLReport.V3GenerateReport does once it has read
    /// the database: the template is copied into the output folder and the placeholders given as
    /// name=value pairs are written, once as DOCX and once as PDF. Prints the paths of the files made.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: LORLARIA.Example.exe TEMPLATE OUTPUT-FOLDER [name=value ...]");
                return 2;
            }
            string template = Path.GetFullPath(args[0]);
            string folder = Directory.CreateDirectory(args[1]).FullName;
            foreach (var format in new[] { SPFTReportGeneration.ReportOutputType.DOCX, SPFTReportGeneration.ReportOutputType.PDF })
            {
                string report = Path.Combine(folder, Path.GetFileNameWithoutExtension(template) + "_" + format + ".docx");
                TemplateConverter.ConvertDOTXtoDOCX.Convert(template, report);
                var datasources = args.Skip(2).Select(a => a.Split(new[] { '=' }, 2))
                    .Select(p => new PlaceholdersParam { Name = "[#" + p[0] + "#]", Text = p.Length > 1 ? p[1] : string.Empty }).ToList();
                Console.WriteLine(new SPFTReportGeneration().GenerateTicket(0, 0, report, 0, datasources, format.ToString(), 0, 0));
            }
            return 0;
        }
    }
}
