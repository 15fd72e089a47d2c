/*
 * Data shapes for an exogenous-information file: ArchivoExogena groups a concept label with a list
 * of ExogenaDian rows. Each row holds one third party's identification, name parts, address, email
 * and location fields, followed by decimal amounts for gross income, VAT, consumption tax, returns
 * and several withholding kinds. The classes carry no logic.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.ContabilidadBO.MediosMagneticos
{
    public class ArchivoExogena
    {
        public string Concepto { get; set; }
        /// <summary>
        /// Not initialized here, so it stays null until a caller assigns a list.
        /// </summary>
        public List<ExogenaDian> Registros { get; set; }
    }

    public class ExogenaDian : BaseModel
    {
        /// <summary>
        /// A decimal key rather than an int, like IdLote in IContabilizar.
        /// </summary>
        public decimal Id { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroIdentificacion { get; set; }
        /// <summary>
        /// Being a non-nullable int, an unset check digit reads as 0 rather than null.
        /// </summary>
        public int DigitoVerificacion { get; set; }
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public string PrimerNombre { get; set; }
        public string OtrosNombres { get; set; }
        public string RazonSocial { get; set; }
        public string Direccion { get; set; }
        public string Email { get; set; }
        public string PaisResidencia { get; set; }
        public string Departamento { get; set; }
        public string Municipio { get; set; }
        public decimal IngresosBrutosRecibidos { get; set; }
        public decimal Iva { get; set; }
        public decimal Impoconsumo { get; set; }
        public decimal Retenciones { get; set; }
        public decimal DevolucionesRebajasDescuentos { get; set; }
        public decimal ReteIca { get; set; }
        public decimal ReteFuente { get; set; }
        public decimal ReteIva { get; set; }
        public decimal ReteEstampillas { get; set; }
        public decimal ReteTimbre { get; set; }
        public decimal ReteIvaRegSimplificado { get; set; }
        public decimal ReteFNG { get; set; }
    }
}
