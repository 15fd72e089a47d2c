using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Facturacion
{
    /// <summary>
    /// Checks gift quantities and discount rates of an invoice line against company and third-party
    /// limits, reporting messages in EstadoUltimaOperacion.
    /// </summary>
    public class DescuentosPromocionesBO : BaseModel
    {
        public DescuentosPromocionesBO(decimal idTerceroCondicionesComerciales, UserCredentials credentials, ModoInicializarDyP modo, DapperContext context)
        {

            Context = context;
            LocalCredentials = credentials;
            IdTerceroCOndicionesComerciales = idTerceroCondicionesComerciales;
            ModoInit = modo;
        }

        public ModoInicializarDyP ModoInit { get; set; }
        bool IntiParms { get; set; }
        public EstadoProceso EstadoUltimaOperacion { get; set; }

        #region Variables de inicio
        
        DapperContext Context { get; set; }

        UserCredentials LocalCredentials { get; set; }

        decimal IdTerceroCOndicionesComerciales { get; set; }

        /// <summary>
        /// Tasa de descuento mas alta permitida en tercero
        /// </summary>
        decimal TasaMaximaTercero { get; set; }


        /// <summary>
        /// Parametros de empresa
        /// </summary>
        bool EmpresaPermiteDescuentos { get; set; }

        /// <summary>
        /// Tasa de descuento maxima permitida en empresa
        /// </summary>
        decimal TasaMaxEmpresa { get; set; }


        /// <summary>
        /// Base mimima que debe tener la factura para aplicar algun descuento comercial en PRECIO
        /// </summary>
        decimal BaseMinimaFactura { get; set; }

        /// <summary>
        /// Decimales a los que se debe redondear el descuento comercial en VALOR
        /// </summary>
        int DecimalesRedondeoDescuentoComercial { get; set; }
        /// <summary>
        /// Indica si se permite aplicar descuentos de tipo obsequio en el item
        /// </summary>
        bool BitPermitirObsequios { get; set; }


        #endregion


        /// <summary>
        /// Aplica obsequio en item
        /// </summary>
        /// <param name="detalle">item al cual se le aplicara el obsequio</param>
        /// <param name="cantidad">Cantidad de obsequio al ser aplicado</param>
        /// <returns>Retorna la cantidad de obsequio aplicada en el ITEM</returns>
        public async Task<decimal> AplicarObsequio(IDetalleMovimiento detalle, decimal cantidad)
        {
            await InicializarParametros();
            EstadoUltimaOperacion = new EstadoProceso();
            // The result is the requested quantity, 0 when refused, or the line quantity when that
            // is smaller. For example, a line of 3 units with a request of 5 gets a gift of 3 and
            // returns 3.
            decimal cantidadAplicada = cantidad;
            
            if (!BitPermitirObsequios)//Si esta empresa no permite aplicar obsequios lanza mensajes informativos y sale de la funcion
            {
                EstadoUltimaOperacion.AddInconsistencia("", Errors.GENERAL_EmpresaNoPermiteObsequios.Descripcion);
                cantidadAplicada = 0;
            }
            else
            {

                // A line that already carries a commercial discount value takes no gift. A request
                // of 0 skips this test and sets the gift quantity to 0 below.
                if (detalle.NumValorDescuentoComercial > 0 && cantidadAplicada > 0)//No se puede aplicar unidades obsequio si el ITEM ya tiene un descuento aplicado
                {

                    EstadoUltimaOperacion.AddInconsistencia("", Errors.GENERAL_NoPuedeAplicarObsequioItemDesuento.Descripcion);
                    cantidadAplicada = 0;//no se aplica el obsequio

                }
                else//de lo contrario aplica el obsequio
                {


                    // A request equal to the line quantity is granted in full.
                    if (detalle.NumCantidad >= cantidad)
                    {//si existe la cantidad solicitada
                        //se aplica en su totalidad
                        detalle.NumCantidadObsequio = cantidad;


                    }
                    else
                    {//no existe la cantidad sucifiente para entregar como obsequio
                     //se entrega el mayor posible

                        detalle.NumCantidadObsequio = detalle.NumCantidad;

                        cantidadAplicada = detalle.NumCantidadObsequio;


                    }
                }

            }
            return cantidadAplicada;
        }



        /// <summary>
        /// valida la tasa frente a lo contemplado en acuerdos comerciales
        /// </summary>
        async Task<decimal> ValidarTasa(decimal tasa, decimal item)
        {
            if (!IntiParms)
                await InicializarParametros();

            decimal tasaAplicable = tasa;
            // A zero rate returns at once, so no message is recorded for it.
            if (tasa == 0)
                return tasa;

            // Disallowed company discounts set the rate to 0 without returning, so the zero-rate
            // message at the end is added as well.
            if (!EmpresaPermiteDescuentos)
            {
                tasaAplicable = 0;
                EstadoUltimaOperacion.AddInconsistencia("", Errors.GENERAL_EmpresaNoPermiteDescuentoComercial.Descripcion);
            }

            //Se valida la una disponibilidad de tasa
            if (tasaAplicable > TasaMaximaTercero)//Si la tasa en el item es mayor que la autorizada se aplica la aujtorizada
            {
                tasaAplicable = TasaMaximaTercero;//se aplica la premitida
                EstadoUltimaOperacion.AddInconsistencia("", $"{Errors.GENERAL_TasaDescuentoMayorQuePermitidaTercero.Descripcion} ({TasaMaximaTercero})", TipoInconsistencia.UNO);

                if (TasaMaximaTercero == 0)
                    EstadoUltimaOperacion.AddInconsistencia("", Errors.GENERAL_ElTerceroNoAplicaDescuentosComerciales.Descripcion);
            }


            //Se valida la una disponibilidad de tasa con la permitida por la empresa
            if (tasaAplicable > TasaMaxEmpresa)//Si la tasa en el item es mayor que la autorizada se aplica la aujtorizada
            {
                tasaAplicable = TasaMaxEmpresa;//se aplica la premitida
                EstadoUltimaOperacion.AddInconsistencia("", $"{Errors.GENERAL_TasaDescuentoMayorQuePermitidaEmpresa.Descripcion} ({TasaMaxEmpresa})", TipoInconsistencia.UNO);

                if (TasaMaxEmpresa == 0)
                    EstadoUltimaOperacion.AddInconsistencia("", Errors.GENERAL_TasaEmpresaDescuentosComercialesEsCero.Descripcion);
            }


            // Reached with 0 when discounts are disallowed or a cap that applied was 0.
            if (tasaAplicable == 0)
                EstadoUltimaOperacion.AddInconsistencia("", Errors.GENERAL_NoSePudoAplicarTasaDescuentoComercial.Descripcion);

            return tasaAplicable;
        }

        private async Task InicializarParametros()
        {

        }
    }
}
