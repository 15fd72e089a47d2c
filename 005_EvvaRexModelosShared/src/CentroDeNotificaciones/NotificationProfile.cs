namespace EvvaRex.Modelos.Shared.CentroDeNotificaciones
{
    public enum NotificationProfile
    {
        Todo=1,
        Ninguno=2,
        Nomina =3,
        Ventas,
        Compras,
        ControlPreciosInventario,
        Supervision,Domicilios,
    }

    public enum TipoElementoBusqueda
    {
        Menu,
        Documento,
        Persona
    }
}
