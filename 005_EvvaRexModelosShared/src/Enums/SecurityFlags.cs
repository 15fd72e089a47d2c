/*
 * Lists permission flags, numbered 0 to 16 in declaration order. Each carries a SecurityFlagGroup
 * attribute giving its module, the same "EVVAREX!" string on every member, and a text in two parts
 * joined by '*'. The module comes from the attribute, not from the name:
 * TiposDocCambiarConsecutivo sits under Administrativo, while the other TiposDoc flags sit under
 * GestionDocumentos.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum SecurityFlags
    {
        /// <summary>
        /// NaN has value 0, so it is the default of any unset SecurityFlags field or variable. Its
        /// attribute text has the same two-part form as the others.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "NaN*NaN.")]
        NaN,
        [SecurityFlagGroup(SecurityModules.CuentaCorriente, "EVVAREX!", "Modificar Intereses*Modificar intereses de cuenta corriente.")]
        ModificarInteresesCuentaCorriente,
        [SecurityFlagGroup(SecurityModules.CuentaCorriente, "EVVAREX!", "Modificar gastos cobranza*Modificar los gastos de cobranza.")]
        ModificarGastosCobranzaCuentaCorriente,
        [SecurityFlagGroup(SecurityModules.CuentaCorriente, "EVVAREX!", "Modificar fecha Inicio*Modificar la fecha de inicio de pagos.")]
        ModificarFechaInicioPagosCuentaCorriente,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Administrar sedes*Agregar/modificar/eliminar sedes.")]
        AdministrarSedes,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Dar Obsequios*Permite daro obsequios en ventas.")]
        Obsequiar,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Aprobar descuento*Permite asignar un descuento en ventas.")]
        DarDescuentos,
        [SecurityFlagGroup(SecurityModules.Cartera, "EVVAREX!", "Trasladar POS a CxC*Trasladar un documento POS a cuentas por cobrar.")]
        TrasladarPosCxC,
        /// <summary>
        /// On this flag and the next two, the part after '*' is empty, so they carry only the first
        /// part. Several later entries begin their second part with a space.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Crear documentos*")]
        TiposDocAgregar,
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Eliminar documentos*")]
        TiposDocEliminar,
        [SecurityFlagGroup(SecurityModules.GestionDocumentos, "EVVAREX!", "Modificar documentos*")]
        TiposDocModificar,
        /// <summary>
        /// This flag has its own caption and description, distinct from RevisarEstadoContrato, so the
        /// two can be told apart in any listing built from these attributes.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Modificar consecutivos*Modificar el consecutivo de un tipo de documento.")]
        TiposDocCambiarConsecutivo,
        [SecurityFlagGroup(SecurityModules.Contratos, "EVVAREX!", "Revisar estado contrato* Revisar estado contrato.")]
        RevisarEstadoContrato,
        [SecurityFlagGroup(SecurityModules.Contabilidad, "EVVAREX!", "Anular lote* Anular un lote contable.")]
        AnularLoteContable,
        [SecurityFlagGroup(SecurityModules.Contabilidad, "EVVAREX!", "Agregar comprobante* Crear / agregar un nuevo comprobante.")]
        AgregarComprobanteContable,
        [SecurityFlagGroup(SecurityModules.Administrativo, "EVVAREX!", "Anular documentos* Permite anular Documentos.")]
        AnularDocumento,
        /// <summary>
        /// This is the last member, with value 16. Adding new flags at the end keeps every existing
        /// number, while inserting one earlier shifts all later values.
        /// </summary>
        [SecurityFlagGroup(SecurityModules.ABH, "EVVAREX!", "Cambiar lista precios alojamiento* Permite cambiar la lista de precios cuando se elije el alojamiento.")]
        PuedeCambiarListaAlojamiento,
    }
}
