/*
 * Holds basic contract data: contract id and number, status flags and status text, installation
 * date, stratum, bandwidth, IP and MAC addresses, addresses and phones, a related contract id, and
 * creation and change audit.
 */
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IInfoContratosBasica
	{
		decimal? AnchoDeBanda { get; set; }
		bool BitEsContrato { get; set; }
		/// <summary>
		/// The five BitEstado flags and BitEsContrato sit beside the EstadoContrato text, and
		/// nothing here keeps them in step.
		/// </summary>
		bool BitEstadoAnulado { get; set; }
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
		/// StrFechaCrea and StrFechaModifica are dates despite the Str prefix, and only the change
		/// date is nullable.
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
