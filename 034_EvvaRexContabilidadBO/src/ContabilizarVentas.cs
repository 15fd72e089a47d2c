/*
 * Posts a sales document, including returns and adjustment notes, by overriding the per-category
 * methods of Contabilizador. The constructor stores the preview flag, the batch and the context,
 * sets Devolucion when the module id is 18, loads the accounting variables and posts at once, so
 * creating the object does the posting. Items, retentions and taxes post detail lines whose side
 * and account flip for returns. On module 17, a negative item value or a negative tax amount flips
 * items and taxes the same way. Payment then goes either to cash and bank total lines for
 * non-credit transaction concepts or to one receivable total line for credit ones, never both.
 */
using System;
using System.Data.Entity;
using System.Transactions;
using System.Collections.Generic;
using TaskParalelo = System.Threading.Tasks.Parallel;

using EvvaRex.Common;
using EvvaRex.Tools.Dapper;

using EvvaRex.Modelos.Shared.Base;

using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional.Attributes;

using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.ContabilidadBO
{
    [IsSecured("ContabilizarVentas", SecurityModules.Contabilidad, "Contabilizar ventas* Contabiliza documentos de ventas")]
    public class ContabilizarVentas: Contabilizador
    {
        /// <summary>
        /// This is the only state the class adds. It is set once in the constructor from the module
        /// id and read by the items, retentions, taxes and receivables methods to reverse sides and
        /// switch to return accounts. Setting it afterwards has no effect on a posting the
        /// constructor has already run.
        /// </summary>
        public bool Devolucion { get; set; }

        /// <summary>
        /// The fields and Devolucion are set before ContabilizarDocumento posts, because the
        /// overrides below read them. A denied permission surfaces here as an EvvaRexException
        /// thrown from the constructor.
        /// </summary>
        public ContabilizarVentas(Merlin_MovimientoDocumentosFacturacion_Enc doc, bool previewmode, EvvaRexEntities dbContext,Merlin_LotesContabilizados Lote)
        {
            PreviewMode = previewmode;
            LoteContable = Lote;
            db = dbContext;
          
            Devolucion = ((doc.IntIdModulo == 18)?true:false);

            //Cargar las variables de Contexto de Contabilidad 
            CargarVariablesContables(doc);

            //Realizar el Proceso               
            ContabilizarDocumento(doc);
           
        }

        #region Operaciones Basicas
        /// <summary>
        /// Posting goes ahead only when IsAllowed grants "ContabilizarDocumento". Otherwise a
        /// EvvaRexException is thrown and nothing is posted.
        /// </summary>
        [SecurityOptions("ContabilizarVentas", "Contabilizar ventas* Contabiliza un Documento de ventas", "ContabilizarDocumento", true)]
        public override EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {
            if (IsAllowed("ContabilizarDocumento"))
                return base.ContabilizarDocumento(Documento);
            else
                throw new EvvaRexException(String.Format("{0}:{1}", Labels.GENERAL_Ventas, Errores.CONTABILIDAD_SeguridadSinPermisoParaContabilizar), null);
        }
        #endregion

        #region CostYnoCont
        /// <summary>
        /// Advances are not handled in sales. A non-empty list gets a single alert and nothing is
        /// posted.
        /// </summary>
        public override EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Anticipos);
            if (Anticipos.Count > 0)
                estadoproceso.AddInconsistencia(DocumentoLocal.StrIdDocumento, Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos, TipoInconsistencia.Alerta);
            return estadoproceso;
        }
        /// <summary>
        /// Plain advances follow the same rule: one alert when any are present, no lines.
        /// </summary>
        public override EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Anticipos);
            if (Anticipos.Count > 0)
                estadoproceso.AddInconsistencia(DocumentoLocal.StrIdDocumento, Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos, TipoInconsistencia.Alerta);
            return estadoproceso;
        }
        #endregion

        #region Items
        /// <summary>
        /// Each item posts a sale line against the concept's account, with the amount taken as an
        /// absolute value. The side comes from creditoCons: credit normally, debit for returns and
        /// positive adjustments. Under perpetual inventory two more cost lines follow: inventory
        /// (credit normally) and expense (debit normally).
        /// </summary>
        public override EstadoProceso ContabilizarItems(List<IMovimientoContable> Items)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Items);//eventoretorno
            // It is declared outside the loop but assigned on both branches for every item, so no
            // value carries over from one item to the next.
            bool esAjustePositivo = false;

            foreach (IMovimientoContable registrocontable in Items)
            {
                // These are the sides for the sale, inventory and expense lines. They are reset to
                // the normal sale orientation for each item and swapped together when the item is
                // reversed.
                string creditoCons = "C", creditoInv = "C", debitoInv = "D";
                //Cuenta de ventas, gastos, devoluciones y costos son la misma de la Linea, solo en inventarios se modifica la cuentaDestino porque se contabiliza de manera diferente 
                string CuentaDestino = registrocontable.Merlin_ConceptosFacturacion.StrCuentaDestino;

                //Si es un grupo de los de INGRESOS y EGRESOS, causa la cuenta en el material que se esta asignando en el material -> cuenta que esta en empresa de la tabla merlin_empresaparametros campos ingreso  o egreso 
                if (registrocontable.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos != null)
                {
                    // Concepts whose class controls other income/expense concepts, or is a fixed
                    // asset, post to the purchases destination account instead. Concepts without a
                    // group keep StrCuentaDestino. A return or positive adjustment later
                    // overwrites this choice with the returns account.
                    if (registrocontable.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases.BitControlOtrosConceptosIngresoEgreso
                        || registrocontable.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases.Bit_AF_EsActivoFijo == true)
                    {
                        //Si es articulo de AFijos o Servicios en linea articulos de AF, entonces va al registro campo strCuentaDestino(ingresos)
                        CuentaDestino = registrocontable.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                    }
                }

                registrocontable.StrCuenta = CuentaDestino;
                // The cross-reference defaults to the current document; only returns replace it
                // with the crossed document's reference.
                registrocontable.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);

                // A negative value on a module 17 document marks a positive adjustment. Example:
                // NumValor -500 there gives a debit of 500 to the returns account,
                // cross-referenced to this same document, while +500 gives a normal credit of 500
                // to the sales account.
                if (DocumentoLocal.IntIdModulo == 17 && registrocontable.NumValor < 0)
                {
                    esAjustePositivo = true;
                }
                else
                {
                    esAjustePositivo = false;
                }


                // The single | evaluates both flags, and either one reverses all three sides.
                // Returns cross-reference the document the item was crossed with, while positive
                // adjustments keep the current document.
                if (Devolucion | esAjustePositivo)//La contabilidad se revierte para las devoluciones e las notas de ajuste positivo... 
                {
                    creditoCons = "D"; creditoInv = "D"; debitoInv = "C";
                    registrocontable.StrCuenta = registrocontable.Merlin_ConceptosFacturacion.StrCuentaDestinoDevoluciones;
                    if (esAjustePositivo)
                        registrocontable.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
                    else
                        registrocontable.StrIdDocContableCruce = IdDocCruceContable(registrocontable.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                }

                //Calculo de Valores para registro contables
                decimal numValorContable = Math.Abs(registrocontable.NumValor);

                //Valores Comunes    
                registrocontable.StrTipoDetalleTotal = "D";//Detalle
                // NumValorContable is the absolute value computed above, so the sign never reaches
                // the line; only the side carries the direction.
                registrocontable.StrIdCrDb = creditoCons;
                registrocontable.NumValorContable = numValorContable;
                registrocontable.NumValorBase = 0;
                // The receivable term PlazoCartera set here stays on the same record for the two
                // cost lines, since they do not reset it.
                registrocontable.IntPlazo = PlazoCartera;
                registrocontable.StrDetalle = registrocontable.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                            
                registrocontable.NumPorcentajeImpuesto = 0;

                //Crear la Linea Contable                
                AsentarRegistroContable(registrocontable, estadoproceso, numValorContable);

                // The two cost lines run only when the company uses perpetual inventory and the
                // concept controls inventory. They reuse and overwrite the same record object that
                // was just posted as the sale line.
                if (InventarioPermanente & registrocontable.Merlin_ConceptosFacturacion.BitControlInventario) //Determina si se maneja INVENTARIO PERMANENTE
                {
                    //Segunda Linea
                    registrocontable.StrCuenta = registrocontable.Merlin_ConceptosFacturacion.StrCuentaDestinoInventario;
                    registrocontable.StrTipoDetalleTotal = "D";//Detalle
                    registrocontable.StrIdCrDb = creditoInv;
                    //En esce campo guarda el valor del costo
                    registrocontable.NumValorContable = Math.Abs(registrocontable.NumCostoTotal);
                    // The inventory line has no cross-reference. The expense line also keeps it
                    // empty, because only its account and side change before the third call.
                    registrocontable.StrIdDocContableCruce = string.Empty;

                    // Both cost lines pass 0 as the third argument, while the sale line passes its
                    // own absolute value.
                    AsentarRegistroContable(registrocontable, estadoproceso, 0);

                    //Tercera Linea
                    registrocontable.StrCuenta = registrocontable.Merlin_ConceptosFacturacion.StrCuentaDestinoGastos;
                    // Example: a sale of 1,000 with cost 600 posts credit 1,000 to sales, credit
                    // 600 to inventory and debit 600 to expense. As a return, the three sides
                    // become debit, debit and credit.
                    registrocontable.StrIdCrDb = debitoInv;

                    AsentarRegistroContable(registrocontable, estadoproceso, 0);
                }
            }
            return estadoproceso;
        }
        #endregion

        #region Deducciones
        /// <summary>
        /// The break stops after the first entry, so any non-empty list yields one alert and no
        /// lines.
        /// </summary>
        public override EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones)
        {
            //Las Deducciones no se hacen en Ventas... Solo Puede existir un caso, y es especial para prestamos en Leasing, que ya se apropian por el modulo contable de Leasing

            EstadoProceso estadoproceso = new EstadoProceso(Deducciones);
            foreach (IMovimientoContable item in Deducciones)
            {
                estadoproceso.AddInconsistencia(DocumentoLocal.StrIdDocumento, String.Format(Errores.CONTABILIDAD_ModuloVentasNoProcesaDeducciones, Labels.CONTABILIDAD_Deducciones, DocumentoLocal.StrIdDocumento), TipoInconsistencia.Alerta);
                break;
            }
            return estadoproceso;
        }
        #endregion

        #region Retenciones
        /// <summary>
        /// Each retention is a debit to its concept's destination account, cross-referenced to the
        /// current document. Returns switch it to a credit on the returns account, cross-referenced
        /// to the crossed document. Unlike items and taxes, module 17 adjustments are not checked
        /// here.
        /// </summary>
        public override EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Retenciones);//eventoretorno

            foreach (IMovimientoContable registroretencion in Retenciones)
            {
                registroretencion.StrCuenta = registroretencion.Merlin_ConceptosFacturacion.StrCuentaDestino;
                registroretencion.StrTipoDetalleTotal = "D";//Detalle
                registroretencion.StrIdCrDb = "D";//Debito
                registroretencion.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);

                if (Devolucion)
                {
                    //Si es Devolucion
                    registroretencion.StrIdCrDb = "C";//Crédito
                    registroretencion.StrCuenta = registroretencion.Merlin_ConceptosFacturacion.StrCuentaDestinoDevoluciones;
                    registroretencion.StrIdDocContableCruce = IdDocCruceContable(registroretencion.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                }

                // The value keeps its sign here, unlike item and tax lines, which use absolute
                // values.
                registroretencion.NumValorContable = registroretencion.NumValor;
                // The quantity field is posted as the base, and the billing value field is posted
                // as the rate two lines below.
                registroretencion.NumValorBase = registroretencion.NumCantidad;
                registroretencion.IntPlazo = 0;
                registroretencion.StrDetalle = registroretencion.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                //Almacenar aqui la tasa en lugar de agregarla en el procedimiento almacenado
                registroretencion.NumPorcentajeImpuesto = registroretencion.NumValorFacturacion;

                AsentarRegistroContable(registroretencion, estadoproceso);
            }



            return estadoproceso;
        }
        #endregion

        #region Impuestos
        //ESTA ES LA EQUIVALENTE A INGRESOS 
        public override EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos)
        {
            // Each tax attached to a record produces its own new line of type I. A record with two
            // taxes gives two lines, and a record with none gives none.
            EstadoProceso estadoproceso = new EstadoProceso(Impuestos);//eventoretorno
            bool esAjustePositivo = false;

            foreach (IMovimientoContable registroinventario in Impuestos)
            {
                foreach (Merlin_Movimientos_Impuestos item in registroinventario.Merlin_Movimientos_Impuestos)
                {
                    // The starting side is debit for module 18 and credit otherwise. The
                    // Devolucion branch below sets debit again, so the two agree.
                    Merlin_Movimientos registroimpuestos = new Merlin_Movimientos()
                    {
                        StrCuenta = item.Merlin_ConceptosFacturacion_Impuesto.StrCuentaDestino,
                        StrIdDocumento = registroinventario.StrIdDocumento,
                        StrIdDocumentoCruce = registroinventario.StrIdDocumentoCruce,
                        StrTipoDetalleTotal = "I",
                        IntIdEmpresa = DocumentoLocal.IntIdEmpresa,
                        NumIdContrato = DocumentoLocal.NumIdContrato,
                        StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario,
                        StrIdCrDb = ((DocumentoLocal.IntIdModulo == 18) ? "D" : "C"),
                        StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal),
                    };


                    // The adjustment flag is decided per tax line from the tax amount, not from
                    // the item's value, so a tax can be reversed even when its item line is not.
                    if (item.NumValorImpuesto < 0 && DocumentoLocal.IntIdModulo == 17)//ajuste credito positivo... 
                    {
                        esAjustePositivo = true;
                    }
                    else
                    {
                        esAjustePositivo = false;
                    }

                    if (Devolucion | esAjustePositivo)
                    {
                        registroimpuestos.StrIdCrDb = "D";
                        registroimpuestos.StrCuenta = item.Merlin_ConceptosFacturacion_Impuesto.StrCuentaDestinoDevoluciones;
                        if (esAjustePositivo)
                            registroimpuestos.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
                        else
                            registroimpuestos.StrIdDocContableCruce = IdDocCruceContable(registroinventario.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                    }

                    // Amount and base are absolute values, so only the side gives the direction.
                    // Example: tax -190 on base -1,000 in module 17 posts a debit of 190 with base
                    // 1,000 to the tax's returns account.
                    registroimpuestos.NumValorContable = Math.Abs(item.NumValorImpuesto);
                    registroimpuestos.NumValorBase = Math.Abs(item.NumValor);
                    registroimpuestos.IntPlazo = PlazoCartera;
                    registroimpuestos.StrDetalle = item.Merlin_ConceptosFacturacion_Impuesto.StrDescripcionConcepto;
                    registroimpuestos.IntIdModulo = DocumentoLocal.IntIdModulo;
                    // The cost center is copied from the parent record, unlike cash and receivable
                    // lines, which clear it.
                    registroimpuestos.IntIdCentroDeCostos = registroinventario.IntIdCentroDeCostos;
                    //Almacenar aqui la tasa en lugar de agregarla en el procedimiento almacenado
                    registroimpuestos.NumPorcentajeImpuesto = item.NumTasa;

                    AsentarRegistroContable(registroimpuestos, estadoproceso);
                }
            }

            return estadoproceso;
        }
        #endregion

        #region Movimientos Caja y Bancos...
        public override EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos)
        {

            EstadoProceso estadoproceso = new EstadoProceso(CajaBancos);//eventoretorno

            // Cash and bank lines are written only when the transaction concept is not on credit.
            // ContabilizarCartera tests the same flag the other way, so a document posts either
            // these lines or one receivable line.
            if (!DocumentoLocal.Merlin_ConceptosTransaccionales.BitTransaccionCredito)
            {
                foreach (IMovimientoContable registrocajabanco in CajaBancos)
                {
                    registrocajabanco.StrCuenta = registrocajabanco.Merlin_cajas.StrCuentaContable;
                    registrocajabanco.StrIdDocumento = DocumentoLocal.StrIdDocumento;
                    registrocajabanco.StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento;
                    registrocajabanco.StrTipoDetalleTotal = "T";//Total
                    registrocajabanco.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                    registrocajabanco.NumIdContrato = DocumentoLocal.NumIdContrato;
                    registrocajabanco.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                    // The side comes from each record's own StrIdCr_Db, so returns are not flipped
                    // here, and the amount is NumValor with its sign.
                    registrocajabanco.StrIdCrDb = registrocajabanco.StrIdCr_Db;
                    registrocajabanco.NumValorContable = registrocajabanco.NumValor;
                    registrocajabanco.NumValorBase = 0;
                    registrocajabanco.IntPlazo = 0;
                    registrocajabanco.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
                    registrocajabanco.StrDetalle = registrocajabanco.Merlin_cajas.StrNombreCaja;
                    registrocajabanco.IntIdModulo = DocumentoLocal.IntIdModulo;
                    registrocajabanco.IntIdCentroDeCostos = null;
                    registrocajabanco.NumPorcentajeImpuesto = 0;

                    //Crear la Linea Contable  
                    AsentarRegistroContable(registrocajabanco, estadoproceso);
                }
            }

            return estadoproceso;
        }
        #endregion

        #region Movimientos Diferidos
        /// <summary>
        /// Deferred entries are not posted. A non-empty list adds one alert and nothing else.
        /// </summary>
        public override EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Diferidos);//eventoretorno
            if (Diferidos.Count > 0)
                estadoproceso.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(Errores.CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo, Labels.CONTABILIDAD_Diferidos, Labels.GENERAL_Ventas), TipoInconsistencia.Alerta);
            return estadoproceso;
        }
        #endregion

        #region Cartera
        public override EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento)
        {
            EstadoProceso estadoproceso = new EstadoProceso(null);//eventoretorno
            //Para que obra el mmovimiento contable de cartera debe estar activado este mnovimeinto al documento debe ser de credito 

            if (DocumentoLocal.Merlin_ConceptosTransaccionales.BitTransaccionCredito)
            {
                // The receivable is one total line: a debit to the transaction concept's account,
                // switched to a credit for returns.
                Merlin_Movimientos Cartera = new Merlin_Movimientos()
                {
                    StrCuenta = DocumentoLocal.Merlin_ConceptosTransaccionales.StrCuentaContable,
                    StrIdDocumento = DocumentoLocal.StrIdDocumento,
                    StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento,
                    StrTipoDetalleTotal = "T",//Total
                    IntIdEmpresa = DocumentoLocal.IntIdEmpresa,
                    NumIdContrato = DocumentoLocal.NumIdContrato,
                    StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario,
                    StrIdCrDb = "D",//Debe
                    StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal),
                };

                if (Devolucion)
                {
                    Cartera.StrIdCrDb = "C";//Haber
                }

                // The amount is items plus taxes minus retentions, taken from the subtotals.
                // Example: items 1,000, taxes 190 and retentions 25 give 1,165. It is not passed
                // through Math.Abs, so the subtotals alone decide its sign.
                Cartera.NumValorContable = (SubTotalesTipo.GetValue(SubTotalesTipo.Items) + SubTotalesTipo.GetValue(SubTotalesTipo.Impuestos)) - SubTotalesTipo.GetValue(SubTotalesTipo.Retenciones);
                Cartera.NumValorBase = 0;
                Cartera.IntPlazo = PlazoCartera;
                Cartera.StrDetalle = DocumentoLocal.Merlin_ConceptosTransaccionales.StrDescripcionConceptoTransaccional;
                Cartera.IntIdModulo = DocumentoLocal.IntIdModulo;
                Cartera.IntIdCentroDeCostos = null;
                Cartera.NumPorcentajeImpuesto = 0;
                //Crear la Linea Contable         

                AsentarRegistroContable(Cartera, estadoproceso);
            }
            // When the concept is not on credit, the status is returned as built from null, with
            // no lines.
            return estadoproceso;
        }
        #endregion

    }
}
