/*
 * Declares a print queue monitor class that has no members.
 */
namespace EvvaRex.BussinessObjects.ReportsBO
{
    public class PrintQueueMonitor
    {
    }
}
