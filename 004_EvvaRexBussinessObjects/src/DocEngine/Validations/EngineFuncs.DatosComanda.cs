/*
 * Builds SQL text for document totals, tax bases, cash movements and cash nature, and loads and
 * groups kitchen-order data, all as members of the shared EngineFuncs partial class. The
 * single-document queries bind @StrIdDocumento or @IdDoc. The bulk variants splice a caller-built
 * filter that can use the header alias enc, and return StrIdDocumento so results can be split per
 * document. CargarDatosComanda reads the operative version first, then order lines, deletions and
 * variable components; AdicionesPorCen and CenesDelPrincipal group that loaded data by CEN. The
 * remaining helpers adjust an EngineDocument's cash movements and detail fields in place.
 */
using AutoMapper;
using Dapper;
using DocumentFormat.OpenXml.Drawing.Charts;
using ICSharpCode.SharpZipLib.Core;
using MimeKit;
using MimeKit.Utils;
using Newtonsoft.Json;
using NReco.PivotData;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.Modelos.Shared.Enums.Modules;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
	public static partial class EngineFuncs
	{
		/// <summary>
		/// Returns a tax base for one document: the result is a single NumBase row, 0 when nothing
		/// matches. The result depends on which kinds of tax each transaction carries, so the table
		/// names are inserted as given and must be valid SQL identifiers.
		/// </summary>
		static string ConsultaBaseImpuestos(string tablaMovimientos, string tablaImpuestos)
		{
			// TransFlags gives one row per transaction that has taxes in this document, with two
			// 0/1 flags. HasType3 means at least one tax of type 3. HasOther means at least one
			// tax that is not type 3 and has no fixed value. In the outer sum, a type-3
			// transaction adds Aiu_U and an "other" transaction adds NumValor. A transaction with
			// both flags adds both: Aiu_U 100 plus NumValor 1000 gives 1100. A transaction whose
			// taxes are all fixed-value joins with both flags at 0 and adds nothing.
			return @"               
;WITH TransFlags AS (
    SELECT
        Mi.NumIdTransaccion,
        MAX(CASE WHEN TI.IntIdTipoImpuesto = 3 THEN 1 ELSE 0 END) AS HasType3,
        MAX(CASE WHEN TI.IntIdTipoImpuesto != 3 AND TI.BitTieneValorFijo = 0 THEN 1 ELSE 0 END) AS HasOther
    FROM " + tablaImpuestos + @" AS Mi WITH (NOLOCK)
    INNER JOIN dbo.Merlin_ConceptosFacturacion AS I WITH (NOLOCK)
        ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto
    INNER JOIN dbo.Merlin_ConceptosFacturacionTipoImpuesto AS TI WITH (NOLOCK)
        ON I.IntIdTipoImpuesto = TI.IntIdTipoImpuesto
    WHERE Mi.StrIdDocumento = @StrIdDocumento
    GROUP BY Mi.NumIdTransaccion
)
SELECT
    COALESCE(SUM(
        CASE WHEN tf.HasType3 = 1 THEN COALESCE(CAST(m.Aiu_U AS numeric(18,3)),0) ELSE 0 END
        + CASE WHEN tf.HasOther = 1 THEN COALESCE(CAST(m.NumValor AS numeric(18,3)),0) ELSE 0 END
    ), 0) AS NumBase
FROM " + tablaMovimientos + @" AS m WITH (NOLOCK)
INNER JOIN TransFlags AS tf
    ON m.NumIdTransaccion = tf.NumIdTransaccion;

                    /* Old query:
                    sum(NumBase) as NumBase 
                    from  ( 
                    --	select COALESCE(SUM(cast(NumCantidad as numeric(18,3))),0.000) as NumBase from  " + tablaMovimientos + @"  where NumIdTransaccion in ( 
                    --		SELECT   Mi.NumIdTransaccion 
                    --		FROM    " + tablaImpuestos + @"  AS Mi  INNER JOIN 
                    --			    Merlin_ConceptosFacturacion AS I ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto INNER JOIN 
                    --			    Merlin_ConceptosFacturacionTipoImpuesto AS TI ON I.IntIdTipoImpuesto = TI.IntIdTipoImpuesto 
                    --		WHERE     (Mi.StrIdDocumento = @StrIdDocumento) and (TI.BitTieneValorFijo = 1)) 
                    --	union all  
                        select COALESCE(SUM(cast(Aiu_U as numeric(18,3))),0.000) as NumBase from  " + tablaMovimientos + @"  where NumIdTransaccion in 
                        ( 
                            SELECT  Mi.NumIdTransaccion 
                            FROM    " + tablaImpuestos + @"  AS Mi with(nolock) INNER JOIN    
                                    Merlin_ConceptosFacturacion AS I with(nolock) ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto INNER JOIN 
                                    Merlin_ConceptosFacturacionTipoImpuesto AS TI with(nolock) ON I.IntIdTipoImpuesto = TI.IntIdTipoImpuesto 
                            WHERE     (Mi.StrIdDocumento = @StrIdDocumento) and (TI.IntIdTipoImpuesto = 3) 
                        ) 
                        union all  
                        select COALESCE(SUM(cast(NumValor as numeric(18,3))),0.000) as NumBase from  " + tablaMovimientos + @"  where NumIdTransaccion in  
                        ( 
                            SELECT  Mi.NumIdTransaccion 
                            FROM    " + tablaImpuestos + @"  AS Mi with(nolock) INNER JOIN 
                                    Merlin_ConceptosFacturacion AS I with(nolock) ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto INNER JOIN 
                                    Merlin_ConceptosFacturacionTipoImpuesto AS TI with(nolock) ON I.IntIdTipoImpuesto = TI.IntIdTipoImpuesto 
                            WHERE     (Mi.StrIdDocumento = @StrIdDocumento) and (TI.IntIdTipoImpuesto != 3 and TI.BitTieneValorFijo = 0) 
                        )) as t  ;
                    */
                ";
		}

		static string ConsultaTotalesMovimientosMasivo(string tipo, string tablaMovimientos, string bulkWhere)
		{
			// Rows are grouped per document and per item kind (special type, retention, freight)
			// and debit/credit sign, so each document yields several rows. Taxes come from a
			// scalar function called once per movement row.
			return @"
                SELECT
                    M.StrIdDocumento,
                    SUM(M.NumValor) as NumValor, 
                    SUM(M.NumCostoTotal) as NumCostoTotal , 
                    SUM(dbo.Fn_TotalImpuestosPorTransaccion('" + tipo.Substring(0, 1).Replace("'", "''") + @"',NumIdTransaccion)) as NumValorImpuesto, 
                    SUM(M.NumCantidad) as NumCantidad, 
                    SUM(M.NumValorDescuentoComercial) as NumValorDescuentoComercial, 
                    I.IntTipoEspecialItem, 
                    I.BitEsretencion, 
                    I.BitEsFlete, 
                    M.StrIdCr_Db  
                FROM    " + tablaMovimientos + @" AS M with(nolock) INNER JOIN 
                        Merlin_ConceptosFacturacion AS I with(nolock) ON M.NumIdConcepto = I.NumIdConcepto 
                        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc ON M.StrIdDocumento = enc.StrIdDocumento
                " + bulkWhere + @"
                GROUP BY I.IntTipoEspecialItem,I.BitEsretencion, I.BitEsFlete, M.StrIdCr_Db, M.StrIdDocumento
                ";
		}

		static string ConsultaTotalesMovimientos(string tablaMovimientos, string tablaMovimientosImpuestos)
		{
			// Taxes are first summed per transaction in the derived table Imp and only then
			// joined. Joining the raw tax rows would repeat each movement once per tax and inflate
			// NumValor, NumCantidad and the other sums. COALESCE turns movements without taxes
			// into 0 instead of dropping them from the tax sum.
			return @"
                SELECT  SUM(M.NumValor) AS NumValor, 
                        SUM(M.NumCostoTotal) AS NumCostoTotal, 
                        SUM(COALESCE(Imp.TotalImpuesto, 0))             AS NumValorImpuesto, 
                        SUM(M.NumCantidad)                            AS NumCantidad, 
                        SUM(M.NumValorDescuentoComercial)             AS NumValorDescuentoComercial, 
                        I.IntTipoEspecialItem, 
                        I.BitEsretencion, 
                        I.BitEsFlete, 
                        M.StrIdCr_Db 
                FROM " + tablaMovimientos + @"          AS M 
                    JOIN dbo.Merlin_ConceptosFacturacion AS I ON M.NumIdConcepto = I.NumIdConcepto 
                    LEFT JOIN ( SELECT MI.NumIdTransaccion, SUM(MI.NumValorImpuesto) AS TotalImpuesto 
                                    FROM " + tablaMovimientosImpuestos + @" AS MI 
                                    WHERE MI.StrIdDocumento = @StrIdDocumento 
                                    GROUP BY MI.NumIdTransaccion ) AS Imp ON Imp.NumIdTransaccion = M.NumIdTransaccion 
                WHERE M.StrIdDocumento = @StrIdDocumento 
                GROUP BY I.IntTipoEspecialItem, I.BitEsretencion, I.BitEsFlete, M.StrIdCr_Db;
                ";
		}

		/// <summary>
		/// Yields a single row: the sum of the document's "other" movements, or 0 when it has none.
		/// </summary>
		internal static string ConsultaTotalOtros()
		{
			return @"
                select COALESCE(sum(NumValor),0) as NumValor 
                   from Merlin_Movimientos_Otros with(nolock)
                   where StrIdDocumento = @StrIdDocumento ;
                ";
		}

		/// <summary>
		/// bulkWhere must be empty or a full WHERE clause. Grouping is by the header's document id,
		/// so "other" rows with no matching header fall into one group with a NULL id.
		/// </summary>
		static string ConsultaTotalOtrosMasivo(string bulkWhere)
		{
			return @"
                    select enc.StrIdDocumento, COALESCE(sum(NumValor),0) as NumValor 
                        from Merlin_Movimientos_Otros with(nolock)
                            LEFT OUTER JOIN Merlin_MovimientoDocumentosFacturacion_Enc as enc 
                                on Merlin_Movimientos_Otros.StrIdDocumento = enc.StrIdDocumento
                        " + bulkWhere + @"
                        group by enc.StrIdDocumento
                ";
		}

		/// <summary>
		/// Sums cash per document, debit/credit sign and cash-box name. A box id with no
		/// Merlin_cajas row still counts, with a NULL name. bulkWhere must be empty or a WHERE
		/// clause over M, C or enc.
		/// </summary>
		static string ConsultaCajaMasivo(string bulkWhere)
		{
			return @"
                select enc.StrIdDocumento, M.StrIdCr_Db, SUM(M.NumValor) as NumValor, C.StrNombreCaja
                    from Merlin_Movimientos_Caja as M with(nolock)
                        left outer join Merlin_cajas as C with(nolock) on M.IntIdCaja = C.IntIdCaja
                        LEFT OUTER JOIN Merlin_MovimientoDocumentosFacturacion_Enc as enc with(nolock) on M.StrIdDocumento = enc.StrIdDocumento                    
                    " + bulkWhere + @"
                    group by enc.StrIdDocumento, M.StrIdCr_Db, C.StrNombreCaja;
                ";
		}

		/// <summary>
		/// Unlike the bulk version, this returns each cash row unsummed, so callers aggregate by
		/// StrIdCr_Db themselves.
		/// </summary>
		internal static string ConsultaCaja()
		{
			return @"
                select StrIdCr_Db, NumValor 
                   from Merlin_Movimientos_Caja with(nolock)
                   where StrIdDocumento = @StrIdDocumento ;
                ";
		}

		/// <summary>
		/// One row per header that passes bulkWhere. NaturalezaCaja is NULL when the header's
		/// module has no Merlin_Modulos row.
		/// </summary>
		static string ConsultaNaturalezaCajaMasivo(string bulkWhere)
		{
			return @"
                select enc.StrIdDocumento, m.NaturalezaCaja 
                    from Merlin_MovimientoDocumentosFacturacion_Enc as  enc with(nolock)
                        left outer join Merlin_Modulos as m on enc.IntIdModulo = m.IntIdModulo 
                    " + bulkWhere + @"
                ";
		}

		/// <summary>
		/// Cash nature comes from the header's module. The left join yields NULL for a header whose
		/// module is missing, and no row at all when the document has no header.
		/// </summary>
		internal static string ConsultaNaturalezaCaja()
		{
			return @"
                select m.NaturalezaCaja 
                    from Merlin_MovimientoDocumentosFacturacion_Enc as e with(nolock)
                        left outer join Merlin_Modulos as m on e.IntIdModulo = m.IntIdModulo 
                    where StrIdDocumento = @StrIdDocumento ;
                ";
		}

		/// <summary>
		/// A line is principal when it has no parent transaction, that is, when its parent id is
		/// null or zero.
		/// </summary>
		internal static bool EsLineaPrincipal(Merlin_Movimientos_Pedidos linea)
		{
			return linea.NumIdtransaccionParent.IsZeroOrNull();
		}

		/// <summary>
		/// Text shown for an add-on line. A non-blank observation wins; otherwise the concept's
		/// description is used. Both are trimmed, and empty is returned for a null line or when
		/// neither has text.
		/// </summary>
		internal static string TextoAdicion(Merlin_Movimientos_Pedidos adicion)
		{
			if (adicion == null) return string.Empty;

			if (!string.IsNullOrWhiteSpace(adicion.StrObservacionConcepto))
				return adicion.StrObservacionConcepto.Trim();

			if (adicion.Merlin_ConceptosFacturacion != null && !string.IsNullOrWhiteSpace(adicion.Merlin_ConceptosFacturacion.StrDescripcionConcepto))
			{
				return adicion.Merlin_ConceptosFacturacion.StrDescripcionConcepto.Trim();
			}

			return string.Empty;
		}

		/// <summary>
		/// Collects, in load order, the child lines of padre that fall in the given CEN. A line
		/// qualifies when it has a parent and that parent is padre's transaction id. Lines whose
		/// concept has no group or CEN count as CEN 0.
		/// </summary>
		static List<Merlin_Movimientos_Pedidos> AdicionesPorCen(Merlin_Movimientos_Pedidos padre, ComandaDatosCarga datos, short cen)
		{
			List<Merlin_Movimientos_Pedidos> resultado = new();
			// The zero/null check comes first, so reading NumIdtransaccionParent.Value is only
			// reached when the parent id has a value.
			foreach (Merlin_Movimientos_Pedidos linea in datos.LineasPedido)
			{
				// Sólo líneas que no son padre.
				if (linea.NumIdtransaccionParent.IsZeroOrNull())
					continue;

				// De sólo este padre.
				if (linea.NumIdtransaccionParent.Value != padre.NumIdTransaccion)
					continue;

				// Sólo de este CEN.
				if (GetCEN(linea) != cen)
					continue;

				resultado.Add(linea);
			}
			return resultado;
		}

		/// <summary>
		/// Walks concept, then group, then CEN. Any missing link yields 0, so lines without a CEN
		/// are all bucketed under 0 rather than failing.
		/// </summary>
		internal static short GetCEN(Merlin_Movimientos_Pedidos linea)
		{
			return linea.Merlin_ConceptosFacturacion?.Merlin_ConceptosFacturacion_Grupos?.Merlin_BR_CEN?.IntIdCEN ?? 0;
		}

		/// <summary>
		/// Same lookup for deleted or modified lines, with the same 0 fallback.
		/// </summary>
		internal static short GetCENEliminado(Merlin_Movimientos_Pedidos_EliminadosModificados linea)
		{
			return linea.Merlin_ConceptosFacturacion?.Merlin_ConceptosFacturacion_Grupos?.Merlin_BR_CEN?.IntIdCEN ?? 0;
		}

		/// <summary>
		/// Gathers every CEN the principal line touches. It collects the CENs of lines sharing its
		/// IdProduccion, of its direct child lines, and of variable components with the same
		/// IdProduccion. The result is deduplicated, in first-seen order. A line with an empty CEN
		/// chain adds 0 to the list.
		/// </summary>
		static List<short> CenesDelPrincipal(Merlin_Movimientos_Pedidos principal, ComandaDatosCarga datos)
		{
			List<short> resultado = datos.LineasPedido
				.Where(x => x.IdProduccion == principal.IdProduccion)
				.Select(x => GetCEN(x))
				.Distinct().ToList();
			foreach (Merlin_Movimientos_Pedidos linea in datos.LineasPedido)
			{
				// Sólo líneas que no son padre.
				if (linea.NumIdtransaccionParent.IsZeroOrNull())
					continue;

				// De sólo este padre.
				if (linea.NumIdtransaccionParent.Value != principal.NumIdTransaccion)
					continue;

				short cen = GetCEN(linea);
				if (!resultado.Contains(cen))
					resultado.Add(cen);
			}

			// AddRange can add CENs already present, and the final Distinct removes them. For
			// example, [2, 5] plus components [5, 7] becomes [2, 5, 5, 7], then [2, 5, 7].
			resultado.AddRange(
				datos.ComponentesVariables
					.Where(x => x.IdProduccion == principal.IdProduccion)
					.Select(x => x.IntIdCEN)
					.Distinct()
					.ToList());

			List<short> totales = resultado.Distinct().ToList();
			return totales;
		}

		/// <summary>
		/// Loads everything needed to build a kitchen order for idDoc from dpCxLocal. The operative
		/// version must be read before filtering, because both filters compare against
		/// datos.VersionOperativa. Completa keeps every line and deletion; any other option keeps
		/// only rows whose VersionImpresion equals that version. Variable components are never
		/// filtered by version.
		/// </summary>
		static async Task<ComandaDatosCarga> CargarDatosComanda(
		string idDoc,

		PrintVersionOptions versionOption,

		DapperContext dpCxLocal
	)
		{
			ComandaDatosCarga datos = new();
			datos.VersionOperativa = await GetLasVersionIdAsync(idDoc, dpCxLocal);
			List<Merlin_Movimientos_Pedidos> lineasCompletas = await LineasCompletasPedidos();
			List<Merlin_Movimientos_Pedidos_EliminadosModificados> eliminadosCompletos = await LineasCompletasEliminadas();
			datos.ComponentesVariables = await LineasCompletasComponentesVariables();
			if (versionOption == PrintVersionOptions.Completa)
			{
				datos.LineasPedido = lineasCompletas;
				datos.LineasEliminadas = eliminadosCompletos;
			}
			else
			{
				datos.LineasPedido = lineasCompletas.Where(EsLineaPedidoActiva).ToList();
				datos.LineasEliminadas = eliminadosCompletos.Where(EsLineaPedidoEliminadoModificado).ToList();
			}
			return datos;

			// Implementaciones locales.
			// Lines and deletions of the latest version (the version each was printed under, as
			// EngineFuncs.ConstruirComanda filters the order lines).
			bool EsLineaPedidoActiva(Merlin_Movimientos_Pedidos linea) => linea.VersionImpresion == datos.VersionOperativa;
			bool EsLineaPedidoEliminadoModificado(Merlin_Movimientos_Pedidos_EliminadosModificados linea) => linea.VersionImpresion == datos.VersionOperativa;

			// Reads active order lines without conditions. The mapper copies obs[1] into SubTotal
			// and obs[3] into VersionImpresion, and resets Version to its default. It attaches
			// obs[6] as the concept's group and, only when a group exists, obs[7] as its CEN. This
			// mapper dereferences Merlin_ConceptosFacturacion without a null check.
			async Task<List<Merlin_Movimientos_Pedidos>> LineasCompletasPedidos()
			{
				return DapperHelper.GetListConst<Merlin_Movimientos_Pedidos>(
					EngineFuncs.LineasPedidoExecute(
						"Merlin_Movimientos_Pedidos",
						incluirCondiciones: false,
						esLineaPedidoActiva: true
					),
					new { IdDoc = idDoc },
					dpCxLocal,
					new[] {
						typeof(Merlin_Movimientos_Pedidos), // ped {
						typeof(decimal), // SubTotal, 
						typeof(int), // Version, 
						typeof(decimal), // NumValorDescuentoComercial, 
						typeof(string), // _SplitPoint_, 
						typeof(decimal), // NumValorImpuesto, 
						typeof(string), // _SplitPoint_, 
						typeof(bool),//itm.BitPermiteDesctoComercial, ; 
						typeof(string), // StrDescripcionConcepto, ;
						typeof(string), // _SplitPoint_, ;
						typeof(Merlin_ConceptosFacturacion_Grupos), // grp 
						typeof(Merlin_BR_CEN), // cen 
						typeof(string) // _SplitPoint_
					},
					obs => {
						((Merlin_Movimientos_Pedidos)obs[0]).Version = default;
						((Merlin_Movimientos_Pedidos)obs[0]).SubTotal = (decimal)obs[1];
						((Merlin_Movimientos_Pedidos)obs[0]).VersionImpresion = (int)obs[3];
						((Merlin_Movimientos_Pedidos)obs[0]).Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos =
							(Merlin_ConceptosFacturacion_Grupos)obs[6];
						if (((Merlin_Movimientos_Pedidos)obs[0]).Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos != null)
							((Merlin_Movimientos_Pedidos)obs[0]).Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos.Merlin_BR_CEN =
								(Merlin_BR_CEN)obs[7];
						return ((Merlin_Movimientos_Pedidos)obs[0]);
					}
				);
			}

			// Same load and mapping for the deleted/modified table. LineasPedidoExecute is called
			// with esLineaPedidoActiva false, so the column set matches that table.
			async Task<List<Merlin_Movimientos_Pedidos_EliminadosModificados>> LineasCompletasEliminadas()
			{
				return DapperHelper.GetListConst<Merlin_Movimientos_Pedidos_EliminadosModificados>(
					EngineFuncs.LineasPedidoExecute(
						"Merlin_Movimientos_Pedidos_EliminadosModificados",
						incluirCondiciones: false,
						esLineaPedidoActiva: false
					),
					new { IdDoc = idDoc },
					dpCxLocal,
					new[] {
						typeof(Merlin_Movimientos_Pedidos_EliminadosModificados), // ped
						typeof(decimal), // SubTotal, 
						typeof(int), // Version, 
						typeof(decimal), // NumValorDescuentoComercial, 
						typeof(string), // _SplitPoint_, 
						typeof(decimal), // NumValorImpuesto, 
						typeof(string), // _SplitPoint_, 
						typeof(bool), // itm.BitPermiteDesctoComercial, 
						typeof(string), // StrDescripcionConcepto, 
						typeof(string), // _SplitPoint_, 
						typeof(Merlin_ConceptosFacturacion_Grupos), // grp 
						typeof(Merlin_BR_CEN), // cen 
						typeof(string) // _SplitPoint_
					},
					obs => {
						((Merlin_Movimientos_Pedidos_EliminadosModificados)obs[0]).Version = default;
						((Merlin_Movimientos_Pedidos_EliminadosModificados)obs[0]).SubTotal = (decimal)obs[1];
						((Merlin_Movimientos_Pedidos_EliminadosModificados)obs[0]).VersionImpresion = (int)obs[3];
						((Merlin_Movimientos_Pedidos_EliminadosModificados)obs[0]).Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos =
							(Merlin_ConceptosFacturacion_Grupos)obs[6];
						if (((Merlin_Movimientos_Pedidos_EliminadosModificados)obs[0]).Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos != null)
							((Merlin_Movimientos_Pedidos_EliminadosModificados)obs[0]).Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos.Merlin_BR_CEN =
								(Merlin_BR_CEN)obs[7];
						return ((Merlin_Movimientos_Pedidos_EliminadosModificados)obs[0]);
					}
				);
			}

			// Reads the variable-component view for the document with a single-type mapping, so no
			// split points are involved.
			async Task<List<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda>> LineasCompletasComponentesVariables()
			{
				const string consultarTodoLineaPedido = @"
				SELECT
					C.IdProduccion,
					C.StrIdDocumento,
					C.NumIdTransaccion,
					C.NumIdTercero,
					C.IntIdLaTienda,
					C.NumIdConcepto,
					C.NumIdConcepto_Padre,
					C.NumCantidad,
					C.NumValor,
					C.IntIdLista,
					C.BitEsHijo,
					C.ConceptoTransaccion,
					C.IntIdCEN,
					C.NumIdGrupoProducto,
					C.StrDescripcionConcepto,
					C.StrObservacionConcepto,
					C.NumIdCategoria,
					C.NumIdgrupo,
					C.IntIdCategoriaProgramacion,
					C.NumUsuarioModifica,
					C.DtFechaUltimamodificacion,
					C.NumIdSubGrupo,
					C.IdTransaccionParentEditado
				FROM dbo.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda AS C
				WHERE C.StrIdDocumento = @IdDoc;
"	;

				return DapperHelper.GetListConst<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda>(
					consultarTodoLineaPedido,
					new { IdDoc = idDoc },
					dpCxLocal,
					new[] {
						typeof(Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda)
					}
				);
			}
		}

		internal static string LineasPedidoExecute(string tablaPedido, bool incluirCondiciones, bool esLineaPedidoActiva)
		{
			// Active and deleted tables expose different price, discount and gift columns. This
			// fragment picks the set for each, and it must end with a comma because the fixed
			// column list continues right after it.
			string columnasEspecificas = esLineaPedidoActiva ?
			@"	ped.NumIdprecio,
	ped.RegistroConfirmado,
	ped.IdProduccion,
	ped.NumPorcentajeDescuento,
	ped.IntObsequio," :
			@"	ped.NumIdPrecio,
	ped.NumporcentajeDescuento,
	ped.NumCantidadObsequio,";
			string unidadMedida = esLineaPedidoActiva ?
			@"ped.IntIdUM" : "ped.IntIdUm";
			// With incluirCondiciones, one more split point and every column of the conditions
			// view are appended. The view is joined on both transaction and CEN, so a line may
			// repeat once per matching condition row.
			string columnasCnd = incluirCondiciones ? ",\r\n	'_SplitPoint_' as _SplitPoint_,\r\n	cnd.*" : string.Empty;
			string unionCnd = incluirCondiciones ? "\r\n		left outer join Merlin_BR_vw_Condiciones_x_Pedido as cnd on cnd.NumIdTransaccion = ped.NumIdTransaccion and cnd.IntIdCEN = cen.IntIdCEN" : string.Empty;
			// The impuestos CTE sums tax values per transaction before the left join, so each line
			// appears once. SubTotal is the line value plus its taxes, or the line value alone
			// when it has none.
			string resultado =
@"
with impuestos as (
    select NumIdTransaccion, sum(NumValor) as NumValorImpuesto
    from Merlin_Movimientos_Pedidos_Impuestos
    group by NumIdTransaccion
)
select 
	ped.StrIdDocumento,
	ped.NumIdConcepto,
	ped.NumIdTercero,
	ped.IntIdLista,
	ped.NumIdConceptoEmpaque,
" + columnasEspecificas + @"
	ped.NumValorFacturacion,
	ped.NumCantidadPorEmpaque,
	ped.NumCantidad,
	" + unidadMedida + @",
	ped.NumIdTransaccion,
	ped.NumIdtransaccionParent,
	ped.StrObservacionConcepto,
	ped.NumValor,
	ped.BitGenerarOPAlvender,
	ped.IntIdTiempo,
	ped.NumValor + COALESCE (imp.NumValorImpuesto, 0) as SubTotal,
	ped.Version,
	ped.NumValorDescuentoComercial,
	'_SplitPoint_' as _SplitPoint_,
	imp.NumValorImpuesto,
	'_SplitPoint_' as _SplitPoint_,
	itm.BitPermiteDesctoComercial,
	itm.StrDescripcionConcepto,
	'_SplitPoint_' as _SplitPoint_,
	grp.NumIdGrupoProducto,
	'_SplitPoint_' as _SplitPoint_,
	cen.IntIdCEN" + columnasCnd + @"
	from " + tablaPedido + @" as ped 
		left outer join impuestos as imp on ped.NumIdTransaccion = imp.NumIdTransaccion 
		left outer join Merlin_ConceptosFacturacion as itm on ped.NumIdConcepto = itm.NumIdConcepto
		left outer join Merlin_ConceptosFacturacion_Grupos as grp on grp.NumIdGrupoProducto = itm.NumIdgrupoProducto
		left outer join Merlin_BR_CEN as cen on grp.IntIdCEN = cen.IntIdCEN" + unionCnd + @"
	where ped.StrIdDocumento = @IdDoc
";
			return resultado;
		}

		/// <summary>
		/// Attaches the group from obs[3] and, only when a group was read, the CEN from obs[4]. A
		/// null concept leaves everything untouched. The indices fit a mapping where those
		/// positions hold the group and CEN objects.
		/// </summary>
		internal static void AsignarGrupoYCen(Merlin_ConceptosFacturacion concepto, object[] obs)
		{
			if (concepto == null) return;
			concepto.Merlin_ConceptosFacturacion_Grupos = (Merlin_ConceptosFacturacion_Grupos)obs[3];
			if (concepto.Merlin_ConceptosFacturacion_Grupos != null)
				concepto.Merlin_ConceptosFacturacion_Grupos.Merlin_BR_CEN = (Merlin_BR_CEN)
				obs[4];
		}

		/// <summary>
		/// Yields 0 when the document has no computed totals yet.
		/// </summary>
		internal static decimal GetValorTotal(EngineDocument d)
		{
			return d.Totals == null ? decimal.Zero : d.Totals.ValorTotal;
		}

		/// <summary>
		/// Creates a counted-cash record only when the document has no cash movements at all.
		/// MovimientoCaja must not be null here.
		/// </summary>
		internal static async Task AsegurarMovimientoCaja(EngineDocument d)
		{
			if (!d.MovimientoCaja.Any())
				await CrearRegistroCajaContado(d);
		}

		/// <summary>
		/// True only when the document value is exactly zero and there is at least one cash
		/// movement.
		/// </summary>
		static bool EsValorCeroConCaja(EngineDocument doc, decimal valorDocumento)
		{
			return valorDocumento == decimal.Zero && doc.MovimientoCaja.Any();
		}

		/// <summary>
		/// A null cash list gives false, and zero or one movement gives true. Every path with more
		/// than one movement returns false, whatever the module.
		/// </summary>
		static bool EsCajaUnica(EngineDocument doc, decimal valorDocumento)
		{
			if (doc.MovimientoCaja == null) return false;

			if (doc.MovimientoCaja.Count <= 1) return true;

			bool esModuloPOS = doc?.Header?.IntIdModulo != null && PosModules.Contains((Modules)doc.Header.IntIdModulo);
			if (esModuloPOS)
				return false;

			return false;
		}

		/// <summary>
		/// Keeps only the first cash movement, removing the others from the end, and sets its
		/// transaction-currency value to zero. The local-currency value is then recalculated from
		/// it. The list must hold at least one movement, or First throws.
		/// </summary>
		static void DejarCajaUnicaEnCero(EngineDocument doc, decimal valorDocumento)
		{
			Merlin_Movimientos_Caja mainMov = doc.MovimientoCaja.First();
			while (doc.MovimientoCaja.Count > 1)
				doc.MovimientoCaja.RemoveAt(doc.MovimientoCaja.Count - 1);
			mainMov.NumValorMonedaTransaccion = Decimal.Zero;
			AjustarValorCajaMonedaLocal(doc, mainMov, doc.Context);
		}

		/// <summary>
		/// Spreads the gap between the document value and the net cash over the movements, starting
		/// from the last. A positive gap is added entirely to the last movement. A negative gap
		/// reduces movements without taking any below zero and carries the rest backwards. Example:
		/// value 100, net 130, gap -30. The last movement of 20 would become -10, so it is set to 0
		/// and -10 carries. The previous movement of 50 then becomes 40. Any gap left after the
		/// first movement stays unapplied.
		/// </summary>
		static void AjustarDiferenciaCaja(EngineDocument doc, decimal valorDocumento)
		{
			if (!doc.MovimientoCaja.Any()) return;
			decimal sobrante = valorDocumento - GetValorNetoCaja(doc);
			if (sobrante == 0) return;
			for (int i = doc.MovimientoCaja.Count - 1; i >= 0 && sobrante != 0; i--)
			{
				Merlin_Movimientos_Caja mov = doc.MovimientoCaja[i];
				decimal calc = mov.NumValorMonedaTransaccion + sobrante;
				if (calc < 0)
				{
					sobrante = calc;
					mov.NumValorMonedaTransaccion = 0;
				}
				else
				{
					mov.NumValorMonedaTransaccion = calc;
					sobrante = 0;
				}
				// Each touched movement gets its local-currency value recomputed, so both
				// currencies stay consistent after the change.
				AjustarValorCajaMonedaLocal(doc, mov, doc.Context);
			}
		}

		internal static bool PuedeEjecutar(object arg)
		{
			return true;
		}

		internal static void Ejecutar(object obj)
		{
		}

		/// <summary>
		/// A detail price list of 0 means "use the header's list". In that case IntIdListaPrecios
		/// must have a value, or .Value throws.
		/// </summary>
		static int GetIdListaPrecios(EngineDocument document, IDetalleMovimiento detalle)
		{
			return detalle.IntIdLista == 0 ? document.Header.IntIdListaPrecios.Value : detalle.IntIdLista;
		}

		/// <summary>
		/// Keeps an existing cross document; otherwise takes the first non-null of the configured
		/// cross document, the note's base document and finally the detail's own document.
		/// </summary>
		static void AsignarDocumentoCruce(EngineDocument doc, IDetalleMovimiento detalle)
		{
			detalle.StrIdDocumentoCruce = detalle.StrIdDocumentoCruce ??
																		doc.Config.IdDocumentoCruce ??
																		doc.Header.StrIdDocumentoBaseNota ??
																		detalle.StrIdDocumento;
		}

		/// <summary>
		/// Entered quantity is packages times units per package, for example 3 × 12 = 36. All three
		/// fields are then queued so the detail list refreshes them.
		/// </summary>
		static void CalcularCantidadDigitada(EngineDocument doc, IDetalleMovimiento detalle)
		{
			detalle.NumCantidadDigitada = detalle.NumCantidadEmpaques * detalle.NumCantidadPorEmpaque;
			doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidadDigitada));
			doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidadEmpaques));
			doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumCantidadPorEmpaque));
		}

		/// <summary>
		/// Raises the required-rental-periods error when the period count is null or zero. The
		/// detail must implement IValidable, or the cast throws.
		/// </summary>
		static void ValidarPeriodosAlquiler(IDetalleMovimiento detalle)
		{
			((IValidable)detalle).HandleError(
				detalle.NumCantidadPeriodosAlquiler.IsZeroOrNull(),
				Errors.RENTAACTIVOS_PeridosDeAlquilerRequeridos
			);
		}
	}
}
