namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Each member name ends with its own numeric value, so the suffix and the assigned number must
    /// be kept in step when adding or renaming groups.
    /// </summary>
    public enum EvvaRexTagsGroups

    {
        /// <summary>
        /// Zero acts as the catch-all group rather than a real category.
        /// </summary>
        Todos_0 = 0,
        Items_1  =  1,
        Terceros_2 = 2,
        LotesInventario_3 = 3,
        CustomModules_4 = 4,
        UbicacionesMesasHabitacionesDocmicilios_5 = 5,
        MetaTags_6 = 6,
        AppProfiles_7 = 7,
        FACEMonedasISO4217_8 = 8,
        FACEPaisesISO31661_9 = 9,
        FACETipoDocumentoElectronico_10 = 10,
        FACETiposdeimpuestos_11 = 11,
        FACETiposdocumentosdeidentidad_12 = 12,
        FACEConceptonotascredito_13 = 13,
        FACEConceptonotadebito_14 = 14,
        FACEMediosdepago_15 = 15,
        FACETiposderegimen_16 = 16,
        FACEIncoterms_17 = 17,
        FACETipoResponsabilidad_18 = 18,
        DriverFieldSource_19 = 19,
        FACECodigosderespuesta_20 = 20,
        FACEConceptosdedescuento_21 = 21,
        FACECodigosmuestrasregalos_22 = 22,
        FACEUnidadesdemedida_23 = 23,
        FACEFormasdePago_24 = 24,
        FACEIdiomas_25 = 25,
        FACEProductos_26 = 26,
        FACETarifasImpNalconsumo_27 = 27,
        FACETarifasIVA_28 = 28,
        FACETarifasrtefuente_29 = 29,
        FACETarifasReteIVa_30 = 30,
        FACETipoAmbiente_31 = 31,
        FACETipoCodigoProducto_32 = 32,
        FACETipoOperacionFactura_33 = 33,
        FACETipoOrganizacion_34 = 34,
        FACEAlgoritmoCUFE_35 = 35,
        FACEActividadesEconomicas_36 = 36,
        FACERegimenFiscal_37 = 37,
        FACE_TipoOperacionNotaCredito_38 = 38,
        FACE_TipoOperacionNotaDebito_39 = 39,
        TerminosdePago_40 = 40,
        CatergoriasdeItem_41 = 41,
        /// <summary>
        /// Value 42 is skipped, so numbering resumes at 43 and a cast from 42 yields no named
        /// member.
        /// </summary>
        MarcasItem_43 = 43,
        GenerosDecreto6822020DiasinIva_44 = 44,
        FechasEspeciales_45 = 45,
        MediosdepagoDecreto6822020Diasiniva_46 = 46,
        Color_47 = 47,
        ServiciosoAtracciones_48 = 48,
        TipoAlojamientoABH_49 = 49,
        /// <summary>
        /// From here on the payroll groups run in a contiguous block from 50 to 60.
        /// </summary>
        NominaDevengados_50=50,
        NominaDeducciones_51=51,
        TipodeContratoNomina_52=52,
        PeriododeNomina_53=53,
        TipodeTrabajador_54=54,
        SubtipodeTrabajador_55=55,
        TipodehoraExtraoRecargo_56=56,
        TipodeIncapacidad_57=57,
        TipodeNotadeAjuste_58=58,
        RoldeNomina_59=59,
        MediosdePagoNominaElectronica_60=60,
        /// <summary>
        /// Values are assigned explicitly, so inserting a member anywhere never shifts the codes
        /// already stored.
        /// </summary>
        FACETiposImpuestosPartyTaxScheme_61=61,
        FACEProcedenciadelVendedorDocSoporte_62=62,
        FACEFormaGeneracionyTransmisionDocSoporte_63=63,
        FACETiposretencionesPartyTaxScheme_64=64,
        FACEMotivosderechazofacturaelectronica_65=65,
        Talla_66=66,
        Genero_67=67,
        FACETipoOperacionDocequivalentePOS_68=68,
        RIPSCausaExternaVersion2_69=69,
        RIPSModalidadAtencion_70=70,
        RIPSGrupoServicios_71=71,
        RIPSServicios_72=72,
        RIPSFinalidadConsultaV2_73=73,
        RIPSCups_74=74,
        RIPSCIE10_75=75,
        RIPSTipodiagnonsticoprincipal_76=76,
        RIPSTipopagomoderador_77=77,
        RIPSTipoUsuarioVersion2_78=78,
        RIPSCoberturaPlan_79=79,
        RIPSModalidaddePago_80=80,
        FACETipoOperacionSalud_81=81

    }
}
