/*
 * Defines the permission catalogue: SecurityModules lists the areas a permission belongs to, and
 * SecurityFlags lists the permissions. The first forty-four flags take implicit values 0 to 43,
 * and each carries a SecurityFlagGroup attribute with its module, the same second string and a
 * text of two parts split by an asterisk. The remaining flags have explicit values 44 to 91 and no
 * attribute, so only the first group has a module and text attached. Flag values are plain
 * integers, so reordering or renumbering members changes which member a given integer maps to.
 */
namespace EvvaRex.Modelos.Shared.Security
{
    /// <summary>
    /// Values run unbroken from Nan (0) to Empresa (18) implicitly, then 19 to 27 explicitly; a
    /// member inserted before Empresa would push Empresa to 19, the value of Administracion.
    /// </summary>
    public enum SecurityModules
    {
        Nan,
        Administrativo,
        CuentaCorriente,
        Cartera,
        GestionDocumentos,
        Contratos,
        Contabilidad,
        ABH,
        Nomina,
        Demanda,
        Tesoreria,
        Salud,
        Exportaciones,
        Inventarios,
        Utilidades,
        General,
        Seguridad,
        Facturacion,
        Empresa,
        /// <summary>
        /// Explicit numbering here continues the implicit run with no gap, so the next unused
        /// module value is 28.
        /// </summary>
        Administracion = 19,
        Admintivo = 20,
        AnularDocument = 21,
        Contabilidad_procesos_empresa = 22,
        Documentos = 23,
        Generico = 24,
        NONE = 25,
        Precios = 26,
        System = 27,
    }

