using System;
using StrawberryShake;
using StrawberryShake.Serialization;

#nullable disable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ModulesSerializer
        : IInputValueFormatter
        , ILeafValueParser<string, Modules>
    {

        /// <summary>
        /// Gets the type name of the leaf value before serialization.
        /// </summary>
        public string TypeName => "Modules";

        /// <summary>
        /// Parses a serialized value an transforms it into a runtime representation.
        /// </summary>
        /// <param name="serializedValue">
        /// The serialized value.
        /// </param>
        /// <returns>
        /// Returns the serialized value represented in its runtime format.
        /// </returns>
        public Modules Parse(string serializedValue)
        {
            return serializedValue switch
            {
                "NODEFINIDO" => Modules.Nodefinido,
                "VENTAS" => Modules.Ventas,
                "SALDOS_INICIALES_SERVICIOS" => Modules.SaldosInicialesServicios,
                "RECIBO_DE_CAJA" => Modules.ReciboDeCaja,
                "VENTAS_FACTURA_AUTOMATICA" => Modules.VentasFacturaAutomatica,
                "REMISIONES_VENTAS" => Modules.RemisionesVentas,
                "VENTAS_NOTAS_CR" => Modules.VentasNotasCr,
                "VENTAS_NOTAS_DB" => Modules.VentasNotasDb,
                "VENTAS_CONTRATOS" => Modules.VentasContratos,
                "INVENTARIO_ES" => Modules.InventarioEs,
                "COMPRAS_COMPROBANTE_ENTRADA" => Modules.ComprasComprobanteEntrada,
                "COMPRAS_NOTAS_CR" => Modules.ComprasNotasCr,
                "COMPRAS_NOTAS_DB" => Modules.ComprasNotasDb,
                "COMPROBANTE_EGRESO" => Modules.ComprobanteEgreso,
                "VENTAS_POS" => Modules.VentasPos,
                "VENTAS_DEVOLUCIONES" => Modules.VentasDevoluciones,
                "SALDOS_INICIALES_CX_C" => Modules.SaldosInicialesCxC,
                "SALDOS_INICIALES_CX_P" => Modules.SaldosInicialesCxP,
                "COMPRAS_DEVOLUCIONES" => Modules.ComprasDevoluciones,
                "PEDIDO_DE_VENTA" => Modules.PedidoDeVenta,
                "GUIA_DE_TRANSPORTE" => Modules.GuiaDeTransporte,
                "INVENTARIO_AJUSTE" => Modules.InventarioAjuste,
                "TRASLADO_INVENTARIOS" => Modules.TrasladoInventarios,
                "TRASLADO_POS_A_CX_C" => Modules.TrasladoPosACxC,
                "AUTO_CONSUMO_INVENTARIO" => Modules.AutoConsumoInventario,
                "REMISION_COMPRAS" => Modules.RemisionCompras,
                "ORDEN_PRODUCCION" => Modules.OrdenProduccion,
                "CITAS_FACTURA" => Modules.CitasFactura,
                "ABH_FACTURA" => Modules.AbhFactura,
                "ABH_PEDIDO_COMANDA" => Modules.AbhPedidoComanda,
                "PRESUPUESTO_TRATAMIENTO_SALUD" => Modules.PresupuestoTratamientoSalud,
                "RENTA_ACTIVOS" => Modules.RentaActivos,
                "PRESUPUESTO_MODO_PLAN_SEPARE" => Modules.PresupuestoModoPlanSepare,
                "PLANILLA_ACOPIO" => Modules.PlanillaAcopio,
                "DEVOLUCIONES_EN_VENTAS" => Modules.DevolucionesEnVentas,
                "DEVOLUCIONES_EN_COMPRAS" => Modules.DevolucionesEnCompras,
                "CERTIFICADOS_VARIOS" => Modules.CertificadosVarios,
                "PRESUPUESTO_MODO_PRESUPUESTO" => Modules.PresupuestoModoPresupuesto,
                "FACE_ATTACHED_DOCUMENT" => Modules.FaceAttachedDocument,
                "VENTAS_FACT_E_SETPRUEBAS" => Modules.VentasFactESetpruebas,
                "VENTAS_FACT_E_SET_PRUEBAS_N_CR" => Modules.VentasFactESetPruebasNCr,
                "VENTAS_FACT_E_SET_PRUEBAS_N_DB" => Modules.VentasFactESetPruebasNDb,
                "RESERVAS_ABH" => Modules.ReservasAbh,
                "DOCUMENTO_SOPORTE_NOMINA" => Modules.DocumentoSoporteNomina,
                "DOCUMENTO_SOPORTE_NOMINA_SET_PRUEBAS" => Modules.DocumentoSoporteNominaSetPruebas,
                "NOTA_AJUSTE_DOC_SOPORTE_NOMINA" => Modules.NotaAjusteDocSoporteNomina,
                "NOTA_AJUSTE_DOC_SOPORTE_NOMINA_SET_PRUEBAS" => Modules.NotaAjusteDocSoporteNominaSetPruebas,
                "APPLICATION_RESPONSE" => Modules.ApplicationResponse,
                "TRANSACCIONES_ELECTRONICAS" => Modules.TransaccionesElectronicas,
                "VENTAS_FACTURACION_POS_ELECTRONICO" => Modules.VentasFacturacionPosElectronico,
                "PARQUEADERO" => Modules.Parqueadero,
                "ANTICIPOS_COMPRAS" => Modules.AnticiposCompras,
                "ANTICIPOS_VENTAS" => Modules.AnticiposVentas,
                "OTROS_EGRESOS" => Modules.OtrosEgresos,
                "OTROS_INGRESOS" => Modules.OtrosIngresos,
                "CRUCE_DE_CUENTAS" => Modules.CruceDeCuentas,
                "COMPRAS_NOTASPOR_APLICAR" => Modules.ComprasNotasporAplicar,
                "VENTAS_NOTAS_POR_APLICAR" => Modules.VentasNotasPorAplicar,
                "PEDIDO_DE_COMPRA" => Modules.PedidoDeCompra,
                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum Modules"),
            };
        }

        /// <summary>
        /// Formats an input literal valid for queries.
        /// </summary>
        /// <param name="runtimeValue">
        /// The runtime value.
        /// </param>
        /// <returns>
        /// Returns the input formatted runtime value.
        /// </returns>
        public object Format(object runtimeValue)
        {
            return runtimeValue is Modules enumValue ? enumValue switch
            {
                Modules.Nodefinido => "NODEFINIDO",
                Modules.Ventas => "VENTAS",
                Modules.SaldosInicialesServicios => "SALDOS_INICIALES_SERVICIOS",
                Modules.ReciboDeCaja => "RECIBO_DE_CAJA",
                Modules.VentasFacturaAutomatica => "VENTAS_FACTURA_AUTOMATICA",
                Modules.RemisionesVentas => "REMISIONES_VENTAS",
                Modules.VentasNotasCr => "VENTAS_NOTAS_CR",
                Modules.VentasNotasDb => "VENTAS_NOTAS_DB",
                Modules.VentasContratos => "VENTAS_CONTRATOS",
                Modules.InventarioEs => "INVENTARIO_ES",
                Modules.ComprasComprobanteEntrada => "COMPRAS_COMPROBANTE_ENTRADA",
                Modules.ComprasNotasCr => "COMPRAS_NOTAS_CR",
                Modules.ComprasNotasDb => "COMPRAS_NOTAS_DB",
                Modules.ComprobanteEgreso => "COMPROBANTE_EGRESO",
                Modules.VentasPos => "VENTAS_POS",
                Modules.VentasDevoluciones => "VENTAS_DEVOLUCIONES",
                Modules.SaldosInicialesCxC => "SALDOS_INICIALES_CX_C",
                Modules.SaldosInicialesCxP => "SALDOS_INICIALES_CX_P",
                Modules.ComprasDevoluciones => "COMPRAS_DEVOLUCIONES",
                Modules.PedidoDeVenta => "PEDIDO_DE_VENTA",
                Modules.GuiaDeTransporte => "GUIA_DE_TRANSPORTE",
                Modules.InventarioAjuste => "INVENTARIO_AJUSTE",
                Modules.TrasladoInventarios => "TRASLADO_INVENTARIOS",
                Modules.TrasladoPosACxC => "TRASLADO_POS_A_CX_C",
                Modules.AutoConsumoInventario => "AUTO_CONSUMO_INVENTARIO",
                Modules.RemisionCompras => "REMISION_COMPRAS",
                Modules.OrdenProduccion => "ORDEN_PRODUCCION",
                Modules.CitasFactura => "CITAS_FACTURA",
                Modules.AbhFactura => "ABH_FACTURA",
                Modules.AbhPedidoComanda => "ABH_PEDIDO_COMANDA",
                Modules.PresupuestoTratamientoSalud => "PRESUPUESTO_TRATAMIENTO_SALUD",
                Modules.RentaActivos => "RENTA_ACTIVOS",
                Modules.PresupuestoModoPlanSepare => "PRESUPUESTO_MODO_PLAN_SEPARE",
                Modules.PlanillaAcopio => "PLANILLA_ACOPIO",
                Modules.DevolucionesEnVentas => "DEVOLUCIONES_EN_VENTAS",
                Modules.DevolucionesEnCompras => "DEVOLUCIONES_EN_COMPRAS",
                Modules.CertificadosVarios => "CERTIFICADOS_VARIOS",
                Modules.PresupuestoModoPresupuesto => "PRESUPUESTO_MODO_PRESUPUESTO",
                Modules.FaceAttachedDocument => "FACE_ATTACHED_DOCUMENT",
                Modules.VentasFactESetpruebas => "VENTAS_FACT_E_SETPRUEBAS",
                Modules.VentasFactESetPruebasNCr => "VENTAS_FACT_E_SET_PRUEBAS_N_CR",
                Modules.VentasFactESetPruebasNDb => "VENTAS_FACT_E_SET_PRUEBAS_N_DB",
                Modules.ReservasAbh => "RESERVAS_ABH",
                Modules.DocumentoSoporteNomina => "DOCUMENTO_SOPORTE_NOMINA",
                Modules.DocumentoSoporteNominaSetPruebas => "DOCUMENTO_SOPORTE_NOMINA_SET_PRUEBAS",
                Modules.NotaAjusteDocSoporteNomina => "NOTA_AJUSTE_DOC_SOPORTE_NOMINA",
                Modules.NotaAjusteDocSoporteNominaSetPruebas => "NOTA_AJUSTE_DOC_SOPORTE_NOMINA_SET_PRUEBAS",
                Modules.ApplicationResponse => "APPLICATION_RESPONSE",
                Modules.TransaccionesElectronicas => "TRANSACCIONES_ELECTRONICAS",
                Modules.VentasFacturacionPosElectronico => "VENTAS_FACTURACION_POS_ELECTRONICO",
                Modules.Parqueadero => "PARQUEADERO",
                Modules.AnticiposCompras => "ANTICIPOS_COMPRAS",
                Modules.AnticiposVentas => "ANTICIPOS_VENTAS",
                Modules.OtrosEgresos => "OTROS_EGRESOS",
                Modules.OtrosIngresos => "OTROS_INGRESOS",
                Modules.CruceDeCuentas => "CRUCE_DE_CUENTAS",
                Modules.ComprasNotasporAplicar => "COMPRAS_NOTASPOR_APLICAR",
                Modules.VentasNotasPorAplicar => "VENTAS_NOTAS_POR_APLICAR",
                Modules.PedidoDeCompra => "PEDIDO_DE_COMPRA",
                _ => throw new GraphQLClientException("Enum Modules value '" + runtimeValue + "' can't be converted to string"),
            } : throw new GraphQLClientException("Enum Modules value '" + runtimeValue + "' can't be converted to string");
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class TipoInconsistenciaSerializer
        : IInputValueFormatter
        , ILeafValueParser<string, TipoInconsistencia>
    {

        /// <summary>
        /// Gets the type name of the leaf value before serialization.
        /// </summary>
        public string TypeName => "TipoInconsistencia";

        /// <summary>
        /// Parses a serialized value an transforms it into a runtime representation.
        /// </summary>
        /// <param name="serializedValue">
        /// The serialized value.
        /// </param>
        /// <returns>
        /// Returns the serialized value represented in its runtime format.
        /// </returns>
        public TipoInconsistencia Parse(string serializedValue)
        {
            return serializedValue switch
            {
                "INCONSISTENCIA" => TipoInconsistencia.Inconsistencia,
                "ADVERTENCIA" => TipoInconsistencia.Advertencia,
                "ERROR_CRITICO" => TipoInconsistencia.ErrorCritico,
                "INFO" => TipoInconsistencia.Info,
                "PROCESO_FINALIZADO" => TipoInconsistencia.ProcesoFinalizado,
                "PROCESO_FINALIZADO_CON_ERRORES" => TipoInconsistencia.ProcesoFinalizadoConErrores,
                "PROCESO_FINALIZADO_CON_ADVERTENCIAS" => TipoInconsistencia.ProcesoFinalizadoConAdvertencias,
                "NO_APLICA" => TipoInconsistencia.NoAplica,
                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum TipoInconsistencia"),
            };
        }

        /// <summary>
        /// Formats an input literal valid for queries.
        /// </summary>
        /// <param name="runtimeValue">
        /// The runtime value.
        /// </param>
        /// <returns>
        /// Returns the input formatted runtime value.
        /// </returns>
        public object Format(object runtimeValue)
        {
            return runtimeValue is TipoInconsistencia enumValue ? enumValue switch
            {
                TipoInconsistencia.Inconsistencia => "INCONSISTENCIA",
                TipoInconsistencia.Advertencia => "ADVERTENCIA",
                TipoInconsistencia.ErrorCritico => "ERROR_CRITICO",
                TipoInconsistencia.Info => "INFO",
                TipoInconsistencia.ProcesoFinalizado => "PROCESO_FINALIZADO",
                TipoInconsistencia.ProcesoFinalizadoConErrores => "PROCESO_FINALIZADO_CON_ERRORES",
                TipoInconsistencia.ProcesoFinalizadoConAdvertencias => "PROCESO_FINALIZADO_CON_ADVERTENCIAS",
                TipoInconsistencia.NoAplica => "NO_APLICA",
                _ => throw new GraphQLClientException("Enum TipoInconsistencia value '" + runtimeValue + "' can't be converted to string"),
            } : throw new GraphQLClientException("Enum TipoInconsistencia value '" + runtimeValue + "' can't be converted to string");
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class SecurityFlagsSerializer
        : IInputValueFormatter
        , ILeafValueParser<string, SecurityFlags>
    {

        /// <summary>
        /// Gets the type name of the leaf value before serialization.
        /// </summary>
        public string TypeName => "SecurityFlags";

        /// <summary>
        /// Parses a serialized value an transforms it into a runtime representation.
        /// </summary>
        /// <param name="serializedValue">
        /// The serialized value.
        /// </param>
        /// <returns>
        /// Returns the serialized value represented in its runtime format.
        /// </returns>
        public SecurityFlags Parse(string serializedValue)
        {
            return serializedValue switch
            {
                "MODIFICAR_INTERESES_CUENTA_CORRIENTE" => SecurityFlags.ModificarInteresesCuentaCorriente,
                "MODIFICAR_GASTOS_COBRANZA_CUENTA_CORRIENTE" => SecurityFlags.ModificarGastosCobranzaCuentaCorriente,
                "MODIFICAR_FECHA_INICIO_PAGOS_CUENTA_CORRIENTE" => SecurityFlags.ModificarFechaInicioPagosCuentaCorriente,
                "ADMINISTRAR_SEDES" => SecurityFlags.AdministrarSedes,
                "OBSEQUIAR" => SecurityFlags.Obsequiar,
                "DAR_DESCUENTOS" => SecurityFlags.DarDescuentos,
                "TRASLADAR_POS_CX_C" => SecurityFlags.TrasladarPosCxC,
                "TIPOS_DOC_AGREGAR" => SecurityFlags.TiposDocAgregar,
                "TIPOS_DOC_ELIMINAR" => SecurityFlags.TiposDocEliminar,
                "TIPOS_DOC_MODIFICAR" => SecurityFlags.TiposDocModificar,
                "TIPOS_DOC_CAMBIAR_CONSECUTIVO" => SecurityFlags.TiposDocCambiarConsecutivo,
                "REVISAR_ESTADO_CONTRATO" => SecurityFlags.RevisarEstadoContrato,
                "ANULAR_LOTE_CONTABLE" => SecurityFlags.AnularLoteContable,
                "AGREGAR_COMPROBANTE_CONTABLE" => SecurityFlags.AgregarComprobanteContable,
                "ANULAR_DOCUMENTO" => SecurityFlags.AnularDocumento,
                "PUEDE_CAMBIAR_LISTA_ALOJAMIENTO" => SecurityFlags.PuedeCambiarListaAlojamiento,
                "MODIFICAR_PRECIO_DE_LISTA" => SecurityFlags.ModificarPrecioDeLista,
                "ACTIVAR_INACTIVAR_TERCERO" => SecurityFlags.ActivarInactivarTercero,
                "ACTIVAR_INACTIVAR_SUCURSAL" => SecurityFlags.ActivarInactivarSucursal,
                "AJUSTAR_PARAMETROS_EMPRESA" => SecurityFlags.AjustarParametrosEmpresa,
                "MODIFICAR_PEDIDOS_CONFIRMADOS" => SecurityFlags.ModificarPedidosConfirmados,
                "PUEDE_FORZAR_LIBERAR_BLOQUEO" => SecurityFlags.PuedeForzarLiberarBloqueo,
                "MODIFICAR_PARAMETROS_EMPRESA_MODULO" => SecurityFlags.ModificarParametrosEmpresaModulo,
                "MODIFICAR_DISPOSITIVOS_POS" => SecurityFlags.ModificarDispositivosPos,
                "MODIFICAR_CONFIG_MODULO" => SecurityFlags.ModificarConfigModulo,
                "MODIFICAR_FECHA_DOCUMENTO" => SecurityFlags.ModificarFechaDocumento,
                "MODIFICAR_PERFIL_NOTIFICACIONES" => SecurityFlags.ModificarPerfilNotificaciones,
                "ABRIR_CICLO_DE_NOMINA" => SecurityFlags.AbrirCicloDeNomina,
                "VER_COSTO_UNITARIO" => SecurityFlags.VerCostoUnitario,
                "CONTABILIZAR" => SecurityFlags.Contabilizar,
                "CAMBIAR_ESTADO_PEDIDO" => SecurityFlags.CambiarEstadoPedido,
                "DESCUENTO_PIE_PAGINA" => SecurityFlags.DescuentoPiePagina,
                "MODIFICAR_CORTE_X" => SecurityFlags.ModificarCorteX,
                "EJECUCION_DE_AGENTE" => SecurityFlags.EjecucionDeAgente,
                "MOVER_CITA" => SecurityFlags.MoverCita,
                "FACTURAR_CON_CUPO_EXCEDIDO" => SecurityFlags.FacturarConCupoExcedido,
                "FACTURAR_CON_FACTURAS_VENCIDAS" => SecurityFlags.FacturarConFacturasVencidas,
                "ACTIVAR_PRECIO_VARIABLE_ITEM" => SecurityFlags.ActivarPrecioVariableItem,
                "EDITAR_GRUPOS_DE_SEGURIDAD" => SecurityFlags.EditarGruposDeSeguridad,
                "ADMINISTRAR_SEGURIDAD" => SecurityFlags.AdministrarSeguridad,
                "CREAR_USUARIOS" => SecurityFlags.CrearUsuarios,
                "ELABORAR_COPIAS_SEGURIDAD" => SecurityFlags.ElaborarCopiasSeguridad,
                "MODIFICAR_IMPUESTOS" => SecurityFlags.ModificarImpuestos,
                "MODIFICAR_RETENCIONES" => SecurityFlags.ModificarRetenciones,
                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum SecurityFlags"),
            };
        }

        /// <summary>
        /// Formats an input literal valid for queries.
        /// </summary>
        /// <param name="runtimeValue">
        /// The runtime value.
        /// </param>
        /// <returns>
        /// Returns the input formatted runtime value.
        /// </returns>
        public object Format(object runtimeValue)
        {
            return runtimeValue is SecurityFlags enumValue ? enumValue switch
            {
                SecurityFlags.ModificarInteresesCuentaCorriente => "MODIFICAR_INTERESES_CUENTA_CORRIENTE",
                SecurityFlags.ModificarGastosCobranzaCuentaCorriente => "MODIFICAR_GASTOS_COBRANZA_CUENTA_CORRIENTE",
                SecurityFlags.ModificarFechaInicioPagosCuentaCorriente => "MODIFICAR_FECHA_INICIO_PAGOS_CUENTA_CORRIENTE",
                SecurityFlags.AdministrarSedes => "ADMINISTRAR_SEDES",
                SecurityFlags.Obsequiar => "OBSEQUIAR",
                SecurityFlags.DarDescuentos => "DAR_DESCUENTOS",
                SecurityFlags.TrasladarPosCxC => "TRASLADAR_POS_CX_C",
                SecurityFlags.TiposDocAgregar => "TIPOS_DOC_AGREGAR",
                SecurityFlags.TiposDocEliminar => "TIPOS_DOC_ELIMINAR",
                SecurityFlags.TiposDocModificar => "TIPOS_DOC_MODIFICAR",
                SecurityFlags.TiposDocCambiarConsecutivo => "TIPOS_DOC_CAMBIAR_CONSECUTIVO",
                SecurityFlags.RevisarEstadoContrato => "REVISAR_ESTADO_CONTRATO",
                SecurityFlags.AnularLoteContable => "ANULAR_LOTE_CONTABLE",
                SecurityFlags.AgregarComprobanteContable => "AGREGAR_COMPROBANTE_CONTABLE",
                SecurityFlags.AnularDocumento => "ANULAR_DOCUMENTO",
                SecurityFlags.PuedeCambiarListaAlojamiento => "PUEDE_CAMBIAR_LISTA_ALOJAMIENTO",
                SecurityFlags.ModificarPrecioDeLista => "MODIFICAR_PRECIO_DE_LISTA",
                SecurityFlags.ActivarInactivarTercero => "ACTIVAR_INACTIVAR_TERCERO",
                SecurityFlags.ActivarInactivarSucursal => "ACTIVAR_INACTIVAR_SUCURSAL",
                SecurityFlags.AjustarParametrosEmpresa => "AJUSTAR_PARAMETROS_EMPRESA",
                SecurityFlags.ModificarPedidosConfirmados => "MODIFICAR_PEDIDOS_CONFIRMADOS",
                SecurityFlags.PuedeForzarLiberarBloqueo => "PUEDE_FORZAR_LIBERAR_BLOQUEO",
                SecurityFlags.ModificarParametrosEmpresaModulo => "MODIFICAR_PARAMETROS_EMPRESA_MODULO",
                SecurityFlags.ModificarDispositivosPos => "MODIFICAR_DISPOSITIVOS_POS",
                SecurityFlags.ModificarConfigModulo => "MODIFICAR_CONFIG_MODULO",
                SecurityFlags.ModificarFechaDocumento => "MODIFICAR_FECHA_DOCUMENTO",
                SecurityFlags.ModificarPerfilNotificaciones => "MODIFICAR_PERFIL_NOTIFICACIONES",
                SecurityFlags.AbrirCicloDeNomina => "ABRIR_CICLO_DE_NOMINA",
                SecurityFlags.VerCostoUnitario => "VER_COSTO_UNITARIO",
                SecurityFlags.Contabilizar => "CONTABILIZAR",
                SecurityFlags.CambiarEstadoPedido => "CAMBIAR_ESTADO_PEDIDO",
                SecurityFlags.DescuentoPiePagina => "DESCUENTO_PIE_PAGINA",
                SecurityFlags.ModificarCorteX => "MODIFICAR_CORTE_X",
                SecurityFlags.EjecucionDeAgente => "EJECUCION_DE_AGENTE",
                SecurityFlags.MoverCita => "MOVER_CITA",
                SecurityFlags.FacturarConCupoExcedido => "FACTURAR_CON_CUPO_EXCEDIDO",
                SecurityFlags.FacturarConFacturasVencidas => "FACTURAR_CON_FACTURAS_VENCIDAS",
                SecurityFlags.ActivarPrecioVariableItem => "ACTIVAR_PRECIO_VARIABLE_ITEM",
                SecurityFlags.EditarGruposDeSeguridad => "EDITAR_GRUPOS_DE_SEGURIDAD",
                SecurityFlags.AdministrarSeguridad => "ADMINISTRAR_SEGURIDAD",
                SecurityFlags.CrearUsuarios => "CREAR_USUARIOS",
                SecurityFlags.ElaborarCopiasSeguridad => "ELABORAR_COPIAS_SEGURIDAD",
                SecurityFlags.ModificarImpuestos => "MODIFICAR_IMPUESTOS",
                SecurityFlags.ModificarRetenciones => "MODIFICAR_RETENCIONES",
                _ => throw new GraphQLClientException("Enum SecurityFlags value '" + runtimeValue + "' can't be converted to string"),
            } : throw new GraphQLClientException("Enum SecurityFlags value '" + runtimeValue + "' can't be converted to string");
        }
    }
}
namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class PrintVersionOptionsSerializer
        : IInputValueFormatter
        , ILeafValueParser<string, PrintVersionOptions>
    {

        /// <summary>
        /// Gets the type name of the leaf value before serialization.
        /// </summary>
        public string TypeName => "PrintVersionOptions";

        /// <summary>
        /// Parses a serialized value an transforms it into a runtime representation.
        /// </summary>
        /// <param name="serializedValue">
        /// The serialized value.
        /// </param>
        /// <returns>
        /// Returns the serialized value represented in its runtime format.
        /// </returns>
        public PrintVersionOptions Parse(string serializedValue)
        {
            return serializedValue switch
            {
                "LAST_VERSION" => PrintVersionOptions.LastVersion,
                "EVERYTHING" => PrintVersionOptions.Everything,
                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum PrintVersionOptions"),
            };
        }

        /// <summary>
        /// Formats an input literal valid for queries.
        /// </summary>
        /// <param name="runtimeValue">
        /// The runtime value.
        /// </param>
        /// <returns>
        /// Returns the input formatted runtime value.
        /// </returns>
        public object Format(object runtimeValue)
        {
            return runtimeValue is PrintVersionOptions enumValue ? enumValue switch
            {
                PrintVersionOptions.LastVersion => "LAST_VERSION",
                PrintVersionOptions.Everything => "EVERYTHING",
                _ => throw new GraphQLClientException("Enum PrintVersionOptions value '" + runtimeValue + "' can't be converted to string"),
            } : throw new GraphQLClientException("Enum PrintVersionOptions value '" + runtimeValue + "' can't be converted to string");
        }
    }
}
