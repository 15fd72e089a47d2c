/*
 * Plain data carrier for one service event on a contract: connection, disconnection, reconnection,
 * cancellation or address change, with its date and state. It uses auto-properties with no change
 * notification.
 */
using System;

namespace EvvaRex.BussinessObjects.DataRepository;

public class InfoEventoESP
{
    public decimal NumIdContrato { get; set; }

    /// <summary>
    /// IntIdServicio and NumIdServicio are separate fields of different types; nothing here keeps
    /// them equal.
    /// </summary>
    public int IntIdServicio { get; set; }

    public bool BitConexion { get; set; }

    public bool BitDesconexion { get; set; }

    public bool BitReconexion { get; set; }

    public DateTime? DatFechaEfectuado { get; set; }

    public bool BitEstadoServicio { get; set; }

    public bool BitEsTerminado { get; set; }

    public decimal NumIdServicio { get; set; }

    public bool BitBajoSolicitud { get; set; }

    public bool BitAnulado { get; set; }
    /// <summary>
    /// The two new-address strings go with this flag, but the class does not tie them to it.
    /// </summary>
    public bool BitCambioDireccion { get; set; }

    public string StrNuevaDireccionServicio { get; set; }

    public string StrNuevaDireccionFacturacion { get; set; }

}
