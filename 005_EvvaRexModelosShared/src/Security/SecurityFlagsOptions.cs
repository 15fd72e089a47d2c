/*
 * Maps each SecurityFlags value to its SecurityFlagInfo, which says whether supervision applies
 * and gives its prompt text. The static constructor fills one fixed list of 44 entries, 14 of them
 * supervisable, the first time the class is used. GetOptionsByFlag then serves every lookup from
 * that list. AuthorizeRequest reads it through SecurityTaskInfo and IsSupervisionRequired. A flag
 * left out of the list makes those lookups return null, so a new supervisable or prompted flag
 * needs an entry here.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Security
{
    public static class SecurityFlagsOptions
    {
        /// <summary>
        /// The list holds one shared SecurityFlagInfo instance per flag, and its setters are
        /// public. A change made through a returned entry, such as setting TicketId, is seen by
        /// every later caller.
        /// </summary>
        private static List<SecurityFlagInfo> PropertiesByFlag { get; set; }

        /// <summary>
        /// The runtime runs this constructor once, before the first member access. The table is
        /// therefore complete before any lookup.
        /// </summary>
        static SecurityFlagsOptions()
        {
            PropertiesByFlag = new List<SecurityFlagInfo>
            {
                new SecurityFlagInfo(SecurityFlags.ModificarInteresesCuentaCorriente, false, "Modificar Intereses"),
                new SecurityFlagInfo(SecurityFlags.ModificarGastosCobranzaCuentaCorriente, false, "Modificar gastos cobranza"),
                new SecurityFlagInfo(SecurityFlags.ModificarFechaInicioPagosCuentaCorriente, false, "Modificar fecha Inicio"),
                new SecurityFlagInfo(SecurityFlags.AdministrarSedes, false, "Administrar sedes"),
                new SecurityFlagInfo(SecurityFlags.Obsequiar, false, "Dar Obsequios"),
                new SecurityFlagInfo(SecurityFlags.DarDescuentos, true, "Aprobar descuento a item"),
                new SecurityFlagInfo(SecurityFlags.TrasladarPosCxC, true, "Trasladar POS a CxC"),
                new SecurityFlagInfo(SecurityFlags.TiposDocAgregar, false, "Crear documentos"),
                new SecurityFlagInfo(SecurityFlags.TiposDocEliminar, false, "Eliminar documentos"),
                new SecurityFlagInfo(SecurityFlags.TiposDocModificar, false, "Modificar documentos"),
                new SecurityFlagInfo(SecurityFlags.TiposDocCambiarConsecutivo, false, "Modificar consecutivos"),
                new SecurityFlagInfo(SecurityFlags.RevisarEstadoContrato, false, "Revisar estado contrato"),
                new SecurityFlagInfo(SecurityFlags.AnularLoteContable, false, "Anular lote"),
                new SecurityFlagInfo(SecurityFlags.AgregarComprobanteContable, false, "Agregar comprobante"),
                new SecurityFlagInfo(SecurityFlags.AnularDocumento, false, "Anular Documentos"),
                new SecurityFlagInfo(SecurityFlags.PuedeCambiarListaAlojamiento, false, "Cambiar lista precios alojamiento"),
                new SecurityFlagInfo(SecurityFlags.ModificarPrecioDeLista, true, "Modificar precio en lista"),
                new SecurityFlagInfo(SecurityFlags.ActivarInactivarTercero, false, "Cambiar estado de tercero"),
                new SecurityFlagInfo(SecurityFlags.ActivarInactivarSucursal, false, "Cambiar estado de sucursal"),
                new SecurityFlagInfo(SecurityFlags.AjustarParametrosEmpresa, false, "Modificar parametros empresa"),
                new SecurityFlagInfo(SecurityFlags.ModificarPedidosConfirmados, true, "Modificar Pedidos"),
                new SecurityFlagInfo(SecurityFlags.PuedeForzarLiberarBloqueo, true, "Desbloquear pedido"),
                new SecurityFlagInfo(SecurityFlags.ModificarParametrosEmpresaModulo, false, "Modificar configuración básica módulo"),
                new SecurityFlagInfo(SecurityFlags.ModificarDispositivosPos, true, "Modificar dispositivos POS"),
                new SecurityFlagInfo(SecurityFlags.ModificarConfigModulo, false, "Modificar configuración Escencial módulo"),
                new SecurityFlagInfo(SecurityFlags.ModificarFechaDocumento, true, "Cambiar Fecha Documento"),
                new SecurityFlagInfo(SecurityFlags.ModificarPerfilNotificaciones, true, "Modificar perfil notificaciones"),
                new SecurityFlagInfo(SecurityFlags.AbrirCicloDeNomina, false, "Abrir periodo de nómina"),
                new SecurityFlagInfo(SecurityFlags.VerCostoUnitario, false, "Permitir ver el costo"),
                new SecurityFlagInfo(SecurityFlags.Contabilizar, false, "Contabilizar documento"),
                new SecurityFlagInfo(SecurityFlags.CambiarEstadoPedido, true, "Cambiar estado pedido"),
                new SecurityFlagInfo(SecurityFlags.DescuentoPiePagina, true, "Aprobar descuento pié de página"),
                new SecurityFlagInfo(SecurityFlags.ModificarCorteX, true, "Modificar detalle corte X"),
                new SecurityFlagInfo(SecurityFlags.EjecucionDeAgente, false, "Ejecucion de agentes"),
                new SecurityFlagInfo(SecurityFlags.MoverCita, true, "Mover citas después de agendarse"),
                new SecurityFlagInfo(SecurityFlags.FacturarConCupoExcedido, true, "Facturar con cupo de credito excedido"),
                new SecurityFlagInfo(SecurityFlags.FacturarConFacturasVencidas, true, "Facturar con facturas vencidas"),
                new SecurityFlagInfo(SecurityFlags.ActivarPrecioVariableItem, false, "Activar precio variable item"),
                new SecurityFlagInfo(SecurityFlags.EditarGruposDeSeguridad, false, "Crear y modificar grupos de seguridad"),
                new SecurityFlagInfo(SecurityFlags.AdministrarSeguridad, false, "Asignar o denegar permisos"),
                new SecurityFlagInfo(SecurityFlags.CrearUsuarios, false, "Crear nuevos Usuarios"),
                new SecurityFlagInfo(SecurityFlags.ElaborarCopiasSeguridad, false, "Elaborar copias de seguridad"),
                new SecurityFlagInfo(SecurityFlags.ModificarImpuestos, false, "Modificar impuestos"),
                new SecurityFlagInfo(SecurityFlags.ModificarRetenciones, false, "Modificar retenciones")
            };
        }

        /// <summary>
        /// The search is linear and runs on every call. AuthorizeRequest.SecurityTaskInfo runs it
        /// on each read.
        /// </summary>
        public static SecurityFlagInfo GetOptionsByFlag(SecurityFlags flag)
        {
            // Returns the first matching entry, so only the first of any duplicate entries is
            // used. An unlisted flag returns null.
            return PropertiesByFlag.Where(x => x.Flag == flag).FirstOrDefault();
        }
    }
}
