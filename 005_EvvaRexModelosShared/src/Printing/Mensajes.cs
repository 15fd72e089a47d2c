namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// A user message printed in a receipt footer; NumIdMensaje is a MensajesUsuario value.
    /// </summary>
    public class Mensajes
    {
        public int NumIdMensaje { get; set; }
        public string TxtMensaje { get; set; }
    }
}
