using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Plugins
{
    public interface IExport
    {

        string Name { get; set; }
        /// <summary>
        /// Indentificador del área del ecosistema que requiere la exportación
        /// Por ejemplo para mandar al servicio DMS debería ser Export2DMS
        /// </summary>
        MessageType Msg { get; set; }

        /// <summary>
        /// Key identifying the export.
        /// </summary>
        string Key { get; set; }

    }
}
