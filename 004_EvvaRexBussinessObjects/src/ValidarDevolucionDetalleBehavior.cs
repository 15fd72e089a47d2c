/*
 * Validates one detail line of a return document and fills in its price and cost from an earlier
 * movement. The document's module decides the line's "D" or "C" direction and which origin modules
 * are searched, and those module lists are cached in static arrays. After the shared checks run, a
 * line with a concept is matched against the newest movement for the same contract in another
 * origin module. If there is no direct match, the search goes through the concept's presentation
 * rows. The line is then marked valid or not from the collected inconsistencies.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Busquedas;
using System;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects
{

    /// <summary>
    /// Only plain items are accepted by default (TipoDeItem.Item), set by both constructors.
    /// </summary>
    public class ValidarDevolucionDetalleBehavior : BaseModel, IValidarDetalleBehavior
    {
        public ValidarDevolucionDetalleBehavior(Modules module)
        {
            TipoItemPermitidos = new[] { TipoDeItem.Item };
            DetGuiFlags = new DetalleFlags(module);
        }
        /// <summary>
        /// Unlike the module constructor, this one leaves DetalleFlags without a module and fixes
        /// the movement origin to Stock.
        /// </summary>
        public ValidarDevolucionDetalleBehavior()
        {
            TipoItemPermitidos = new[] { TipoDeItem.Item };
            DetGuiFlags = new DetalleFlags();
            DetGuiFlags.OrigenMovimiento = OrigenDelMovimiento.Stock;
        }
        DetalleFlags _DetGuiFlags;
        public DetalleFlags DetGuiFlags
        {
            get
            { return _DetGuiFlags; }
            set
            {
                SetProperty(ref this._DetGuiFlags, value, "DetGuiFlags");
            }
        }

        /// <summary> Modulos para buscar movimientos de compras o ventas para validar la devolucion </summary>
        public int[] ModulosOrigen { get; set; }
        /// <summary> Modulos para buscar movimientos de ventas para validar la devolucion </summary>
        public static int[] ModulosOrigenVentas { get; set; }
        /// <summary> Modulos para buscar movimientos de compras para validar la devolucion </summary>
        public static int[] ModulosOrigenCompras { get; set; }


        private TipoDeItem[] _TipoItemPermitidos;
        public TipoDeItem[] TipoItemPermitidos { get => _TipoItemPermitidos; set => _TipoItemPermitidos = value; }

        private EvvaRexTags[] _EtiquetasPermitidasItem;
        public EvvaRexTags[] EtiquetasPermitidasItem { get => _EtiquetasPermitidasItem; set => SetProperty(ref _EtiquetasPermitidasItem, value, "EtiquetasPermitidasItem"); }

        public async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {
            Merlin_MovimientoDocumentosFacturacion_Enc doc = args.Doc; IDetalleMovimiento ItemDet = args.Detalle; EvvaRexEntities dbContext = args.dbContext;

            // Set on args before ValidarComunes receives them.
            args.ExigirCantidad = true;
            // Para llamado al método devuelve un objeto de esta clase con datos + metodos para instanciar que encapsula la corrida de validacion 
            var processStatus = new EstadoProceso(ItemDet);
            Merlin_Movimientos Det = (Merlin_Movimientos)ItemDet;


            // Modules 44 and 18 take the "D" direction and search modules flagged exclusive to
            // sales; every other module takes "C" and searches modules flagged for purchases;
            // deprecated modules are excluded in both cases.
            if (doc.IntIdModulo == 44 || doc.IntIdModulo == 18)
            {
                Det.StrIdCr_Db = "D";
                ModulosOrigenVentas = ModulosOrigenVentas ?? (from x in dbContext.Merlin_Modulos where x.BitAplicaExclusivoVentas == true && x.Deprecated == false select x.IntIdModulo).ToArray();
                ModulosOrigen = ModulosOrigenVentas;
            }
            else
            {
                Det.StrIdCr_Db = "C";
                ModulosOrigenCompras = ModulosOrigenCompras ?? (from x in dbContext.Merlin_Modulos where x.BitAplicaCompras == true && x.Deprecated == false select x.IntIdModulo).ToArray();
                ModulosOrigen = ModulosOrigenCompras;
            }

            // The shared checks' results are merged into this status, so they also count toward
            // IsValid at the end.
            processStatus.Join(await ValidacionesComunes.ValidarComunes(args));

            // Si tiene concepto, debe validar que exista la misma combinacion de item/concepto en la devolucion original -------
            if (Det.NumIdConcepto != 0)
            {
                // Newest single movement with the same concept and contract, from a different
                // module than the current document and within the origin modules.
                var ItemExistenteMembres = new AsyncObservableCollection<Merlin_Movimientos>((from x in dbContext.Merlin_Movimientos
                                            where x.NumIdConcepto == Det.NumIdConcepto
                                            && x.NumIdContrato == doc.NumIdContrato
                                            && x.IntIdModulo != doc.IntIdModulo
                                            && ModulosOrigen.Contains(x.IntIdModulo)
                                            orderby x.DatFechaGenera descending
                                            select x).Take(1).ToList());
                processStatus.ObjetoAnalizadoAdjunto = ItemExistenteMembres;


                // No direct match: the detail's concept is treated as a presentation id, and
                // movements of any concept owning that presentation are searched with the same
                // filters.
                if (ItemExistenteMembres.Count() == 0)
                {

                    var ItemExistentePres = (from x in dbContext.Merlin_Conceptos_Presentaciones where x.NumIdConceptoPresentacion == Det.NumIdConcepto select x).ToList();

                    ItemExistenteMembres = new AsyncObservableCollection<Merlin_Movimientos>((from x in dbContext.Merlin_Movimientos
                                            where (from s in ItemExistentePres select s.NumIdConcepto).Contains(x.NumIdConcepto)
                                            && x.NumIdContrato == doc.NumIdContrato
                                            && x.IntIdModulo != doc.IntIdModulo
                                            && ModulosOrigen.Contains(x.IntIdModulo)
                                            orderby x.DatFechaGenera descending
                                            select x).Take(1).ToList());



                    // An error is raised only when both searches fail and the company parameter
                    // forbids returning arbitrary items; otherwise execution falls to the pricing
                    // branch.
                    if (ItemExistenteMembres.Count() == 0 && (bool)ParametrosEmpresa.ParametroEmpresa("BitPermitirDevolverCualquierItem") == false)
                    {
                        processStatus.AddInconsistencia(EvvaRex.Recursos.Lenguaje.Labels.DOCUMENTO_Devolucion,
                            EvvaRex.Recursos.Lenguaje.Errores.DOCUMENTO_DevolucionItemSinMovimiento, TipoInconsistencia.Error, GrupoInconsistencias.MsgBox);
                    }
                    else
                    {
                        // These stay 0 on the warning path, so the line ends with zero unit and
                        // total cost.
                        decimal NumValorVenta = 0; decimal NumCostoUnitario = 0; decimal NumCostoTotal = 0;

                        Merlin_Conceptos_Presentaciones ConceptoPresentacion = ItemExistentePres.FirstOrDefault();


                        // This branch is reached with no movement only when the company parameter
                        // allows it, so the return proceeds with a warning instead of an error.
                        if (ItemExistenteMembres.Count() == 0)
                        {
                            processStatus.AddInconsistencia(EvvaRex.Recursos.Lenguaje.Labels.DOCUMENTO_Devolucion,
                                EvvaRex.Recursos.Lenguaje.Errores.DOCUMENTO_DevolucionItemSinMovimiento, TipoInconsistencia.Advertencia, GrupoInconsistencias.MsgBox);

                        }
                        else
                        {
                            // The original movement is priced per presentation, so dividing by
                            // NumCantidadPresentacion gives a per-unit figure, e.g. 120 / 12 = 10
                            // value and 60 / 12 = 5 unit cost; returning 3 units gives a total
                            // cost of 15.
                            NumValorVenta = ItemExistenteMembres[0].NumValorFacturacionDigitado.Value / ConceptoPresentacion.NumCantidadPresentacion;
                            NumCostoUnitario = ItemExistenteMembres[0].NumCostoUnitaro / ConceptoPresentacion.NumCantidadPresentacion;
                            // The total uses NumCostoUnitario computed above times the returned
                            // quantity.
                            NumCostoTotal = NumCostoUnitario * Det.NumCantidad;
                        }
                        // A value the user already typed is kept; only an empty one is filled.
                        if (ItemDet.NumValorFacturacionDigitado == null)
                        {
                            ItemDet.NumValorFacturacionDigitado = NumValorVenta;
                        }
                        // Costs are always overwritten, unlike the invoiced value.
                        Det.NumCostoUnitaro = NumCostoUnitario;
                        Det.NumCostoTotal = NumCostoTotal;

                    }






                }
                else
                {
                    // Direct match: value and unit cost are copied as-is with no presentation
                    // division, e.g. unit cost 2.5 with quantity 4 gives total 10.
                    if (ItemDet.NumValorFacturacionDigitado == null)
                    {
                        ItemDet.NumValorFacturacionDigitado = ItemExistenteMembres[0].NumValorFacturacionDigitado;
                    }

                    Det.NumCostoUnitaro = ItemExistenteMembres[0].NumCostoUnitaro;
                    Det.NumCostoTotal = ItemExistenteMembres[0].NumCostoUnitaro * Det.NumCantidad;
                }
            }

            // Runs on every path, including when there is no concept or a lookup error.
            Det.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;

            Det.IsValid = !processStatus.TieneInconsistencias;
            return processStatus;
        }
    }
}
