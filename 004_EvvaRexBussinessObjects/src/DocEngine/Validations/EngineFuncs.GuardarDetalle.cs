#nullable disable
using EvvaRex.BussinessObjects.Behaviors;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Returns the new NumIdTransaccion, or 0 when the line is not saved. If the header has
        /// inconsistencies, that flag is copied onto the line first, which blocks the save.
        /// </summary>
        private static async Task<decimal> GuardarDetalle(EngineDocument doc, MovimientoBase detalle, DapperContext context)
        {
            detalle.EstadoValidar.AddInconsistencia(doc.Header.EstadoValidar.TieneInconsistencias, 
                "Gestor de documentos", 
                Errors.DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc.Descripcion);

			if (!detalle.EstadoValidar.TieneInconsistencias)
            {
				try
				{

					// These fields must be set before InsertAsync so they are written in the same
					// insert.
					detalle.IdDoc = doc.Header.Id;
					detalle.RegistroConfirmado = true;
					detalle.StrUsuarioGenera = context.UserName;
					detalle.DatFechaGenera = DateTime.Now;

                    await context.InsertAsync(detalle, false, null, doc.Config.Behavior.DetBehavior.DetailAlias);

					// The production id is built after the insert, once the line has its
					// NumIdTransaccion. That is why it needs a second update of only the
					// IdProduccion column.
					GenerarIdProduccion(doc, detalle, context);

					if (!string.IsNullOrWhiteSpace(detalle.IdProduccion))
                        await context.UpdateAsync(detalle, NameReaderExtensions.GetMemberNames(detalle, x => x.IdProduccion), null, doc.Config.Behavior.DetBehavior.DetailAlias);
					await CompletarDetalleGuardadoAsync(doc, detalle, context);

					// Only lines that were actually saved are added to doc.Detail.
					doc.Detail.Add(detalle);
					return detalle.NumIdTransaccion;
				}
				catch (Exception ex)
				{
					// The error is recorded on the document and then thrown again, so the caller
					// still sees the failure.
					doc.EstadoValidar.AddInconsistencia("", $"EngineFuncs.GuardarDetalle({ detalle.Merlin_ConceptosFacturacion?.StrDescripcionConcepto })", ex);
					throw ex;
				}
			}
			return 0;
        }

        //Ordena los detalles para que los padres queden antes que los hijos (para no romper la FK de referencia)
        private static List<MovimientoBase> OrderDetailParentsBeforeChildren(IReadOnlyCollection<MovimientoBase> lines)
        {
            // This works on a copy, so the caller's collection is never changed. An empty input
            // returns an empty list.
            List<MovimientoBase> ordenados = lines.ToList();
            //Si no hay detalle, no hay nada que ordenar
            if (ordenados.Count == 0) return ordenados;

            //Almacena el IdTransaccion de los detalles que existen en este documento
            HashSet<decimal> ids = new HashSet<decimal>(lines.Select(x => x.NumIdTransaccion));

            //Lista final ordenada
            List<MovimientoBase> resultado = new List<MovimientoBase>();

            // Each pass moves every line whose parent is absent, zero, or not among this
            // document's ids. A moved parent's id is taken out of the set, so its children
            // qualify on a later pass.
            while (ordenados.Count > 0)
            {
                //De los que faltan por ordenar, busca los que no tienen padre dentro de este documento o su padre ya se guardo antes
                List<MovimientoBase> cargables = ordenados.Where(x => x.NumIdtransaccionParent.IsZeroOrNull() || !ids.Contains(x.NumIdtransaccionParent.Value)).ToList();
                //Si no pudo cargar ninguno, agrega los restantes tal como estan y termina
                if (cargables.Count == 0)
                {
                    // Lines that can never qualify are appended in their current order, so every
                    // line is still returned exactly once. This also stops the loop from running
                    // forever.
                    resultado.AddRange(ordenados);
                    break;
                }

                //Mover cargables a resultado y quitarlos de ordenados
                foreach (MovimientoBase item in cargables)
                {
                    resultado.Add(item);
                    ordenados.Remove(item);
                    ids.Remove(item.NumIdTransaccion);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Only parents found in the map are replaced. A parent id missing from the map keeps its
        /// old value.
        /// </summary>
        private static void RemapNumIdtransaccionParentFromMap(MovimientoBase detalle, Dictionary<decimal, decimal> oldToNewIds)
        {
            //Si el detalle no tiene padre o el padre es 0, no hay nada que hacer
            if (detalle.NumIdtransaccionParent.IsZeroOrNull()) return;

            //Toma el IdTransaccionPadre original y busca su equivalente
            decimal parentKey = detalle.NumIdtransaccionParent.Value;

            //Si el padre esta mapeado lo reemplaza con su nuevo Id, 
            if (oldToNewIds.TryGetValue(parentKey, out decimal newParentId))
                detalle.NumIdtransaccionParent = newParentId;
        }

        /// <summary>
        /// The clone gets NumIdTransaccion 0 so it is inserted as a new line. Its document,
        /// contract, user and number fields come from the target header, not from the source.
        /// </summary>
        private static MovimientoBase ClonarDetalle(EngineDocument targetDoc, MovimientoBase movBase)
        {
            //Genera un clon de la linea
            var newDet = Clon_MovimientoBase.GetClone(movBase,EngineFuncs.GetAliasImpuestosByDoc(targetDoc));

			//Limpia datos que no deben mantenerse
			newDet.NumIdTransaccion = 0;
			// The typed quantity is reset to the copied quantity. The typed billing value is kept
			// when it exists, and otherwise falls back to the billing value.
			newDet.NumCantidadDigitada = newDet.NumCantidad;
			newDet.NumValorFacturacionDigitado = newDet.NumValorFacturacionDigitado ?? newDet.NumValorFacturacion;
			newDet.StrIdDocumento = targetDoc.Header.StrIdDocumento;
			newDet.StrIdDocumentoCruce = targetDoc.Header.StrIdDocumento;
			newDet.NumIdContrato = targetDoc.Header.NumIdContrato;
			newDet.StrUsuarioGenera = targetDoc.Context.UserName;
			newDet.DatFechaGenera = DateTime.Now;
			newDet.NumDocumentonumero = targetDoc.Header.NumDocumentonumero;
			newDet.IntIdDocumento = targetDoc.Header.IntIdDocumento;

			newDet.StrIdDocumentoCausacion = null; // No arrastrar la causacion del doc origen al del destino                                
			newDet.IdProduccion = null; // Se genero el IdProduccion posteriormente al guardar el detalle
            // ⬇️ Campos que nunca deben copiarse desde el doc origen
            newDet.NumCantidadPerdidasRupturas = 0;
            newDet.IntIdConceptoTransaccional = targetDoc.Header.IntIdConceptoTransaccional;
            // El SP no guarda el objeto Merlin_ConceptosFacturacion en la BD, pero si queda poblado
            // en memoria nos ahorra una llamada extra a GetConceptoFacturacionInfo / RecargarConceptoInfo
            newDet.Merlin_ConceptosFacturacion = movBase.Merlin_ConceptosFacturacion;

			// This runs after the target fields are set, so it sees the fully retargeted line.
			CompletarClonDetalle(targetDoc, movBase, newDet);

			return newDet;
        }

		/// <summary>
		/// IdEmpaqueTransporte is a per-document counter incremented before each package is
		/// created. The first package in a document gets one more than the starting value.
		/// </summary>
		private static async Task<EvvaRex_Empaques> CrearEmpaqueAsync(EngineDocument doc, IDetalleMovimiento detalle, int? custBoxID, DapperContext context)
		{
			// NumIdConceptoEmpaque.Value throws when the line has no packaging concept.
			doc.IdEmpaque++;
			var empaque = new EvvaRex_Empaques
			{
				StrIdDocumento = doc.Header.StrIdDocumento,
				NumIdTercero = detalle.NumIdTercero ?? doc.Header.NumIdContrato,
				IdItemEmpaque = detalle.NumIdConceptoEmpaque.Value,
				IdEmpaqueTercero = 0,
				IdEmpaqueTransporte = doc.IdEmpaque,
				ImprimirEtiqueta = true,
				CustBoxId = custBoxID
			};

			await context.InsertAsync(empaque);
			return empaque;
		}

		private static async Task AgregarItemAEmpaqueAsync(EngineDocument doc, EvvaRex_Empaques empaque, MovimientoBase item, DapperContext context)
		{
			// A line without a saved id or a production id cannot be packed. In that case the
			// header is flagged and nothing is inserted.
			if (item.NumIdTransaccion == 0 || string.IsNullOrWhiteSpace(item.IdProduccion))
			{
				doc.Header.EstadoValidar.AddInconsistencia(true, "Gestor de documentos", Errors.DOCUMENTOS_NoSePuedeGenearaIdProduccion.Descripcion);
				return;
			}

			var detalle = new EvvaRex_Empaques_Detalle
			{
				IdEmpaque = empaque.Id,
				NumIdConcepto = item.NumIdConcepto,
				Cantidad = item.NumCantidadPorEmpaque,
				IdProduccion = item.IdProduccion
			};

			await context.InsertAsync(detalle);
		}

		private static async Task GuardarDetalleEmpaqueAsync(EvvaRex_Empaques empaque, List<MovimientoBase> items, DapperContext context)
        {            
        }


        public static async Task<List<DocumentoSinFacturar>> GetDocumentosSinFacturar(EngineDocument doc)
        {
            // En asincrono usar un contexto nuevo asi la consulta "global" por contrato no depende del contexto 
            // del documento que esta guardando (transacciones abiertas / connection compartida).
            using (DapperContext dpCx = Cx.CloneOrDefault(doc.Context))
            {                
                // Modules other than the three handled below keep NT for both queries.
                var modRem = Modules.NT;
                var modPed = Modules.NT;
                switch (doc.Config.Module)
                {
                    //Para las facturas toca sumar las novedades de remisiones y pedidos
                    case Modules.F:
                        modRem= Modules.R;
                        modPed = Modules.P;
                        break;

                    case Modules.FIndustria:
                        modRem = Modules.R;
                        modPed = Modules.P;
                        break;

                    case Modules.Consignaciones:
                        modRem = Modules.Remisiones;
                        modPed = Modules.PConsignaciones;
                        break;
                }
                // The two result sets are joined with UNION ALL. Notes are searched under modRem
                // and orders under modPed, and only lines with no causation document count. Rows
                // whose value plus tax is zero or less are left out. Example: a value of 100 with
                // tax of -100 gives a sum of 0, so that row is excluded.
                var cmd = 
                    "select * from \n( \n" +
                    "   SELECT E.StrIdDocumentoFinal, N.StrIdDocumento, SUM(N.NumValor) AS NumValor, SUM(COALESCE (I.NumValorImpuesto, 0)) AS NumValorImpuesto, N.NumIdContrato, M.StrSimbolo, M.StrAbreviatura, E.IntIdModulo , E.DatFechaDocumento \n" +
                    "       FROM Merlin_Movimientos_Novedades AS N INNER JOIN \n" +
                    "           Merlin_MovimientoDocumentosFacturacion_Enc AS E ON N.StrIdDocumento = E.StrIdDocumento INNER JOIN \n" +
                    "           Merlin_Monedas AS M ON E.IntIdmoneda = M.IntIdMoneda LEFT OUTER JOIN \n" +
                    "           merlin_vw_movimientos_Novedades_Impuestos_Trans AS I ON N.NumIdTransaccion = I.NumIdTransaccion \n" +
                   $"       WHERE(N.NumIdContrato = @NumIdContrato) AND(N.StrIdDocumentoCausacion IS NULL) AND (E.IntIdModulo = {(int)modRem}) \n" +
                    "       GROUP BY E.StrIdDocumentoFinal, N.StrIdDocumento, N.NumIdContrato, M.StrSimbolo, M.StrAbreviatura, E.IntIdModulo , E.DatFechaDocumento \n" +
                    "   UNION ALL \n" +
                    "   SELECT E.StrIdDocumentoFinal, N.StrIdDocumento, SUM(N.NumValor) AS NumValor, SUM(COALESCE(I.NumValorImpuesto, 0)) AS NumValorImpuesto, N.NumIdContrato, M.StrSimbolo, M.StrAbreviatura, E.IntIdModulo , E.DatFechaDocumento \n" +
                    "       FROM Merlin_Movimientos_Pedidos AS N INNER JOIN \n" +
                    "           Merlin_MovimientoDocumentosFacturacion_Enc AS E ON N.StrIdDocumento = E.StrIdDocumento INNER JOIN \n" +
                    "          Merlin_Monedas AS M ON E.IntIdmoneda = M.IntIdMoneda LEFT OUTER JOIN \n" +
                    "           merlin_vw_movimientos_Pedidos_Impuestos_Trans AS I ON N.NumIdTransaccion = I.NumIdTransaccion \n" +
                   $"      WHERE(N.NumIdContrato = @NumIdContrato) AND(N.StrIdDocumentoCausacion IS NULL)  AND (E.IntIdModulo = {(int)modPed}) \n" +
                    "       GROUP BY E.StrIdDocumentoFinal, N.StrIdDocumento, N.NumIdContrato, M.StrSimbolo, M.StrAbreviatura, E.IntIdModulo , E.DatFechaDocumento \n)" +
                    " as t where NumValor + NumValorImpuesto > 0  ";

                // Results are grouped per source document, so each document appears once per
                // module branch.
                List<DocumentoSinFacturar> docs = (await dpCx.QueryAsync<DocumentoSinFacturar>(cmd, new { NumIdContrato = doc.Header.NumIdContrato })).ToList();                

                return docs;

            }
        }


        /// <summary>
        /// A new behaviour object is built on every call, so callers can change theirs without
        /// affecting others.
        /// </summary>
        public static IEngineBehavior GetBehaviorDefault()
        {
            return new BehaviorBase
            {
                DetBehavior = new ValidateDetBehaviorBase()
                {
                    IConcepts = GetDefaultConcepts(),
                    DetailAlias = typeof(Merlin_Movimientos),
                    ExigirCantidad = true,
                    TipoItemPermitidos = new() { TipoDeItem.Producto, TipoDeItem.Servicio, TipoDeItem.ProductoEnSolicitudCotizacion, TipoDeItem.ServicioEnSolicitudCotizacion },
                },
                EncBehavior = new ValidateEncBehaviorBase()
                {
                    IConcepts = GetDefaultHeaderConcepts()
                },
                DetCajaBehavior = GetDefaultValidationCajaSet()
            };
        }

    }
}
