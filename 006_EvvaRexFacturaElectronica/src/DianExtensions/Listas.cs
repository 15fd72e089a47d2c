/*
 * Defines a plain code-list descriptor and two shared presets of it. Each preset fills only some
 * fields, and the rest, including IdLista in both, stay null, so consumers must tolerate missing
 * values.
 */
namespace EvvaRex.FacturaElectronica.DianExtensions
{
    public class Lista
    {
        public string IdLista { get; set; }
        public string ListName { get; set; }
        public string ListDescription { get; set; }
        public string ListAgencyID { get; set; }
        public string ListAgencyName { get; set; }
        public string ListSchemeURI { get; set; }
    }

    public static class Listas
    {
        public static Lista Unece { get; set; } = new Lista { ListAgencyID = "6", ListAgencyName = "United Nations Economic Commission for Europe", ListSchemeURI = "urn:oasis:names:specification:ubl:codelist:gc:CountryIdentificationCode-2.1" };
        /// <summary>
        /// Carries a list name and a description but no agency id or agency name.
        /// </summary>
        public static Lista Obligaciones { get; set; } = new Lista { ListName = "05", ListDescription = "TIPOS OBLIGACIONES-RESPONSABILIDADES:2016", ListSchemeURI = "http://www.dian.gov.co" };
    }
}
