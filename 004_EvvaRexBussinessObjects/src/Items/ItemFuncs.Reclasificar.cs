using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Plugins;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Preview of one column of the reclassification: when the sheet's value differs from the
        /// item's, the row gets a warning naming both, as the tax preview does.
        /// </summary>
        static void RevisarCampo(ReclasificarItemsPlugin row, Merlin_ConceptosFacturacion item, string campo)
        {
            var nuevo = row.GetType().GetProperty(campo)?.GetValue(row);
            var actual = item.GetType().GetProperty(campo)?.GetValue(item);
            if (!Equals(nuevo, actual))
                row.HandleError(true, Errors.GENERAL_GenericError, new object[] { $"[{row.NumIdConcepto}] {campo}: FROM='{actual}' TO='{nuevo}'" }, TipoInconsistencia.WARNING);
        }
    }
}

namespace EvvaRex.BussinessObjects.Items
{
    /// <summary>
    /// How the reclassification treats a group whose class differs from the sheet's
    /// (ReclasificarItemsPlugin.IntPolitica): SoloSiExiste reports the mismatch; other policies
    /// accept the move.
    /// </summary>
    public enum PoliticaReclasificacionGrupoClase
    {
        SoloSiExiste = 1
    }
}
