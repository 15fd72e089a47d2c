/*
 * Describes a person or company record: customer, contract and supplier flags, the identification
 * type and an optional check digit, company and price-list ids, contract numbers, split first and
 * last names, trade name, address, email, phones and an optional birth date.
 */
using System;

namespace EvvaRex.Modelos.Shared
{
    public interface IPerson
    {
        Boolean BitCliente { get; set; }
        Boolean BitEsContrato { get; set; }
        Boolean BitProveedor { get; set; }
        /// <summary>
        /// This is nullable, so an identification without a check digit can be told apart from a
        /// check digit of zero.
        /// </summary>
        short? IntDigitoVerificacion { get; set; }
        short IntIdTipoIdentificacion { get; set; }
        int IntIdempresa { get; set; }
        int IntIdListaPrecios { get; set; }
        Decimal NumContratoNumero { get; set; }
        Decimal NumIdContrato { get; set; }
        string PrimerApellido { get; set; }
        string PrimerNombre { get; set; }
        string SegundoApellido { get; set; }
        string SegundoNombre { get; set; }
        string StrDireccion { get; set; }
        string StrEmail { get; set; }
        string StrNitUsuario { get; set; }
        string StrNombreComercial { get; set; }
        string StrNombreUsuario { get; set; }
        string StrTelefono { get; set; }
        string StrTeleFonoMoviltercero { get; set; }
        DateTime? FechaNacimiento { get; set; }
    }
}
