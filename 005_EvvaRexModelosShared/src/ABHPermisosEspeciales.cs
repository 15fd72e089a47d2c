namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// What the current user may do in the restaurant/hotel POS, worked out by the server with the
    /// catalogue: security flags granted to the user, and three company parameters.
    /// </summary>
    public class ABHPermisosEspeciales
    {
        public bool PuedeModificarPedidosConfirmados { get; set; }
        public bool PuedeForzarLiberarBloqueo { get; set; }
        public bool PuedeCambiarListaAlojamiento { get; set; }
        public bool PuedeDarDescuentos { get; set; }
        public bool PuedeDarObsequios { get; set; }
        public bool FacturarAlCheckIn { get; set; }
        public bool TrasladarPosCxC { get; set; }
        public bool RequerirTerceroAntesDeFacturarPos { get; set; }
        public bool LimitarBusquedaItemsACarta { get; set; }
    }
}
