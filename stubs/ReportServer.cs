// Stand-in (stubs/) for the report server and label printer behind DatabaseClient.PrintReport:
// each print job is appended as "report<TAB>printer<TAB>record" to PrintJobs.log beside the program.
using System;
using System.IO;

namespace CYBEREL.WMS.Database.Client
{
    internal static class ReportServer
    {
        public static string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintJobs.log"); }
        }

        public static void Print(string reportName, string printerName, int recordId)
        {
            File.AppendAllText(LogPath, reportName + "\t" + printerName + "\t" + recordId + Environment.NewLine);
        }
    }
}
