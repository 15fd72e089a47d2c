/*
 * Carries one row of an imported stock count: the item, its current quantity and cost, two counts
 * and a final count; as a plain class without BaseModel, it raises no change notices.
 */
namespace EvvaRex.Modelos.Shared.Inventario
{

    public class EstructuraImportarConteo
    {
        public decimal IdFila { get; set; }

        public decimal IdInv { get; set; }

        public decimal IdItem { get; set; }

        public string CodigoBarras { get; set; }

        public string DescripcionItem { get; set; }

        public decimal CantidadActual { get; set; }

        public decimal CostoActualUnitario { get; set; }

        public decimal CostoActualTotal { get; set; }

        public decimal Conteo1 { get; set; }

        public decimal Conteo2 { get; set; }

        public decimal ConteoFinal { get; set; }

        /// <summary>
        /// Independent flag: nothing here clears or sets it when ConteoFinal or either count
        /// changes.
        /// </summary>
        public bool SinConteo { get; set; }
    }
}
