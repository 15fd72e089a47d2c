namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoDeItem
    {
        Todos,
        ProductoServicio,
        AjusteEnCambio,
        DescuentosDeducciones,
        DescuentosDeduccionesComoAnticipo,
        Impuesto,
        Retencion,
        Anticipo,
        OtrosIngresos,
        OtrosEgresos,
        MaterialDeEmpaque,
        MaterialDeEmpaqueRetornable,
        Produccion,
        ControlaInventario,
        NoControlaInventario,
        ActivoFijo,
        Inactivo,
        Activo,
        TarifasHospedaje,
        AporteCooperativa,
        ManoDeObra,
        Kit,
        Cif,
        InteresMora,
        InteresCorriente,
        AnticipoVentas,
        AnticipoCompras,
        IncluyeInactivos,
        AlquilerActivos,
        Inventariables = ControlaInventario,
        Producto = ProductoServicio
    }
}
