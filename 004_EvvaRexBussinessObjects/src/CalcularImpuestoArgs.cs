/*
 * Bundles the inputs for one tax calculation: the item, the price, the quantities, the data
 * context, the document, and the detail row of whichever movement kind OrigenImpuesto names.
 * CheckArgs is the gate before use. It adds each failed check to one message and throws a single
 * EvvaRexException when any check failed. It also fills Decimales with 0 when it is null, and
 * creates the AIU with a back-reference to this object. Those defaults are applied even when the
 * call then throws. The constructor always sets ForzarImpuestosIncluidos, so that check fails only
 * if the property is later set to null.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Transaccional;


using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared;
namespace EvvaRex.BussinessObjects
{
    public class CalcularImpuestoArgs
    {
        #region campos
        OrigenDelMovimiento _OrigenImpuesto;
        #endregion
        #region propiedades

        public decimal Item { get; set; }
        public Merlin_ListaPreciosdetalle Precio { get; set; }
        public decimal? Cantidad { get; set; }
        public decimal? PrecioDigitado { get; set; }
        public decimal? ValorDescuento { get; set; }
        public decimal CantidadObsequio { get; set; }
        
        public EvvaRexEntities db { get; set; }
        /// <summary>
        /// Only the detail property that matches OrigenImpuesto is checked, and only in CheckArgs.
        /// </summary>
        public Merlin_Movimientos_Novedades DetalleTablaRemisiones { get; set; }
        public Merlin_Movimientos DetalleTablaMovimientos { get; set; }
        public Merlin_Movimientos_Pedidos DetallePedidos { get; set; }

        public OrigenDelMovimiento OrigenImpuesto { get => _OrigenImpuesto; set => _OrigenImpuesto = value; }
        public bool? ForzarImpuestosIncluidos { get; set; }
        public int? Decimales { get; set; }
        public IEvvaRex_vw_Documento_AddItemArgs Doc { get; set; }
        private bool _NoCapturarAiu = true;
        /// <summary>
        /// The getter returns the value that was set; it defaults to true.
        /// </summary>
        public bool NoCapturarAiu { get => _NoCapturarAiu; set => _NoCapturarAiu = value; }

        /// <summary>
        /// Left null until CheckArgs creates it. Its constructor reads company parameters, and AIU
        /// later reads Doc and DetalleTablaMovimientos through this object.
        /// </summary>
        public AIU aiu { get; set; }
        #endregion
        #region constructor
        /// <summary>
        /// Establece si el calculo es vendedor o comprador, en un calculo en el que ya se supone cuales impuestos estaban incluidos
        /// </summary>
        /// <param name="ForzarImpuestosIncluidos"></param>
        public CalcularImpuestoArgs(ForzarCalculoImpuestoIncluido ForzarImpuestosIncluidos)
        {
            // The flag is true only for ForzarCalculoImpuestoIncluido.Si, so any other value,
            // including No, gives false.
            this.ForzarImpuestosIncluidos = (ForzarImpuestosIncluidos == ForzarCalculoImpuestoIncluido.Si);
        }
        #endregion

        /// <summary>
        /// Never returns false. It returns true on success and throws on any failure. Each message
        /// is appended directly to the previous one, with no separator.
        /// </summary>
        public virtual bool CheckArgs()
        {
            string Error = "";
            if (this.Item == 0)//es la representacion del id del cálculo
            {
                Error += $"({nameof(this.Item)}): " + Errores.IMPUESTOS_ArgumentosNoValidos;
            }
            if (this.Precio == null)
            {
                Error += $"({nameof(this.Precio)}): " + Errores.IMPUESTOS_ArgumentosNoValidos;
            }
            // The Doc field checks each test Doc for null first, so a missing document produces
            // only the separate Documento message and not a null dereference.
            if (this.Doc != null && this.Doc.IntIdModulo  == 0)
            {
                Error += "(Modulo): " + Errores.IMPUESTOS_ArgumentosNoValidos;
            }
            if (this.Doc != null && this.Doc.IntIdmoneda == 0)
            {
                Error += "(Moneda): " + Errores.IMPUESTOS_ArgumentosNoValidos;
            }
            if (this.Doc != null && this.Doc.NumIdContrato == 0)
            {
                Error += "(Tercero): " + Errores.IMPUESTOS_ArgumentosNoValidos;
            }
            if (this.Doc != null && this.Doc.IntIdConceptoTransaccional == null)
            {
                Error += "(Concepto transaccional): " + Errores.IMPUESTOS_ArgumentosNoValidos;
            }
            if (this.Doc == null)
            {
                Error += "(Documento): " + Errores.IMPUESTOS_ArgumentosNoValidos;
            }
            // A null Cantidad and a zero Cantidad are treated alike.
            if (this.Cantidad == 0 || this.Cantidad == null)
            {
                Error += Errores.IMPUESTOS_CantidadNoPuedeSerCero;
            }
            // When Precio is null this adds a second message after the Precio one, unless
            // PrecioDigitado is set.
            if (this.Precio == null && this.PrecioDigitado == null)
            {
                Error += Errores.IMPUESTOS_NoHayInformacionDePrecio;
            }

            if (this.db == null)
            {
                Error += Errores.CONTEXTO_NoSuministrado;
            }



            if (this.Decimales == null)
            {
                this.Decimales = 0;
            }
            // This runs before the aggregated throw, so an exception from the AIU constructor
            // surfaces instead of the collected messages.
            if (this.aiu == null)
            {
                this.aiu = new AIU(this);
            }
            if (OrigenImpuesto == OrigenDelMovimiento.SinEstablecer)
            {
                Error += Errores.IMPUESTOS_OrigenNoEspecificado;
            }
            else
            {
                object detalle = null;
                // Example: with OrigenImpuesto = ComprasVentas and DetalleTablaMovimientos = null,
                // detalle stays null and the missing-detail message is added. Any origin not
                // listed here also gives null.
                switch (OrigenImpuesto)
                {
                    case OrigenDelMovimiento.ComprasVentas:
                        detalle = DetalleTablaMovimientos;
                        break;
                    case OrigenDelMovimiento.Pedidos:
                        detalle = DetallePedidos;
                        break;
                    case OrigenDelMovimiento.Remisiones:
                        detalle = DetalleTablaRemisiones;
                        break;
                    default:
                        detalle = null;
                        break;
                }
                if (detalle == null)
                {
                    Error += Errores.IMPUESTOS_DetalleDocumentoNoEspecificado;
                }
            }
            if (ForzarImpuestosIncluidos == null)
            {
                Error += Errores.IMPUESTOS_ForzarImpuestosInlcuidosNoEspecificado;
            }
            if (!string.IsNullOrEmpty(Error))
            {
                throw new EvvaRexException(Error, null);
            }
            return true;
        }
    }
}
