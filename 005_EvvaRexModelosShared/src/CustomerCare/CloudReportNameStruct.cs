/*
 * Holds a report's name, default path and description as settable strings.
 */
namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class CloudReportNameStruct
    {
        public string Name { set; get; }
        public string DefaultPath { set; get; }
        public string Description { set; get; }
    }
}
