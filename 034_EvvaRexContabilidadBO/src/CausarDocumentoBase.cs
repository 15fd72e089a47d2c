/*
 * Records a billing document's movement lines as receivable or payable ledger rows.
 * CausarDocumento can first delete the document's existing ledger rows with a SQL script. It then
 * splits the lines by concept flags and hands each group to a handler such as ItemsServicios,
 * which derived classes like CausacionCompras override. Those handlers call CausarRegistro per
 * line and merge each result into EstadoCausacion, which CausarDocumento returns.
 * ReprocesarTercero repeats this for every document of one contract, all through the db context
 * chosen at construction.
 */
using static EvvaRex.Modelos.Shared.Enums.Constantes;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;

namespace EvvaRex.ContabilidadBO
{
    [IsSecuredAttribute(@NombreModulo : "Causacion", Modulo : SecurityModules.Cartera, @Descripcion :
          "Gestion de causacion* de documentos en cartera y contabilidad")]
    public partial class CausarDocumentoBase : EvvaRexBase, ICausacion
    {
        public CausarDocumentoBase()
        {
            db = Credentials.Db;
        }

        /// <summary>
        /// A null context falls back to the one from Credentials, as in the parameterless
        /// constructor.
        /// </summary>
        public CausarDocumentoBase(EvvaRexEntities dbContext)
        {
            if(dbContext is null)
            db = Credentials.Db;
        else
            db = dbContext;
        }

        public virtual EstadoProceso CausarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc documento, bool Borrar = true)
        {
            //Se eliminan los registros en caso de que el documento ya este causado
            if (Borrar)
            {
                // The quoted placeholder '{0}' is unquoted so it becomes the parameter name
                // @StrIdDocumento, and the id is passed as a SqlParameter; a null id is sent as
                // DBNull.
                var script = Scripts.CAUSACION_EliminarDocumentoEnCartera.Replace("'{0}'", "{0}");
                db.Database.ExecuteSqlCommand(string.Format(script, "@StrIdDocumento"),
                    new SqlParameter("@StrIdDocumento", (object)documento.StrIdDocumento ?? DBNull.Value));
            }
            

            //Se extrea la lista de items
            List<Merlin_Movimientos> items = documento.Merlin_MovimientosDocCruce.ToList();

            // Plain items exclude lines flagged as advances, withholdings or taxes; the later
            // filters do not exclude each other, so one line can land in more than one group, such
            // as a deduction also flagged as an advance.
            ItemsServicios(items.Where(x => x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.Items && !x.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos 
                        && x.Merlin_ConceptosFacturacion.BitAplicaRetenciones == false
                        && !x.Merlin_ConceptosFacturacion.BitEsImpuesto).ToList());
            Deducciones(items.Where(x => x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.Deducciones).ToList());
            Anticipos(items.Where(x => x.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos).ToList());

            //se extrae las retenciones por item
            Retenciones(items.Where(x => x.Merlin_ConceptosFacturacion.BitAplicaRetenciones == true).ToList()); 
            AjusteEnCambio(items.Where(x => x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.AjusteEnCambio).ToList());

            // EstadoCausacion is not reset here, so results accumulate across calls on the same
            // instance.
            return EstadoCausacion;
        }

        [SecurityOptionsAttribute(ModuleName: "Causacion", OptionName: "Reprocesar tercero* Permite reprocesar la cartera de un tercero", OptionKey: "ReprocesarTercero", ForAdmin: true)]
        public virtual void ReprocesarTercero(Merlin_Contratos tercero)
        {
            // Each matching contract yields its document collection; SelectMany flattens them, and
            // every document is re-posted with Borrar left true so its earlier ledger rows are
            // deleted first.
            var docs = (from t in db.Merlin_Contratos
                        where t.NumIdContrato == tercero.NumIdContrato
                        select t.Merlin_MovimientoDocumentosFacturacion_Enc);

            if (docs.Count() > 0)
            {
                foreach (var doc in docs.ToList().SelectMany(x => x))
                    CausarDocumento(doc);
            }
            
        }

