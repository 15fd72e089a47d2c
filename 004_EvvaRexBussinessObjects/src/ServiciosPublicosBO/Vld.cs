namespace EvvaRex.BussinessObjects.ServiciosPublicosBO
{
    /// <summary>
    /// Run order of the contract validations that EspFuncs adds to the third-party set
    /// (TerceroFuncs.GetVldSetInfoGeneral numbers its own up to 901) and of the billing-table row
    /// validations.
    /// </summary>
    public static class Vld
    {
        public const int IdLista = 902;
        public const int TipoContrato = 903;
        public const int Vendedor = 904;
        public const int Cantidad = 905;
        public const int Cuotas = 906;
    }
}
