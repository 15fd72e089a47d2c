using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Cada vez que se cree una enum de este tipo, debe revisarse ElementosDNA. 
    /// No cambiar la sintaxis el codigo a la izquierda es usado y almacenado en las tablas master_task. 
    /// </summary>
    public enum DnaElements
    {
        /// <summary>
        /// Values are implicit by position and the names are stored in tables, so members may be
        /// added only at the end and never renamed or reordered.
        /// </summary>
        [Enum(Description = "F@cturacion Electronica"), Feature(Features.Administrativo)]
        FacE,
        [Enum(Description = "Administracion Bares Hoteles y Restaurantes"),
         Feature(Features.Abh)]
        Abh,
        [Enum(Description = "Punto de Venta"), Feature(Features.Administrativo)]
        Pos,
        [Enum(Description = "Reclasificacion Items")]
        ReclasificarItems,
        [Enum(Description = "Sincronización Items Ecommerce"), Feature(Features.Ecommerce)]
        ECommerceIntegration,
        [Enum(Description = "Media Console")]
        Domilink,
        [Enum(Description = "Administrativo"), Feature(Features.Administrativo)]
        Administrativo,
        [Enum(Description = "Asignación Citas"), Feature(Features.Citas)]
        CitasEstandar,
        [Enum(Description = "Historia Clnica y Citas Medicas"), Feature(Features.Citas)]
        CitasHistoriaClinica,
        [Enum(Description = "Nacionalización"), Feature(Features.Exportaciones)]
        Exportaciones,
        [Enum(Description = "Producción"), Feature(Features.Produccion)]
        Produccion,
        [Enum(Description = "Integración Datáfonos"), Feature(Features.Administrativo)]
        Datafonos,
        [Enum(Description = "Nomina Estándard"), Feature(Features.Administrativo)]
        NominaPro,
        /// <summary>
        /// NominaLite is the only member mapped to two features.
        /// </summary>
        [Enum(Description = "Nomina Simple"), Feature(Features.NOMINA_Simple, Features.NOMINA_NominaDian)]
        NominaLite,
        [Enum(Description = "Logistica Transporte De Pasajeros"), Feature(Features.Exportaciones)]
        LogisticaESP,
        [Enum(Description = "Logistica Propiedad Horizontal"), Feature(Features.Administrativo)]
        LogisticaPropiededHorizontal,
        [Enum(Description = "Punto de Venta POS"), Feature(Features.Administrativo)]
        PosPro,
        [Enum(Description = "Renta de Activos"), Feature(Features.RentaActivos)]
        Rentactivos,
        [Enum(Description = "Activos Fijos"), Feature(Features.ActivosFijos)]
        ActivosFijos,
        [Enum(Description = "Exportación Servicios"), Feature(Features.Exportaciones)]
        ExportacionServicios,
        [Enum(Description = "Parqueadero"), Feature(Features.Administrativo)]
        Parqueadero,
        Administrative = Administrativo,
    }
}
