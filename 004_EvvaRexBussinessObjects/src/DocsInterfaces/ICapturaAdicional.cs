using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Common.Interfaces
{
    /// <summary>
    /// An extra capture panel of a document screen: the control (Assembly + "." + Control) that shows it
    /// and the connector it exchanges data through.
    /// </summary>
    public interface ICapturaAdicional
    {
        string Assembly { get; set; }
        string Control { get; set; }
        IConnector Connector { get; set; }
        // the panel's place in CapturasAdicionalesControl's 3x3 grid (GridLength texts: "2*", "Auto")
        string LeftMargin { get; set; }
        string RigthMargin { get; set; }
        string TopMargin { get; set; }
        string BottomMargin { get; set; }
        string Heigth { get; set; }
        string Width { get; set; }
    }

    /// <summary>Data link between a document and an extra capture; ShowGui asks for the panel to be shown.</summary>
    public interface IConnector
    {
        bool ShowGui { get; set; }
    }

    /// <summary>Prints a saved document.</summary>
    public interface IPrintDocument
    {
        Task PrintDocument(string idDocumento, DapperContext context, bool showMerlinDialog = false);
    }
}

namespace EvvaRex.Common.Enums
{
    /// <summary>What a screen or capture is doing with its record.</summary>
    public enum ModoOperacion
    {
        Navegar,
        Insertar,
        Adicionar,
        Consultar,
        Dependiente,
        CREAR,
        DEFECTO,
    }
}
