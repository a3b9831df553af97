// Stand-in for Excel-DNA's ExcelDna.Integration.ExcelDnaUtil (the host library that loads the add-in).
// Only the members the add-in calls; the host (example/ or a test) sets them.
namespace ExcelDna.Integration
{
    public static class ExcelDnaUtil
    {
        public static object Application { get; set; }
        public static string XllPath { get; set; }
    }
}