        public EstadoProceso CausarRegistro(Merlin_Movimientos item, NaturalezaDbCr naturaleza, TipoCartera tipoCartera, EvvaRexEntities dbContext)
        {
            // The status is keyed by the line's cross-document id.
            EstadoProceso estadoProceso = new EstadoProceso(item.StrIdDocumentoCruce);

            Merlin_MovimientosCxC movimiento = new Merlin_MovimientosCxC();
            movimiento.NumIdtransaccion = item.NumIdTransaccion;
            movimiento.IntIdempresa = item.IntIdEmpresa;
            movimiento.NumIdContrato = item.NumIdContrato;
            movimiento.IntIdDocumento = item.IntIdDocumento;
            movimiento.NumDocumentonumero = item.NumDocumentonumero;
            movimiento.StrIdDocumento = item.StrIdDocumento;
            movimiento.DatFechaGenera = item.DatFechaGenera;
            movimiento.StrDetalleTransaccion = item.StrObservacionConcepto;
            movimiento.NumValorImpuestos = item.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto);
            movimiento.IntTipoRegistro = item.IntTipoRegistro;
            // Net value is gross minus proportional withholding minus discounts and deductions
            // plus summed taxes, e.g. 1000 − 50 − 100 + 190 = 1040; a null tax total counts as 0.
            movimiento.NumValor = (item.NumValor - item.NumValReteProporcional - item.NumValorDescuentosDeducciones + (movimiento.NumValorImpuestos ?? 0M));
            movimiento.StrIdDocumentoCruce = item.StrIdDocumentoCruce;
            movimiento.IntIdModulo = item.IntIdModulo;
            movimiento.StrUsuarioCrea = Credentials.usuario;
            movimiento.DatFechaCrea = Credentials.FechaServidor;
            movimiento.StrUsuarioModifica = null;
            movimiento.DatFechaModifica = null;
            movimiento.StrDocReferenciaCompras = item.Merlin_MovimientoDocumentosFacturacion_Enc.StrDocReferenciaCompras;
            // A null concept id throws InvalidOperationException here, outside the try block, so
            // it reaches the caller instead of the returned status.
            movimiento.IntIdConceptoTransaccional = item.IntIdConceptoTransaccional.Value;
            movimiento.NumValorRetenciones = item.NumValReteProporcional;
            movimiento.NumValorDescuentosDeducciones = item.NumValorDescuentosDeducciones;
            movimiento.StrIdCr_Db = NaturalezaDbCrToString(naturaleza);
            movimiento.StrTipoCobrarPagar = TipoCarteraToString(tipoCartera);

            try
            {
                //Se guarda el detalle de la transaccion en cartera
                db.Entry(movimiento).State = System.Data.Entity.EntityState.Modified;
                db.SaveChanges();
                db.Entry(movimiento).State = System.Data.Entity.EntityState.Unchanged;
            }
            catch (Exception e)
            {
                var error = string.Format(EvvaRex.Recursos.Lenguaje.Errores.CARTERA_ErrorCausando, movimiento.StrIdDocumentoCruce, movimiento.StrDetalleTransaccion);

                // The exception is not rethrown; its message becomes an error inconsistency in the
                // returned status, so callers go on with the remaining lines.
                estadoProceso.AddInconsistencia("", new EvvaRexException("", e).Message,
                    Modelos.Shared.Base.TipoInconsistencia.Error, Modelos.Shared.Base.GrupoInconsistencias.NoAplica);
            }

            return estadoProceso;
        }

        /// <summary>
        /// Shared context behind every query, script and save in this class.
        /// </summary>
        public EvvaRexEntities db { get; set; }
        public Merlin_MovimientoDocumentosFacturacion_Enc Documento { get; set; }
        public EstadoProceso EstadoCausacion { get; set; }
    }
}
