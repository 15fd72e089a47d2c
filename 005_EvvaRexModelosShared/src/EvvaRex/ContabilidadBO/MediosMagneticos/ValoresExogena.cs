namespace EvvaRex.ContabilidadBO.MediosMagneticos
{
    /// <summary>
    /// Valores que se retornaran en la operación realizada por cada cliente exógena
    /// Todos en Moneda nacional, el factor de conversión se aplica por la Base de Datos
    /// </summary>
    public class ValoresExogena
    {
        /// <summary>
        /// Amount in local currency, already converted by the database; no conversion is applied
        /// here.
        /// </summary>
        public decimal IngresosBrutos { get; set; }
        /// <summary>
        /// Value-added tax total for this third party.
        /// </summary>
        public decimal Iva { get; set; }
        public decimal Impoconsumo { get; set; }
        public decimal Retenciones { get; set; }
    }
}
