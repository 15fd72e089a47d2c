/*
 * Maps a person record whose fields are all strings onto an EvvaRex_Person that is marked as a
 * client.
 */
using System;

namespace EvvaRex.Modelos.Shared.ExternalObjects
{
    public class TelmerixPerson : IExternalPerson
    {
        public string DocumentId { get; set; }
        public string DocumentType { get; set; }
        public string DocumentTypeDescription { get; set; }
        public string FirstName1 { get; set; }
        public string FirstName2 { get; set; }
        public string LastName1 { get; set; }
        public string LastName2 { get; set; }
        public string BirthDate { get; set; }
        public string Mail { get; set; }
        public string Gender { get; set; }
        public string Address { get; set; }
        public string Department { get; set; }
        public string City { get; set; }
        public string PhoneNumber { get; set; }
        public string SecondPhoneNumber { get; set; }

        public EvvaRex_Person GetPerson()
        {
            // The identification type is fixed at 1 whatever DocumentType holds. PhoneNumber goes
            // to the mobile field and SecondPhoneNumber fills StrTelefono. BirthDate is read in
            // en-GB day-first order, so "03/04/1990" becomes 3 April 1990. Blank text gives null,
            // and non-empty text that does not parse throws FormatException.
            return new EvvaRex_Person
            {
                IntIdTipoIdentificacion = 1,
                StrNitUsuario = DocumentId,
                PrimerNombre = FirstName1,
                SegundoNombre = FirstName2,
                PrimerApellido = LastName1,
                SegundoApellido = LastName2,                
                StrEmail = Mail,
                StrDireccion = Address,
                StrTelefono = SecondPhoneNumber,
                StrTeleFonoMoviltercero = PhoneNumber,
                BitCliente = true,
                FechaNacimiento = string.IsNullOrWhiteSpace(BirthDate) ? (DateTime?)null : Convert.ToDateTime(BirthDate, new System.Globalization.CultureInfo("en-GB")),
            };
        }
    }
}
