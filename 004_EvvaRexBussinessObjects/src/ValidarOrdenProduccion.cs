/*
 * Header and detail validation behaviors for documents whose lines carry produced items. The
 * header behavior starts from default flags and hides third party, ship-to, currency and seller.
 * It shows inventory parameters and only the quantity and cost totals, and its Validar only checks
 * tags. The detail behavior accepts only Produccion items and fills each line's defaults from the
 * document and current user. It links the current price and records an error for a missing item,
 * an item that is not produced, or quantity zero.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using Dapper;
using DapperExtensions;
using System;
using System.Threading.Tasks;
using System.Data.SqlClient;

namespace EvvaRex.BussinessObjects
{
    public class ValidarOrdenProduccionEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        public ValidarOrdenProduccionEncabezadoBehavior()
        {
            TotGuiFlags = new TotalesFlags();
            EncGuiFlags = new EncabezadoFlags();

            EncGuiFlags.MostrarTercero = false;
            EncGuiFlags.MostrarShipTo = false;
            EncGuiFlags.MostrarMoneda = false;
            EncGuiFlags.MostrarVendedor = false;
            EncGuiFlags.MostrarParametrosInventario = true;

            TotGuiFlags.MostrarSubtotal = false;
            TotGuiFlags.MostrarBaseAIU = false;
            TotGuiFlags.MostrarImpuestos = false;
            TotGuiFlags.MostrarRetenciones = false;
            TotGuiFlags.MostrarDescuentos = false;
            TotGuiFlags.MostrarDeducciones = false;
            TotGuiFlags.MostrarGranTotal = false;
            TotGuiFlags.MostrarCantidad = true;
            TotGuiFlags.MostrarCosto = true;

            RolTerceroPermitido = Modelos.Shared.Enums.RolDelTercero.Tercero;
        }

        /// <summary>
        /// Nothing in the header is checked beyond the tags. The result is a new EstadoProceso
        /// built from null, not the inherited EstadoValidar.
        /// </summary>
        public async override Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            await ValidateTags(doc);

            return new EstadoProceso(null);
        }

    }
    public class ValidarOrdenProduccionDetalleBehavior :
      BaseModel, IValidarDetalleBehavior
    {
        private DetalleFlags _DetGuiFlags;
        private TipoDeItem[] _TipoItemPermitidos;
        private EvvaRexTags[] _EtiquetasPermitidasItem;

        public ValidarOrdenProduccionDetalleBehavior()
        {
            // Only Produccion items are allowed. Lines are Almacen movements that show unit cost
            // and do not capture a sale price.
            TipoItemPermitidos = new TipoDeItem[] { TipoDeItem.Produccion };

            DetGuiFlags = new DetalleFlags();
            DetGuiFlags.OrigenMovimiento = OrigenDelMovimiento.Almacen;
            DetGuiFlags.CapturarPrecioVenta = false;
            DetGuiFlags.MostrarCostoUnitario = true;
        }

        public DetalleFlags DetGuiFlags
        {
            get
            {
                return _DetGuiFlags;
            }

            set
            {
                _DetGuiFlags = value;
            }
        }

        public TipoDeItem[] TipoItemPermitidos
        {
            get
            {
                return _TipoItemPermitidos;
            }

            set
            {
                _TipoItemPermitidos = value;
            }
        }

        public EvvaRexTags[] EtiquetasPermitidasItem
        {
            get
            {
                return _EtiquetasPermitidasItem;
            }

            set
            {
                SetProperty(ref _EtiquetasPermitidasItem, value);
            }
        }

        /// <summary>
        /// Fills the line's generated fields before checking it, so the line changes even when
        /// errors are found. Findings go into the line's own EstadoValidar, which is returned.
        /// </summary>
        public async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {
            // Completes at once and does no work; it only gives the method something to await.
            await Task.Factory.StartNew(() => { });

            // Only the ValidarDetalle group is cleared, so inconsistencies in other groups on the
            // line survive this call.
            args.Detalle.EstadoValidar.Clean(GrupoInconsistencias.ValidarDetalle);

            // Nature, user, timestamp, document id and module are overwritten on every call, so
            // the line follows the document it is validated against.
            args.Detalle.StrIdCr_Db = "C";
            args.Detalle.StrUsuarioGenera = Modelos.Transaccional.Credentials.usuario;
            args.Detalle.DatFechaGenera = DateTime.Now;
            args.Detalle.StrIdDocumento = args.Doc.StrIdDocumento;
            args.Detalle.IntIdModulo = args.Doc.IntIdModulo;

            // A line without a cross document points at its own: a null or empty
            // StrIdDocumentoCruce becomes the StrIdDocumento just copied from args.Doc.
            if (String.IsNullOrEmpty(args.Detalle.StrIdDocumentoCruce))
                args.Detalle.StrIdDocumentoCruce = args.Detalle.StrIdDocumento;

            args.Detalle.StrListaCiclos = string.Empty;


            #region Validar precio
            // Without a loaded item there is no price lookup and no produced-item check; only the
            // missing-item error is recorded.
            if (args.Detalle.Merlin_ConceptosFacturacion == null)
                args.Detalle.EstadoValidar.AddInconsistencia(Labels.PRODUCCION_Titulo, Errores.DETALLEDOCUMENTO_SinItem, TipoInconsistencia.Error, GrupoInconsistencias.ValidarDetalle);
            else
            {
                // Reads the item's current price through args.dbContext and stores its price id
                // and list id on the line.
                var precio = Precios.PrecioActual(args.Detalle.NumIdConcepto, args.dbContext);
                args.Detalle.NumIdprecio = precio.NumIdPrecio;
                args.Detalle.IntIdLista = precio.IntIdlista;

                if (!args.Detalle.Merlin_ConceptosFacturacion.BitProducido)
                    args.Detalle.EstadoValidar.AddInconsistencia(Labels.PRODUCCION_Titulo, Errores.DOCUMENTO_ItemNoEsDeProduccion, TipoInconsistencia.Error, GrupoInconsistencias.ValidarDetalle);

            }

            // Only exactly zero is rejected; this method does not check negative quantities.
            if (args.Detalle.NumCantidad == 0)
                args.Detalle.EstadoValidar.AddInconsistencia(Labels.PRODUCCION_Titulo, Errores.DETALLEDOCUMENTO_CantidadNoPuedeSerCero, TipoInconsistencia.Error, GrupoInconsistencias.ValidarDetalle);


            return args.Detalle.EstadoValidar;
            #endregion
        }


    }

}
