/*
 * Basic contract information: ids and number, status flags, installation date, stratum, address
 * and network fields, contact phones, associate type and audit users and dates.
 */
namespace EvvaRex.Modelos.Transaccional
{
    using System;

    public interface IInfoContratosBasica
    {
        decimal? AnchoDeBanda { get; set; }

        bool BitEsContrato { get; set; }

        /// <summary>
        /// The status booleans and EstadoContrato are separate members. Nothing here keeps them
        /// consistent with each other, so implementers decide how they agree.
        /// </summary>
        bool BitEstadoAnulado { get; set; }

        /// <summary>
        /// Indica si el estado del contrato es válido para generar CxC.
        /// Hasta el momento, retorna true si el estado es activo o suspendido.
        /// </summary>
        bool BitEstadoContrato { get; set; }

        bool BitEstadoInstalacion { get; set; }

        bool BitEstadoSuspendido { get; set; }

        bool BitEstadoTerminado { get; set; }

        DateTime? DatFechaInstalacion { get; set; }

        string EstadoContrato { get; set; }

        int? Estrato { get; set; }

        decimal? IdContratoRelacionado { get; set; }

        string IpAddress { get; set; }

        string MacAddress { get; set; }

        Merlin_TipoAsociado Merlin_TipoAsociado { get; set; }

        decimal NumContratoNumero { get; set; }

        decimal NumIdContrato { get; set; }

        string StrDireccion { get; set; }

        /// <summary>
        /// StrFechaCrea is a DateTime despite its Str prefix. The creation date is required, while
        /// StrFechaModifica may be null.
        /// </summary>
        DateTime StrFechaCrea { get; set; }

        DateTime? StrFechaModifica { get; set; }

        string StrNombreUsuario { get; set; }

        string StrTelefono { get; set; }

        string StrTeleFonoMoviltercero { get; set; }

        string StrUsuarioCrea { get; set; }

        string StrUsuariomodifica { get; set; }

        string StrDireccionFacturacion { get; set; }

        string StrDireccionEstructurada { get; set; }
    }
}
