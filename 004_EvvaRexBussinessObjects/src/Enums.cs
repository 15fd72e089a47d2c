/*
 * Declares TipoPrefijo, PropositoNormalizarDireccion, TipoObservacionAutomaticaItem, the Merlin
 * parameter and task enums, and ModoCierre. Every member is numbered explicitly, so reordering
 * members keeps their values.
 */
using System.Dynamic;
using EvvaRex.Common.Enums;

namespace EvvaRex.BussinessObjects
{
    public enum TipoPrefijo
    {
        Urbano = 0,
        Rural = 1,
        Inmueble = 2,
    }
    public enum PropositoNormalizarDireccion
    {
        Almacenar = 0,
        Busqueda = 1,
    }
    public enum TipoObservacionAutomaticaItem
    {
        ItemDocumentoReferencia = 0,
        ItemDocumentoReferenciaFecha = 1,
        Item = 2,
    }
    public enum MerlinTipoParametro
    {
        IdDocumento = 0,
        Impresora = 1,
        MostrarDialogoMerlin = 2,
        PrintVersionOption = 3,
        Motivo = 4,
        MenuOption = 5,
        NumeroCopias = 6,
        ActualizarTareaProgramada = 7,
    }

    public enum MerlinModoParametro
    {
        Agregar = 0,
        LimpiarListaParametros = 1,
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no MerlinTipoTarea member.
    /// </summary>
    public enum MerlinTipoTarea
    {
        ImprimirComandas = 1,
        OrdenProduccionPedido = 2,
        ImprimirDocumento = 3,
        SalirDelSistema = 4,
        AdvertenciaCierre = 5,
        Menu = 6,
        ImprimirFacturaPos = 7,
        EjecutarEmpresaComando = 8,
    }
    public enum ModoCierre
    {
        Advertir = 0,
        Cerrar = 1,
    }

}
