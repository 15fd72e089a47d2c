/*
 * Keys for stored user preferences, numbered 0 to 35. Several names are aliases of earlier
 * members: they reuse an existing number, so reading or writing a preference under either name
 * touches the same stored value. Enum.ToString on a shared value may return either name, so
 * compare values rather than text.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum PreferenciasUsuarioEnum
    {
        EdadesCartera = 0,
        MenuOption = 1,
        AutoAbrirMenuMasUsado = 2,
        DetallarCantidadEnPresupuesto=3,
        MedioDePagoPreferido=4,
        InvFisicoOrdenPreferidoConteo = 5,
        InvFisicoOcultarinactivos = 6,
        InvFisicoOcultarItemsCero = 7,
        InvFisicoMostrarTeorico = 8,
        InvFisicoFormatoCaptura = 9,
        NavegacionHorizontalEnter=10,
        UltimoSilencioNotificacion=11,
        PerfilesNotificacion=12,
        ImpresionPorModulo=13,
        ImportComprasEtiqueta1=14,
        ImportComprasEtiqueta2=15,
        ImportComprasEtiqueta3=16,
        ImportComprasEtiqueta4=17,
        ImportComprasEtiqueta5=18,
        UiKeyboardMode = 19,
        UiPickerCloseModeItem = 20,
        UiPickerCloseModeAdiciones = 21,
        UiPickerCloseModeCondiciones = 22,
        /// <summary>
        /// These five names reuse values 5 to 9, the InvFisico members above, and add no numbers.
        /// </summary>
        ModoOrdenarPlanillaConteo = InvFisicoOrdenPreferidoConteo,
        ParmProccesPlanillaOcultarItemsInactivos = InvFisicoOcultarinactivos,
        ParmProccesPlanillaOcultarItemsEnCero = InvFisicoOcultarItemsCero,
        ParmMostrarTeoricoDetalle = InvFisicoMostrarTeorico,
        ParametroImprimirInvFisico = InvFisicoFormatoCaptura,
        /// <summary>
        /// Numbering resumes at 23 because the aliases above take no number of their own; ItemGrupo
        /// follows UiPickerCloseModeCondiciones (22).
        /// </summary>
        ItemGrupo = 23,
        ItemGrupo2 = 24,
        ItemGrupo3 = 25,
        ItemGrupo4 = 26,
        ItemGrupo5 = 27,
        PdvMedioPagoDefaultModuloFactura = 28,
        PreferenciaMediosPago = 29,
        RPT = 30,
        AdicionesVolverADetalle = 31,
        CondicionesVolverADetalle = 32,
        ProductosVolverADetalle = 33,
        TecladoMovil = 34,
        UltimoRangoAnalisisCartera = 35,
        /// <summary>
        /// The first four aliases map onto 19 to 22 and the last onto 10.
        /// </summary>
        KeyboardMode = UiKeyboardMode,
        PickerItemCompletionMode = UiPickerCloseModeItem,
        PickerAdicionCompletionMode = UiPickerCloseModeAdiciones,
        PickerCondicionCompletionMode = UiPickerCloseModeCondiciones,
        NavegacionConEnterHorizontalPOS = NavegacionHorizontalEnter,
    }
}
