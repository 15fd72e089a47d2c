/*
 * Validates and fills in one order detail row at a time, changing the row in place and returning
 * its EstadoProceso. The constructor reads the company's configured order type and turns off the
 * capture flags for customer code, package quantities and box type that this type does not use.
 * Validar derives the quantity from packages, resolves the box type and customer code against the
 * database, and keeps rows that share a package group consistent by copying settings and
 * revalidating them. It then merges in the shared order checks. The instance caches the last
 * resolved box-type and customer codes between calls, so a code repeated on a later row skips its
 * database lookup.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Busquedas;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects
{
    public class ValidarPedidoDetallebehavior : BaseModel, IValidarDetalleBehavior
    {
        /// <summary>
        /// Last customer code resolved by this instance, shared across every row it validates; it
        /// is cleared when a lookup fails.
        /// </summary>
        private string _CustCode;
        /// <summary>
        /// Last box-type code resolved by this instance; a row carrying the same code skips the
        /// concept lookup.
        /// </summary>
        private string _BoxTypeCode;
        private DocsInterfaces.DetalleFlags _DetGuiFlags;
        private TipoDeItem[] _TipoItemPermitidos;
        private EvvaRexTags[] _EtiquetasPermitidasItem;
        /// <summary>
        /// Guard against re-entry: it is true while one call is propagating package-group settings,
        /// so the nested Validar calls it makes skip that propagation.
        /// </summary>
        private bool _AjustandoGrupoEmpaque = false;

        /// <summary>
        /// Loaded in the constructor; it stays null when no order type has the configured capture
        /// model, and the module's default flags then apply unchanged.
        /// </summary>
        public Merlin_PedidosTipos TipoPedido { get; set; }
        /// <summary>
        /// Box-type concept id given to rows when box type is not captured; it stays 0 unless the
        /// constructor assigns it.
        /// </summary>
        public int DefaultboxType { get; set; }

        public string CustCode { get => _CustCode; set => SetProperty(ref _CustCode, value); }
        public string BoxTypeCode { get => _BoxTypeCode; set => SetProperty(ref _BoxTypeCode, value); }
        public DocsInterfaces.DetalleFlags DetGuiFlags { get => _DetGuiFlags; set => SetProperty(ref _DetGuiFlags, value); }
        public TipoDeItem[] TipoItemPermitidos { get => _TipoItemPermitidos; set => _TipoItemPermitidos = value; }
        public EvvaRexTags[] EtiquetasPermitidasItem { get => _EtiquetasPermitidasItem; set => SetProperty(ref _EtiquetasPermitidasItem, value); }
        public bool AjustandoGrupoEmpaque { get => _AjustandoGrupoEmpaque; set => SetProperty(ref _AjustandoGrupoEmpaque, value); }

        public ValidarPedidoDetallebehavior()
        {
            TipoItemPermitidos = new TipoDeItem[] { TipoDeItem.Articulo };
            DetGuiFlags = new DocsInterfaces.DetalleFlags(Modules.ORDINV);

            // The company parameter selects the capture model, and the first order type with that
            // model decides which capture flags remain on.
            int TipoPedidoAProcesar = (int)ParametrosEmpresa.ParametroEmpresa("IntIdModeloCapturaPedidosVenta");
            using (EvvaRexEntities dbContext = Credentials.Db)
            {
                TipoPedido = dbContext.Merlin_PedidosTipos.Where(x => x.IntIdModeloCaptura == TipoPedidoAProcesar).FirstOrDefault();
                if (TipoPedido != null)
                {
                    if (!TipoPedido.BitEsPredistribuido)
                    {
                        DetGuiFlags.CapturarCustCode = false;
                    }
                    if (!TipoPedido.BitCapturaCantidadXEmpaque)
                    {
                        DetGuiFlags.CapturarCantidadXEmpaque = false;
                        DetGuiFlags.CapturarCantidadEmpaques = false;
                    }
                    if (!TipoPedido.BitCapturaTipoEmpaque)
                    {
                        DetGuiFlags.CapturarBoxType = false;
                        DetGuiFlags.CapturarGrupoEmpaque = false;
                        // Read only when box type is not captured; the parameter must be set,
                        // because Value on an empty nullable throws.
                        DefaultboxType = ParametrosEmpresa.ParametroEmpresaToInt("NumIdConceptoEmpaqueStandar").Value;
                    }
                }
            }
        }

        public async Task<EstadoProceso> Validar(ArgumentosValidarDetalle args)
        {

            // The row must be a Merlin_Movimientos_Pedidos, or the cast throws
            // InvalidCastException.
            var Detalle = (Merlin_Movimientos_Pedidos)args.Detalle;

            // Starts each validation with a fresh estado, so inconsistencies from an earlier
            // validation of the same row do not carry over.
            Detalle.EstadoValidar = new EstadoProceso();

            if (DetGuiFlags.CapturarCantidadXEmpaque && Detalle.NumCantidadPorEmpaque > 0 && Detalle.NumCantidadEmpaques > 0)
            {
                // Both counts must be positive; for example, 3 packages of 12 give 36 as both the
                // typed quantity and the quantity. Otherwise the typed values are kept.
                Detalle.NumCantidadDigitada = Detalle.NumCantidadEmpaques * Detalle.NumCantidadPorEmpaque;
                Detalle.NumCantidad = Detalle.NumCantidadDigitada.Value;
            }

            if (DetGuiFlags.CapturarBoxType)
            {
                // The lookup runs only when the row's code differs from the cached code; a row
                // that repeats the cached code keeps its own NumIdConceptoEmpaque.
                if (Detalle.CodigoConceptoEmpaque != BoxTypeCode || Detalle.CodigoConceptoEmpaque == null)
                {
                    // Matching ignores case and surrounding spaces, and the first matching billing
                    // concept wins.
                    var _Type = args.dbContext.Merlin_ConceptosFacturacion.Where(x => x.StrItemCodigo.ToLower().Trim() == Detalle.CodigoConceptoEmpaque.ToLower().Trim()).FirstOrDefault();
                    if (_Type == null)
                    {
                        Detalle.EstadoValidar.AddInconsistencia(args.Doc.Merlin_Modulos.StrDescripcion, string.Format(Errores.LOGISTICA_TipoEmpaqueRequerido, Detalle.CodigoConceptoEmpaque));

                        // Clearing both the cache and the row's code forces the next row to query
                        // again instead of reusing a bad code.
                        BoxTypeCode = null;
                        Detalle.CodigoConceptoEmpaque = null;
                    }
                    else
                    {
                        // Stores the code in its database spelling along with the concept id, and
                        // caches it for the following rows.
                        Detalle.CodigoConceptoEmpaque = _Type.StrItemCodigo;
                        Detalle.NumIdConceptoEmpaque = _Type.NumIdConcepto;
                        BoxTypeCode = Detalle.CodigoConceptoEmpaque;
                    }
                 }
            }
            else
            {
                // Without box-type capture, the row always receives the default concept, whatever
                // code it carries.
                Detalle.NumIdConceptoEmpaque = DefaultboxType;
            }
            

            if (Detalle.GrupoEmpaque == 0)
                {
                    // Zero is treated the same as having no package group.
                    Detalle.GrupoEmpaque = null;
                }

            // Package groups are handled only when both quantity-per-package and box-type capture
            // are on.
            if (DetGuiFlags.CapturarCantidadXEmpaque && DetGuiFlags.CapturarBoxType)
            {

                if (Detalle.GrupoEmpaque != null)
                {
                    if (AjustandoGrupoEmpaque == false)
                    {
                        AjustandoGrupoEmpaque = true;

                        if (Detalle.Merlin_ConceptosFacturacionEmpaque == null)
                        {
                            // A row with no package concept loaded inherits box type and package
                            // count from the first row in the order detail with the same group,
                            // and is then validated again with those values.
                            var MovActual = args.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Where(x => x.GrupoEmpaque == Detalle.GrupoEmpaque).FirstOrDefault();
                            if (MovActual != null)
                            {
                                Detalle.NumIdConceptoEmpaque = MovActual.NumIdConceptoEmpaque;
                                Detalle.Merlin_ConceptosFacturacionEmpaque = MovActual.Merlin_ConceptosFacturacionEmpaque;
                                Detalle.CodigoConceptoEmpaque = MovActual.CodigoConceptoEmpaque;
                                Detalle.NumCantidadEmpaques = MovActual.NumCantidadEmpaques;

                                var NewArgs = new ArgumentosValidarDetalle(args.Doc, Detalle, args.dbContext, null, null, args.ValidarDetalleBehavior);
                                Validar(NewArgs);
                            }
                        }
                        else
                        {
                            if (Detalle.GrupoEmpaque != null)
                            {
                                // When the row already has a package concept, its box type and
                                // package count are pushed to every row of its group, and each of
                                // those rows is validated again.
                                var MovimientosXgrupo = args.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Where(x => x.GrupoEmpaque == Detalle.GrupoEmpaque).ToList();
                                if (MovimientosXgrupo.Count() > 1)
                                {
                                    var DiffIDBoxType = MovimientosXgrupo.Select(x => x.NumIdConceptoEmpaque).Distinct().ToList();
                                    var DiffCantBox = MovimientosXgrupo.Select(x => x.NumCantidadEmpaques).Distinct().ToList();

                                    if (DiffIDBoxType.Count() > 1 || DiffCantBox.Count() > 0)
                                    {
                                        foreach (var mov in MovimientosXgrupo)
                                        {
                                            // The box-type fields are copied only where the
                                            // concept ids differ; the package count is copied
                                            // separately, and only where it differs.
                                            if (Detalle.Merlin_ConceptosFacturacionEmpaque.NumIdConcepto != mov.Merlin_ConceptosFacturacionEmpaque.NumIdConcepto)
                                            {
                                                mov.NumIdConceptoEmpaque = Detalle.NumIdConceptoEmpaque;
                                                mov.Merlin_ConceptosFacturacionEmpaque = Detalle.Merlin_ConceptosFacturacionEmpaque;
                                                mov.CodigoConceptoEmpaque = Detalle.CodigoConceptoEmpaque;
                                            }

                                            if (Detalle.NumCantidadEmpaques != mov.NumCantidadEmpaques)
                                            {
                                                mov.NumCantidadEmpaques = Detalle.NumCantidadEmpaques;
                                            }

                                            var NewArgs = new ArgumentosValidarDetalle(args.Doc, mov, args.dbContext, null, null, args.ValidarDetalleBehavior);
                                            Validar(NewArgs);
                                        }
                                    }
                                }
                            }
                        }

                        // Clearing the guard lets the next top-level call propagate group settings
                        // again.
                        AjustandoGrupoEmpaque = false;
                    }
                }
                else
                {
                    // A row without a group needs at least one package, so a count of exactly 0
                    // becomes 1.
                    if (Detalle.NumCantidadEmpaques == 0)
                        Detalle.NumCantidadEmpaques = 1;
                }
            }

            if (DetGuiFlags.CapturarCustCode)
            {
                // A lookup runs when the code differs from the cached one, when the code is null,
                // or when the row has no resolved third party yet.
                if (Detalle.CustCode != CustCode || Detalle.CustCode == null || Detalle.NumIdTercero == null)
                {
                    // The search covers only contracts under the same parent third party as the
                    // document's contract, and compares the alias ignoring case and surrounding
                    // spaces.
                    var ParentId = args.Doc.Merlin_Contratos.NumIdTerceroParent;
                    var _Contrato = args.dbContext.Merlin_Contratos.Where(x =>
                    x.NumIdTerceroParent == ParentId &&
                    x.StrAliasNitTercero.ToLower().Trim() == Detalle.CustCode.ToLower().Trim()).FirstOrDefault();
                    if (_Contrato == null)
                    {

                        // The message shows the typed code and the user name of the document's
                        // contract, and then the cache, the row's code and its third-party id are
                        // all cleared.
                        Detalle.EstadoValidar.AddInconsistencia(args.Doc.Merlin_Modulos.StrDescripcion, string.Format(Errores.LOGISTICA_CustCodeRequerido, Detalle.CustCode, args.Doc.Merlin_Contratos.StrNombreUsuario));
                        CustCode = null;
                        Detalle.CustCode = null;
                        Detalle.NumIdTercero = null;
                    }
                    else
                    {
                        // The row's third-party id takes the matching contract's id.
                        Detalle.NumIdTercero = _Contrato.NumIdContrato;
                        CustCode = _Contrato.StrAliasNitTercero;
                    }

                }
                CustCode = Detalle.CustCode;
            }
            else
            {
                // When customer codes are not captured, any third party on the row is removed.
                Detalle.NumIdTercero = null;
            }

            // The shared order checks add to the same estado, so IsValid is true only when neither
            // this method nor those checks found an inconsistency.
            Detalle.EstadoValidar.Join(await ValidacionesComunesPedidos.ValidarComunes(args));
            Detalle.IsValid = !Detalle.EstadoValidar.TieneInconsistencias;
            return Detalle.EstadoValidar;
        }
    }
}
