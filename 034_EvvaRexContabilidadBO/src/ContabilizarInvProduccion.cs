/*
 * Posts a production document to the ledger by overriding the per-category methods of
 * Contabilizador. The constructor stores the preview flag, the batch and the context, loads the
 * accounting variables from the document and then posts it, so building the object runs the whole
 * process. Only two methods write lines. Finished items are debited to their concept's inventory
 * account at total cost. Consumed materials are credited to each material concept's inventory
 * account at total cost, so the two sides match when item and material costs agree. Advances,
 * deferred entries and deductions only add alerts, while taxes, retentions, cash and receivables
 * return an empty status.
 */
using System;
using System.Data.Entity;
using System.Transactions;
using System.Collections.Generic;
using TaskParalelo = System.Threading.Tasks.Parallel;

using EvvaRex.Common;
using EvvaRex.Tools.Dapper;

using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;

using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.ContabilidadBO
{
    /// <summary>
    /// The class keeps no state of its own; every method reads DocumentoLocal and other state held
    /// by Contabilizador.
    /// </summary>
    [IsSecured("ContabilizarInvproduccion", SecurityModules.Contabilidad, "Contabilizar Inventarios* Contabiliza documentos de produccion")]
    public class ContabilizarInvproduccion:Contabilizador
    {
        /// <summary>
        /// The three fields are assigned first so they are in place when the two calls below run.
        /// If the permission check fails, the constructor itself throws EvvaRexException and no
        /// object is returned.
        /// </summary>
        public ContabilizarInvproduccion(Merlin_MovimientoDocumentosFacturacion_Enc doc, bool previewmode, EvvaRexEntities dbContext, Merlin_LotesContabilizados Lote)
        {
            PreviewMode = previewmode;
            LoteContable = Lote;
            db = dbContext;

            //Cargar las variables de Contexto de Contabilidad 
            CargarVariablesContables(doc);

            //Realizar el Proceso               
            ContabilizarDocumento(doc);
        }

        #region Operaciones Basicas
        /// <summary>
        /// This is the gate for the whole posting: without the ContabilizarDocumento permission
        /// nothing reaches base.ContabilizarDocumento, and the exception text joins the production
        /// label with the no-permission error.
        /// </summary>
        [SecurityOptions("ContabilizarInvproduccion", "Contabilizar Produccion* Contabiliza un Documento de Produccion", "ContabilizarDocumento", true)]
        public override EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {
            if (IsAllowed("ContabilizarDocumento"))
                return base.ContabilizarDocumento(Documento);
            else
                throw new EvvaRexException(String.Format("{0}:{1}", Labels.GENERAL_Produccion, Errores.CONTABILIDAD_SeguridadSinPermisoParaContabilizar), null);
        }
        #endregion

        #region CostYnoCont
        /// <summary>
        /// Advances are not posted here. A non-empty list adds one alert to the returned status,
        /// and an empty list returns a status with no inconsistencies.
        /// </summary>
        public override EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Anticipos);
            if(Anticipos.Count > 0)
              estadoproceso.AddInconsistencia(DocumentoLocal.StrIdDocumento,Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos, TipoInconsistencia.Alerta);
            return estadoproceso;
        }

        /// <summary>
        /// Same rule as deductions taken as advances: nothing is posted, and one alert is added
        /// when the list has any entries.
        /// </summary>
        public override EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Anticipos);
            if(Anticipos.Count > 0)
                estadoproceso.AddInconsistencia(DocumentoLocal.StrIdDocumento,Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos, TipoInconsistencia.Alerta);
            return estadoproceso;
        }
        #endregion

        #region Items
        /// <summary>
        /// Each incoming record is rewritten in place as a debit detail line to its own concept's
        /// inventory destination account, at its total cost and with no accounting cross-reference.
        /// For example, a finished item costing 1,250 yields one debit of 1,250. The total cost is
        /// also passed as the third argument to AsentarRegistroContable, which the materials method
        /// does not do.
        /// </summary>
        public override EstadoProceso ContabilizarItems(List<IMovimientoContable> Items)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Items);//eventoretorno

            foreach (IMovimientoContable registroitemsproduccion in Items)
            {
                registroitemsproduccion.StrCuenta = registroitemsproduccion.Merlin_ConceptosFacturacion.StrCuentaDestinoInventario;
                registroitemsproduccion.StrTipoDetalleTotal = "D";//Detalle
                registroitemsproduccion.StrIdCrDb = "D";//Debito
                registroitemsproduccion.NumValorContable = registroitemsproduccion.NumCostoTotal;
                registroitemsproduccion.StrIdDocContableCruce = string.Empty;
                registroitemsproduccion.StrDetalle = registroitemsproduccion.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                
                AsentarRegistroContable(registroitemsproduccion, estadoproceso, registroitemsproduccion.NumCostoTotal);
            }

            return estadoproceso;
        }
        #endregion

        #region Materiales Contabilizar
        /// <summary>
        /// Unlike items, the material records are not modified. Each one produces a new
        /// Merlin_Movimientos credit line whose company, contract, third-party id and module come
        /// from the document, and whose account and detail come from the material concept.
        /// </summary>
        public override EstadoProceso ContabilizarMateriales(List<Merlin_Movimientos_Produccion> Materiales)
        {
            EstadoProceso estadoproceso = new EstadoProceso(Materiales);//eventoretorno

            foreach (Merlin_Movimientos_Produccion registromateriales in Materiales)
            {
                Merlin_Movimientos registromaterialesprocesados = new Merlin_Movimientos();

                registromaterialesprocesados.StrCuenta = registromateriales.Merlin_ConceptosFacturacionMaterial.StrCuentaDestinoInventario;
                registromaterialesprocesados.StrIdDocumento = DocumentoLocal.StrIdDocumento;
                registromaterialesprocesados.StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento;
                registromaterialesprocesados.StrTipoDetalleTotal = "D";//Detalle
                registromaterialesprocesados.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                registromaterialesprocesados.NumIdContrato = DocumentoLocal.NumIdContrato;
                registromaterialesprocesados.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                registromaterialesprocesados.StrIdCrDb = "C";//Credito
                registromaterialesprocesados.NumValorContable = registromateriales.NumCostoTotal;
                // Base, term, cost center and tax rate are cleared, so these lines carry only the
                // credit to inventory at total cost.
                registromaterialesprocesados.NumValorBase = 0;
                registromaterialesprocesados.IntPlazo = 0;
                registromaterialesprocesados.StrIdDocContableCruce = String.Empty;
                // The detail is the trimmed module description and the trimmed material concept
                // description joined by a comma and a space.
                registromaterialesprocesados.StrDetalle = String.Format("{0}, {1}", DocumentoLocal.Merlin_Modulos.StrDescripcion.Trim(), registromateriales.Merlin_ConceptosFacturacionMaterial.StrDescripcionConcepto.Trim());
                registromaterialesprocesados.IntIdModulo = DocumentoLocal.IntIdModulo;
                registromaterialesprocesados.IntIdCentroDeCostos = null;
                registromaterialesprocesados.NumPorcentajeImpuesto = 0;

                //Crear la Linea Contable                
                AsentarRegistroContable(registromaterialesprocesados, estadoproceso);
            }

            return estadoproceso;
        }
        #endregion

        #region Deducciones
        /// <summary>
        /// The break ends the loop on its first pass, so any number of deductions produces exactly
        /// one alert and an empty list produces none.
        /// </summary>
        public override EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones)
        {
            //Las Deducciones no se hacen en Produccion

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
        /// Retentions are not posted; the status is built from the list whatever it holds.
        /// </summary>
        public override EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones)
        {
            //Las retenciones no se hacen en Produccion
            EstadoProceso estadoproceso = new EstadoProceso(Retenciones);//eventoretorno
            return estadoproceso;
        }
        #endregion

        #region Impuestos
        /// <summary>
        /// Taxes are not posted; the status is returned as built, with no lines and no alerts.
        /// </summary>
        public override EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos)
        {
            //Los impuestos no se hacen en Produccion
            EstadoProceso estadoproceso = new EstadoProceso(Impuestos);//eventoretorno
            return estadoproceso;
        }
        #endregion

        #region Movimientos Caja y Bancos...
        /// <summary>
        /// Cash and bank entries are not posted; the list only seeds the returned status.
        /// </summary>
        public override EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos)
        {
            //La Caja y Bancos no se hacen en Produccion

            EstadoProceso estadoproceso = new EstadoProceso(CajaBancos);//eventoretorno
            return estadoproceso;
        }
        #endregion

        #region Movimientos Diferidos
        /// <summary>
        /// Deferred entries are not posted. A non-empty list adds one alert.
        /// </summary>
        public override EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos)
        {
            //Los Diferidos no se hacen en INVENTARIOS

            EstadoProceso estadoproceso = new EstadoProceso(Diferidos);//eventoretorno
            if (Diferidos.Count > 0)
                estadoproceso.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(Errores.CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo, Labels.CONTABILIDAD_Diferidos, Labels.GENERAL_Ventas), TipoInconsistencia.Alerta);
            return estadoproceso;
        }
        #endregion

        #region Cartera
        /// <summary>
        /// Receivables are not posted, and the status is built from null rather than from the list.
        /// </summary>
        public override EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento)
        {
            //La Cartera no se hace en INVENTARIOS

            EstadoProceso estadoproceso = new EstadoProceso(null);//eventoretorno
            return estadoproceso;
        }
        #endregion
    }
}
