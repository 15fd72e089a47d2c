using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Values are implicit by order, and DnaElements attributes reference these members, so
    /// inserting a member renumbers every one after it.
    /// </summary>
    public enum Features
    {
        [Enum(Description = "Módulo Administrativo")]
        Administrativo,
        Precios,
        Inventario,
        Impuestos,
        [Enum(Description = "Exportación")]
        Exportaciones,
        [Enum(Description = "Módulo Producción")]
        Produccion,
        [Enum(Description = "Módulo Bares Hoteles y Restaurantes")]
        Abh,
        [Enum(Description = "Comercio Electrónico")]
        Ecommerce,
        [Enum(Description = "Resúmenes")]
        Resumen,
        Etiquetas,
        Empleado,
        ContratosNomina,
        Cliente,
        Proveedor,
        Vendedor,
        Contactos,
        ContratosESP,
        Sucursales,
        /// <summary>
        /// Members from here on carry no description attribute.
        /// </summary>
        Licencing,
        ImageSet,
        MediosDePago,
        NOMINA_GestionControlDeAcceso,
        NOMINA_Novedades,
        NOMINA_Prenomina,
        NOMINA_Simple,
        NOMINA_NominaDian,
        NOMINA_ConfigurarReglasAutomatizacion,
        NOMINA_Ciclos,
        NOMINA_Cargos,
        NOMINA_Conceptos,
        RentaActivos,
        ActivosFijos,
        Paciente,
        PacienteVeterinario,
        NOMINA_TiposDeContrato,
        Tesoreria_MediosPago,
        Citas,
        // No file gives these features: next free numbers, above the highest in use (the README lists them).
        TerceroInfoGeneral = 37,
        Main = 38,
        LineaControlAlarma = 39,
        BasicItemInfo = 40,
        ITEMADMINISTRATIVOFEATURE = Administrativo,
        AdministrativoItem = Administrativo,
        ETIQUETARFEATURE = Etiquetas,
        EtiquetarItem = Etiquetas,
        ETIQUETAS = Etiquetas,
        PreciosYContables = Precios,
        PreciosItem = Precios,
        Items_General_Inventario = Inventario,
        InventarioItem = Inventario,
        ImpuestosItem = Impuestos,
        Contabilidad = Exportaciones,
        ExportacionesItem = Exportaciones,
        ProduccionPorItem = Produccion,
        ABH = Abh,
        ABHItem = Abh,
        eCommerce = Ecommerce,
        ECommerceItem = Ecommerce,
        RESUMENITEMFEATURE = Resumen,
        ResumenItem = Resumen,
        RENTAACTIVOSFEATURE = RentaActivos,
        ActivosEnAlquiler = RentaActivos,
        ACTIVOSFIJOSFEATURE = ActivosFijos,
        ActivosFijosItem = ActivosFijos,
        TercerosBranches = Sucursales,
        TercerosContactos = Contactos,
        TercerosLabels = Etiquetas,
        TercerosCli = Cliente,
        TercerosPro = Proveedor,
        TercerosVnd = Vendedor,
        TercerosEmpleado = Empleado,
        TercerosContratoEmpleado = ContratosNomina,
        TercerosContrato = ContratosESP,
        TercerosLicenciamiento = Licencing,
        TercerosPaciente = Paciente,
        TitloTercerosPacientesVet = PacienteVeterinario,
        MediosPago_Combo_Basico = MediosDePago,
        Imagenes_MediosPago_Combo_Basico = ImageSet,
        Etiquetas_MediosPago_Combo_Basico = Etiquetas,
        ManagesImpuestosLinea = Impuestos,
        ManagesEtiquetaItem = Etiquetas,
        ManagesInfoInventario = Inventario,
        ManagesInfoAbh = Abh,
        ManageInfoCitas = Citas,
        Buscador_nomina_novedades_control_acceso = NOMINA_GestionControlDeAcceso,
        Buscador_nomina_novedades = NOMINA_Novedades,
        Buscador_nomina_liquidadacion_nomina = NOMINA_Prenomina,
        Buscador_nomina_liquidadacion_nomina_simple = NOMINA_Simple,
        Buscador_nomina_nomina_electronica = NOMINA_NominaDian,
        Buscador_nomina_contratos_laborales = ContratosNomina,
        Buscador_nomina_tipo_contrato = NOMINA_TiposDeContrato,
        Buscador_nomina_control_acceso_reglas_automaticas = NOMINA_ConfigurarReglasAutomatizacion,
        Buscador_nomina_ciclo_nomina = NOMINA_Ciclos,
        Buscador_nomina_cargos = NOMINA_Cargos,
        Buscador_nomina_conceptos = NOMINA_Conceptos
    }
}
