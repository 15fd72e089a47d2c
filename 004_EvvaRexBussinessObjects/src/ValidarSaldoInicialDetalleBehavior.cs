/*
 * Validates and fills one opening-balance movement line. ValidarSaldoInicial resets its own state
 * and the line's, and checks that the transactional concept and the balance item are configured.
 * It then picks the line's item and writes fixed defaults onto the line. Item survives between
 * calls, so an instance that processes line after line keeps the last item it loaded. Whatever was
 * found, including a caught exception, is merged into the line's own state and also returned.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using ItemsRepository = EvvaRex.Modelos.DataRepository.ItemsRepository;
using GrupoInconsistencias = EvvaRex.Modelos.Shared.Base.GrupoInconsistencias;
using TipoInconsistencia = EvvaRex.Modelos.Shared.Base.TipoInconsistencia;

namespace EvvaRex.BussinessObjects
{
    public class ValidarSaldoInicialDetalleBehavior : ValidarDetalleBehaviorBase
    {
        /// <summary>
        /// Selects the Ventas or Compras variant of each message and is stored on the line as
        /// IntIdModulo.
        /// </summary>
        public Modules Module { get; set; }
        /// <summary>
        /// Id of the item used for lines that carry no concept of their own; when null, every line
        /// fails with an item-not-configured inconsistency.
        /// </summary>
        public decimal? ItemSaldos { get; set; }
        public decimal IdPrecio { get; set; }
        public int ListaSistema { get; set; }
        public string IdCrDb { get; set; }
        public Merlin_ConceptosFacturacion Item { get; set; }
        public int? ConceptoTrans { get; set; }
        /// <summary>
        /// Besides validating, this writes onto args.Detalle, which must be a Merlin_Movimientos.
        /// </summary>
        public async Task<EstadoProceso> ValidarSaldoInicial(ArgumentosValidarDetalle args)
        {
            EstadoValidar.Clean();

            Merlin_Movimientos det = (Merlin_Movimientos)args.Detalle;
            det.EstadoValidar.Clean(GrupoInconsistencias.Todas);

            try
            {
                // Both checks run, so a caller missing both settings gets two inconsistencies and
                // the line is left unfilled.
                if (!ConceptoTrans.HasValue) EstadoValidar.AddInconsistencia(Recursos.Lenguaje.Labels.IMPORT_SaldosInicialesEnc, Module == Modules.Ventas ? Recursos.Lenguaje.Errores.EMPRESA_ConceptoTransVentasDefault : Recursos.Lenguaje.Errores.EMPRESA_ConceptoTransComprasDefault);
                if (!ItemSaldos.HasValue) EstadoValidar.AddInconsistencia(Recursos.Lenguaje.Labels.IMPORT_SaldosInicialesEnc, Module == Modules.Ventas ? Recursos.Lenguaje.Errores.SALDOSINICIALES_ItemCxCNoConfigurado : Recursos.Lenguaje.Errores.SALDOSINICIALES_ItemCxPNoConfigurado);

                if (!EstadoValidar.TieneInconsistencias)
                {
                    if (det.NumIdConcepto == 0)
                    {
                        // A line without its own concept takes the ItemSaldos item; the cached Item
                        // is reused only when it is that item, not an earlier line's own concept.
                        Item = Item?.NumIdConcepto == ItemSaldos.Value ? Item : await ItemsRepository.GetItemByIdAsync(ItemSaldos.Value);
                    }
                    else
                        Item = await ItemsRepository.GetItemByIdAsync(det.NumIdConcepto);

                    det.IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");
                    det.NumIdprecio = IdPrecio;
                    det.NumValorFacturacion = 0;
                    det.NumIdConcepto = Item.NumIdConcepto;
                    det.NumCantidad = 0;
                    det.IntIdLista = Precios.IdListaPreciosSistema();
                    det.StrIdCr_Db = IdCrDb;
                    det.StrObservacionConcepto = Item.StrDescripcionConcepto;
                    det.IntIdModulo = (int)Module;
                    det.IntTipoRegistro = 0;
                    det.IntDiasEnServicio = 0;
                    det.DatFechaGenera = DateTime.Now;
                    det.StrUsuarioGenera = Credentials.usuario;
                    det.IntIdUM = Item.IntIdUM;
                    // The entered amount is copied to both the transaction-currency value and the
                    // typed billing value, while NumValorFacturacion, quantity and costs are
                    // zeroed; for example, NumValor 1500 gives 1500, 1500 and 0.
                    det.NumValorMonedaTrans = det.NumValor;
                    det.NumValorFacturacionDigitado = det.NumValor;
                    det.NumCostoUnitaro = 0;
                    det.NumCostoTotal = 0;
                    det.IntIdConceptoTransaccional = ConceptoTrans;
                    det.IdProduccion = null;
                    det.RegistroConfirmado = true;
                    det.StrListaCiclos="";
                }
            }
            catch (Exception ex)
            {
                // A failure inside the block, such as a repository error while loading the item,
                // is recorded under the import-file label instead of escaping; fields assigned
                // before the failure keep their new values.
                EstadoValidar.AddInconsistencia(Recursos.Lenguaje.Labels.IMPORT_ImportarArchivo, "", ex, TipoInconsistencia.Ninguno);
            }

            // The merge happens on every path, so the line's state always carries this run's
            // inconsistencies.
            det.EstadoValidar.Join(EstadoValidar);
            return EstadoValidar;
        }

        /// <summary>
        /// Module stays at the enum's default value until it is assigned through the property.
        /// </summary>
        public ValidarSaldoInicialDetalleBehavior()
        {
        }

        /// <summary>
        /// As the opening-balance header behavior: the module's GUI flags, and Module set.
        /// </summary>
        public ValidarSaldoInicialDetalleBehavior(Modules module) : base(module)
        {
            Module = module;
        }
    }
}
