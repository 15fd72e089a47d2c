using System.Threading.Tasks;

namespace EvvaRex.Common.Interfaces
{
    /// <summary>
    /// A screen that the desktop opens as a tab: Init receives the task's parameters, Header is the tab's title,
    /// TabGuid the key its close message carries, and CanClose lets the screen refuse to be closed.
    /// </summary>
    public interface ITabControl
    {
        string Header { get; set; }
        string TabGuid { get; set; }
        Task Init(object[] Parms);
        bool CanClose();
    }
}
