namespace EvvaRex.Modelos.Shared.CentroDeNotificaciones
{
    /// <summary>
    /// Numbering starts at 1, so zero, the value of default, matches no member. Ventas follows
    /// Nomina as 4.
    /// </summary>
    public enum NotificationProfile
    {
        Todo=1,
        Ninguno=2,
        Nomina =3,
        Ventas,
        Compras,
        ControlPreciosInventario,
        Supervision,Domicilios,
        Administrativa,
        Desactivado,
        FacturacionElectronica,
        Log,
        NominaElectronica,
        ProceesFinished,
        ProceesNotFinished,
        Propietario,
        Todos,
        InternalNotify,
        OnScreen,
    }

    public enum TipoElementoBusqueda
    {
        Menu,
        Documento,
        Persona
    }
}