    /// <summary>
    /// Not marked [Flags], so values are distinct codes, not bits to combine: 3 means
    /// AdministrarSedes, not a mix of 1 and 2.
    /// </summary>
    public enum SecurityFlags
    {
        /// <summary>
        /// The three CuentaCorriente flags come first as 0, 1 and 2; 0 is also
        /// default(SecurityFlags), so an unset field reads as ModificarInteresesCuentaCorriente.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.CuentaCorriente, "EVVAREX!", "Modificar Intereses*Modificar intereses de cuenta corriente.")]
        ModificarInteresesCuentaCorriente,
        [SecurityFlagGroup(SecurityModules.CuentaCorriente, "EVVAREX!", "Modificar gastos cobranza*Modificar los gastos de cobranza.")]
        ModificarGastosCobranzaCuentaCorriente,
        [SecurityFlagGroup(SecurityModules.CuentaCorriente, "EVVAREX!", "Modificar fecha Inicio*Modificar la fecha de inicio de pagos.")]
        ModificarFechaInicioPagosCuentaCorriente,
        /// <summary>
        /// Flags are not grouped by module position: Administrativo flags sit at 3, 6, 16, 17, 18,
        /// 23, 26, 28, 32, 33, 37, 42 and 43, so grouping by module has to read the attribute.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Administrar sedes*Agregar/modificar/eliminar sedes.")]
        AdministrarSedes,
        /// <summary>
        /// Obsequiar (4) and DarDescuentos (5) are under Facturacion; FlagEntregaObsequio (77) and
        /// FlagDarDescuentos (76) are different values, so a check against one never matches the
        /// other.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Facturacion, "EVVAREX!", "Dar Obsequios*Permite daro obsequios en ventas.")]
        Obsequiar,
        [SecurityFlagGroup(SecurityModules.Facturacion, "EVVAREX!", "Aprobar descuento a item*Permite asignar un descuento en ventas a un item específico.")]
        DarDescuentos,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Trasladar POS a CxC*Trasladar un documento POS a cuentas por cobrar.")]
        TrasladarPosCxC,
        /// <summary>
        /// The four GestionDocumentos flags for document types take 7 to 10; AnularDocumento at 14
        /// is in the same module but not adjacent.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Crear documentos*Crear nuevos tipos de documentos")]
        TiposDocAgregar,
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Eliminar documentos*Eliminar tipos de documentos")]
        TiposDocEliminar,
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Modificar documentos*Modificar tipos de documentos ")]
        TiposDocModificar,
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Modificar consecutivos*Modificar el consecutivo de un tipo de documento")]
        TiposDocCambiarConsecutivo,
        [SecurityFlagGroup(SecurityModules.Contratos, "EVVAREX!", "Revisar estado contrato*Revisar estado contrato ESP")]
        RevisarEstadoContrato,
        [SecurityFlagGroup(SecurityModules.Contabilidad, "EVVAREX!", "Anular lote*Anular un lote contable")]
        AnularLoteContable,
        [SecurityFlagGroup(SecurityModules.Contabilidad, "EVVAREX!", "Agregar comprobante*Crear / agregar un nuevo comprobante.")]
        AgregarComprobanteContable,
        /// <summary>
        /// AnularDocumento (14) is a separate code from AnularLoteContable (12), which is under
        /// Contabilidad, and from the later Annul (64) and Anulate (65).
        /// </summary>
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Anular Documentos*Anular cualquier tipo de documento")]
        AnularDocumento,
        [SecurityFlagGroup(SecurityModules.ABH, "EVVAREX!", "Cambiar lista precios alojamiento*Permite cambiar la lista de precios cuando se elije el alojamiento.")]
        PuedeCambiarListaAlojamiento,
        /// <summary>
        /// ModificarPrecioDeLista (16) and the later CambioDePrecio (73) are separate values.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Modificar precio en lista*Permite cambiar el precio de manera definitiva en una lista de precios.")]
        ModificarPrecioDeLista,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Cambiar estado de tercero*Permite cambiar el estado de un tercero")]
        ActivarInactivarTercero,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Cambiar estado de sucursal*Permite cambiar el estado de una sucursal")]
        ActivarInactivarSucursal,
        [SecurityFlagGroup(SecurityModules.Empresa, "EVVAREX!", "Modificar parametros empresa*Permite modificar la configuración general de la empresa ")]
        AjustarParametrosEmpresa,
        [SecurityFlagGroup(SecurityModules.ABH, "EVVAREX!", "Modificar Pedidos*Indica si el usuario puede modificar un pedido que ya se confirmó")]
        ModificarPedidosConfirmados,
        [SecurityFlagGroup(SecurityModules.ABH, "EVVAREX!", "Desbloquear pedido*Permite al usuario liberar un bloqueo de ubicación aunque no le pertenezca.")]
        PuedeForzarLiberarBloqueo,
        /// <summary>
        /// ModificarParametrosEmpresaModulo (22) and ModificarConfigModulo (24) are both under
        /// Empresa but are different codes, with ModificarDispositivosPos (23) between them.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Empresa, "EVVAREX!", "Modificar configuración básica módulo*Permite modificar configuración relacionada de un módulo. (Impresión, tipo documento, ccostos etc)")]
        ModificarParametrosEmpresaModulo,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Modificar dispositivos POS*Permite modificar los dispositivos POS asociados al equipo.")]
        ModificarDispositivosPos,
        [SecurityFlagGroup(SecurityModules.Empresa, "EVVAREX!", "Modificar configuración Escencial módulo*Permite modificar la configuración escencial de un módulo.")]
        ModificarConfigModulo,
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Cambiar Fecha Documento*Permite cambiar la fecha de un documento que ya está confirmado.")]
        ModificarFechaDocumento,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Modificar perfil notificaciones*Permite modificar el perfil de notificaciones.")]
        ModificarPerfilNotificaciones,
        [SecurityFlagGroup(SecurityModules.Nomina, "EVVAREX!", "Abrir periodo de nómina*Permite abrir un period de nómina para su edición.")]
        AbrirCicloDeNomina,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Permitir ver el costo*Permite ver el costo unitario de un producto.")]
        VerCostoUnitario,
        [SecurityFlagGroup(SecurityModules.Contabilidad, "EVVAREX!", "Contabilizar documento*Permite contabilizar documentos.")]
        Contabilizar,
        [SecurityFlagGroup(SecurityModules.Demanda, "EVVAREX!", "Cambiar estado pedido*Permite Cambiar el estado de los pedidos.")]
        CambiarEstadoPedido,
        /// <summary>
        /// DescuentoPiePagina is 31; the later Doc_DescuentosPies is 66, a different value.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Facturacion, "EVVAREX!", "Aprobar descuento pié de página*Permite asignar un descuento sobre el total de una factura.")]
        DescuentoPiePagina,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Modificar detalle corte X*Permite modificar el detalle de un corte X")]
        ModificarCorteX,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Ejecucion de agentes*Los agentes permite hacer revisiones programadas y ejecutar acciones preventivas y correctivas sobre la base de datos ")]
        EjecucionDeAgente,
        [SecurityFlagGroup(SecurityModules.Salud, "EVVAREX!", "Mover citas después de agendarse*Permite mover una cita de hora o fecha despues de haber sido agendada.")]
        MoverCita,
        /// <summary>
        /// FacturarConCupoExcedido (35) and FacturarConFacturasVencidas (36) are adjacent
        /// Facturacion flags with separate values.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Facturacion, "EVVAREX!", "Facturar con cupo de credito excedido*Permite con la ayuda de un supervisor facturar aun cuando el cupo se haya exvedido ")]
        FacturarConCupoExcedido,
        [SecurityFlagGroup(SecurityModules.Facturacion, "EVVAREX!", "Facturar con facturas vencidas*Permite con la ayuda de un supervisor facturar aun cuando tenga facturas vencidas.")]
        FacturarConFacturasVencidas,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Activar precio variable item*Permite activar la opción de precio variable para un item")]
        ActivarPrecioVariableItem,
        /// <summary>
        /// The four Seguridad flags take 38 to 41; the later SeguridadMaster (72) is a separate
        /// value with no attribute.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Seguridad, "EVVAREX!", "Crear y modificar grupos de seguridad*Le permite al usuario que lo ostenta crear o modificar grupos de seguridad ")]
        EditarGruposDeSeguridad,
        [SecurityFlagGroup(SecurityModules.Seguridad, "EVVAREX!", "Asignar o denegar permisos*Permite cambiar los permisos propios o de otros usuarios ")]
        AdministrarSeguridad,
        [SecurityFlagGroup(SecurityModules.Seguridad, "EVVAREX!", "Crear nuevos Usuarios*Permite crear nuevos usuarios ")]
        CrearUsuarios,
        [SecurityFlagGroup(SecurityModules.Seguridad, "EVVAREX!", "Elaborar copias de seguridad*Permite elaborar copias de seguridad, solo puede ser asignado por una persona que ya lo pueda hacer ")]
        ElaborarCopiasSeguridad,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Modificar impuestos*Permite modificar  impuestos ")]
        ModificarImpuestos,
        /// <summary>
        /// ModificarRetenciones is 43, the highest implicit value; a member added after it without
        /// a number would also be 44, share CODIGO_DESARROLLADOR's value, and converting 44 back to
        /// a name could then yield either.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Modificar retenciones*Modificar retenciones ")]
        ModificarRetenciones,
        // No file gives these flags: next free numbers, above the highest in use (the README lists them).
        CODIGO_DESARROLLADOR = 44,
        /// <summary>
        /// From here every value is written out and has no SecurityFlagGroup, so these members have
        /// no module or text attached.
        /// </summary>
        POS = 45,
        /// <summary>
        /// Generic action names with similar meaning are distinct values, for example Ver 49 and
        /// Read 56, Editar 47 and Edit 57, Insertar 50, Agregar 53, Create 62 and Crear 82, so none
        /// of them compare equal.
        /// </summary>
        Ejecutar = 46,
        Editar = 47,
        BitCanUpdate = 48,
        Ver = 49,
        Insertar = 50,
        Modificar = 51,
        Update = 52,
        Agregar = 53,
        APPLY_SUGGESTED_PRICE_IMPORT_ITEMS = 54,
        LiteMode = 55,
        Read = 56,
        Edit = 57,
        FullAccess = 58,
        CONSULTAR = 59,
        REDEFINIR = 60,
        VER_PARAM_RELACIONADOS = 61,
        Create = 62,
        TERCEROS_REVISAR_INHABILITAR = 63,
        Annul = 64,
        /// <summary>
        /// Annul (64) and Anulate (65) differ by one and are not aliases of each other.
        /// </summary>
        Anulate = 65,
        Doc_DescuentosPies = 66,
        INV_VEROCULTARCOSTO = 67,
        ItemPrecioVariable = 68,
        TERCEROS_INHABILITAR = 69,
        Configurate = 70,
        Write = 71,
        SeguridadMaster = 72,
        CambioDePrecio = 73,
        /// <summary>
        /// Flag-prefixed members are separate from attributed flags with similar names, for example
        /// FlagPermitirModificarPedidoConfirmado 74 against ModificarPedidosConfirmados 20.
        /// </summary>
        FlagPermitirModificarPedidoConfirmado = 74,
        FlagForzarLiberarMesa = 75,
        FlagDarDescuentos = 76,
        FlagEntregaObsequio = 77,
        FlagPosCXC = 78,
        FlagModificarListaHospedajeBalance = 79,
        Abh_CambioListaAlojamiento = 80,
        AgregarComprobante = 81,
        Crear = 82,
        Eliminar = 83,
        ModificarDocumento = 84,
        Modificarconsecutivo = 85,
        PuedeGenerarAutorizacionDescuento = 86,
        PuedeGenerarAutorizacionObsequio = 87,
        /// <summary>
        /// TrasladarPOS_CXC (88) is a third value beside TrasladarPosCxC (6) and FlagPosCXC (78).
        /// </summary>
        TrasladarPOS_CXC = 88,
        ModificarCuentaCorrienteFechaInicial = 89,
        ModificarGastosCobranza = 90,
        /// <summary>
        /// ModificarInteresCobrado is 91, the highest value in the enum, and differs from
        /// ModificarInteresesCuentaCorriente at 0.
        /// </summary>
        ModificarInteresCobrado = 91,
    }
}
