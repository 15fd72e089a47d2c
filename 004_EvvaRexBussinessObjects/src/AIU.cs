/*
 * Holds the AIU percentages a, i and u and their money values for one tax calculation, and copies
 * them between the document and the purchase/sales movement line. The constructor seeds the
 * percentages and the included-in-price flag from company parameters. Setting any percentage or
 * value recomputes both totals through Totalizar. GetFromDoc reads from Args and SetToDoc writes
 * back, so Args and its Doc must be set before either is called. Both methods throw for the
 * Pedidos and Remisiones origins.
 */
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Common.Enums;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared;


namespace EvvaRex.BussinessObjects
{
    public class AIU
    {
        #region campos
        /// <summary>
        /// The percentage fields and the money fields are summed separately: the percentages into
        /// _aiu_total_porcentaje and the values into _aiu_total_value.
        /// </summary>
        decimal _a, _i, _u, _aiu_total, _a_value, _i_value, _u_value, _aiu_total_porcentaje, _aiu_total_value;
        bool _aiu_incluidoEnElPrecio;
        /// <summary>
        /// Starts true, so the company parameters count as the source until GetFromDoc switches it
        /// off.
        /// </summary>
        bool _aiu_empresa = true;
        #endregion
        #region propiedades
        /// <summary>
        /// Reading a, i or u runs checDefaultValues, so even Totalizar's reads can change the gui
        /// flags.
        /// </summary>
        public decimal a { get { checDefaultValues(); return _a; } set { _a = value; Totalizar(); } }
        public decimal i { get { checDefaultValues(); return _i; } set { _i = value; Totalizar(); } }
        public decimal u { get { checDefaultValues(); return _u; } set { _u = value; Totalizar(); } }
        public decimal aiu_total { get => _aiu_total; set => _aiu_total = value; }
        public decimal a_value { get { return _a_value; } set { _a_value = value; Totalizar(); } }
        public decimal i_value { get { return _i_value; } set { _i_value = value; Totalizar(); } }
        public decimal u_value { get { return _u_value; } set { _u_value = value; Totalizar(); } }
        public decimal aiu_total_porcentaje { get { return _aiu_total_porcentaje; } set { _aiu_total_porcentaje = value; } }
        public decimal aiu_total_value { get { return _aiu_total_value; } set { _aiu_total_value = value; } }
        public bool aiu_empresa { get { return _aiu_empresa; } set { _aiu_empresa = value; } }
        public bool aiu_incluidoEnElPrecio { get { return _aiu_incluidoEnElPrecio; } set { _aiu_incluidoEnElPrecio = value; } }
        public CalcularImpuestoArgs Args { get; set; }
        public bool guiVisible { get; set; }
        public bool guiAllowed { get; set; }
        public bool guiExpected { get; set; }
        #endregion
        #region constructores
        /// <summary>
        /// The setters run Totalizar on each assignment, so aiu_total_porcentaje already holds a +
        /// i + u when the constructor returns.
        /// </summary>
        public AIU(CalcularImpuestoArgs args)
        {
            this.Args = args;

            this.a = (decimal)ParametrosEmpresa.ParametroEmpresa("Aiu_A");
            this.i = (decimal)ParametrosEmpresa.ParametroEmpresa("Aiu_I");
            this.u = (decimal)ParametrosEmpresa.ParametroEmpresa("Aiu_U");
            this.aiu_incluidoEnElPrecio = (bool)ParametrosEmpresa.ParametroEmpresa("Aiu_IncluidoEnElPrecio");
        }

        #endregion
        #region funciones
        public void Totalizar()
        {
            // Example: a = 10, i = 5, u = 5 gives aiu_total_porcentaje = 20. This sum ignores the
            // money values, which are added on the next line.
            aiu_total_porcentaje = a + i + u;
            aiu_total_value = a_value + i_value + u_value;
        }
        public void checDefaultValues()
        {
            // Acts only while guiVisible and aiu_empresa are both true. Clearing guiVisible means
            // it fires once until something sets guiVisible again. After GetFromDoc it never
            // fires.
            if (guiVisible && aiu_empresa)
            {
                guiExpected = true;
                this.guiVisible = false;//impide que se disparen eventos cuando estén los caculors bindeando
            }
        }
        public void GetFromDoc()
        {
            // Cleared first, so the percentage reads below no longer touch the gui flags.
            aiu_empresa = false;
            // The percentages are written before the switch, so a throw for Pedidos or Remisiones
            // leaves them already replaced.
            a = (decimal)Args.Doc.NumAiu_A;
            i = (decimal)Args.Doc.NumAiu_I;
            u = (decimal)Args.Doc.NumAiu_U;
            aiu_incluidoEnElPrecio = (bool)Args.Doc.Aiu_IncluidoEnElPrecio;
            switch (Args.OrigenImpuesto)
            {
                // SinEstablecer and unlisted origins keep the current money values.
                case OrigenDelMovimiento.SinEstablecer:
                    break;
                case OrigenDelMovimiento.Pedidos:
                    throw new EvvaRexException(Errores.IMPUESTOS_NoIMplementadoPedidos, null);
                case OrigenDelMovimiento.ComprasVentas:
                    a_value = (decimal)Args.DetalleTablaMovimientos.Aiu_A;
                    i_value = (decimal)Args.DetalleTablaMovimientos.Aiu_I;
                    u_value = (decimal)Args.DetalleTablaMovimientos.Aiu_U;
                    break;
                case OrigenDelMovimiento.Remisiones:
                    throw new EvvaRexException(Errores.IMPUESTOS_AIU_NoImplementado, null);
                default:
                    break;
            }


        }
        /// <summary>
        /// Mirrors GetFromDoc in the other direction: the document always gets the percentages, and
        /// the movement line gets the money values only for ComprasVentas.
        /// </summary>
        public void SetToDoc()
        {
            // Nothing restores the flag on the throwing branches, so after a Pedidos or Remisiones
            // throw guiAllowed stays false.
            guiAllowed = false;//no permite que se dispare el changevalue

            Args.Doc.Aiu_IncluidoEnElPrecio = aiu_incluidoEnElPrecio;
            Args.Doc.NumAiu_A = a;
            Args.Doc.NumAiu_I = i;
            Args.Doc.NumAiu_U = u;
            switch (Args.OrigenImpuesto)
            {
                case OrigenDelMovimiento.SinEstablecer:
                    break;
                case OrigenDelMovimiento.Pedidos:
                    throw new EvvaRexException(Errores.IMPUESTOS_NoIMplementadoPedidos, null);
                case OrigenDelMovimiento.ComprasVentas:
                    Args.DetalleTablaMovimientos.Aiu_A = this.a_value;
                    Args.DetalleTablaMovimientos.Aiu_I = this.i_value;
                    Args.DetalleTablaMovimientos.Aiu_U = this.u_value;
                    break;
                case OrigenDelMovimiento.Remisiones:
                    throw new EvvaRexException(Errores.IMPUESTOS_AIU_NoImplementado, null);
                default:
                    break;
            }
            guiAllowed = true;//el gui si dispara los indicadores

        }
        #endregion
    }
}
