using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// View scripts that the point of sale asks for, kept by name once built.
        /// </summary>
        static readonly ConcurrentDictionary<string, string> PosScriptsCache = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// The script kept under this name; the first petition builds and keeps it.
        /// </summary>
        static string CtrlPetitionsForPosCache(string key, Func<string> build)
            => PosScriptsCache.GetOrAdd(key, _ => build());

        static async Task<string> CtrlPetitionsForPosCache(string key, Func<Task<string>> build)
        {
            if (PosScriptsCache.TryGetValue(key, out string script))
                return script;
            script = await build();
            return PosScriptsCache.GetOrAdd(key, script);
        }

        /// <summary>
        /// The generic point-of-sale customer of this station (NumIdTercero_POS), or null when the
        /// station has none.
        /// </summary>
        static async Task<decimal?> GetTerceroPosId(DapperContext context)
        {
            decimal id = await ObtenerTerceroPosEstacion(context);
            return id == 0 ? null : id;
        }

        /// <summary>
        /// What the kitchen tickets of an order print: its header, table, customer, the ticket lines
        /// (EvvaRex_ABH_Comanda), their serving times and assembly centres, and the POS format.
        /// </summary>
        static async Task<ComandaPrintingData> GetComandaPrintingData(string idComanda, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var data = new ComandaPrintingData();
                data.Doc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().WithNoLock()
                    .Where(x => x.StrIdDocumento == idComanda).FirstOrDefaultAsync();
                data.Ubicacion = (await dpCx.QueryAsync<Merlin_BR_Mesas>(
                    "select m.* from Merlin_BR_Mesas m with(nolock) inner join Merlin_BR_Documentos_Mesa d with(nolock) on d.IntIdMesa = m.IntIdMesa where d.StrIdDocumento = @idComanda",
                    new { idComanda })).FirstOrDefault();
                if (data.Doc != null)
                    data.Tercero = await TerceroFuncs.GetByIdAsync(data.Doc.NumIdContrato, dpCx);
                data.Detalle = await GetComandasByDocAsync(idComanda, dpCx);
                data.Tiempos = await GetListaTiemposDocumento(data.Detalle, dpCx);
                data.CentrosEnsamble = await GetCENsComandaAsync(data.Detalle, dpCx);
                data.PosPrintingFormatInfo = await Cache.GetAsync<PosPrintingFormatInfo>("0", dpCx);
                return data;
            }
        }

        /// <summary>
        /// Lines of a generated document as the point of sale prints them.
        /// </summary>
        static Task<string> GetDetalleViewForPosAsync(DapperContext context) => Task.FromResult(
            @"SELECT Det.NumIdTransaccion, Det.StrItemCodigo, Det.NumIdConcepto, Det.StrObservacionConcepto, Det.NumCantidad, Det.StrCodigoUM,
       Det.NumValorFacturacion, Det.NumValor, Det.NumValorBruto, Det.NumValorImpuesto, Det.StrEstacionDeTrabajo, Det.StrCodigoBodega,
       Det.NumPorcentajeDescuento, dbo.fn_TasaImpuestoUsada(Det.NumIdTransaccion) AS TasaImpuesto, Det.BitEsretencion,
       Det.NumValorFacturacionDigitado, Det.NumValorDescuentoComercial, Det.NumCantidadObsequio, Mov.IdProduccionComanda
    FROM merlin_Vw_DocumentoGenerado_Detalle AS Det INNER JOIN
       Merlin_Movimientos AS Mov ON Det.NumIdTransaccion = Mov.NumIdTransaccion
    WHERE (Det.StrIdDocumento = @StrIdDocumento) ");

        /// <summary>
        /// Materials consumed by the production of the document's referenced orders.
        /// </summary>
        static string GetMaterialesProduccionViewForPos()
            => @"SELECT Mp.NumIdConceptoMaterial, I.StrDescripcionConcepto, SUM(Mp.NumCantidad) AS NumCantidad, Mp.IdProduccion
    FROM Merlin_Movimientos_Produccion AS Mp INNER JOIN
        Merlin_ConceptosFacturacion AS I ON Mp.NumIdConceptoMaterial = I.NumIdConcepto
    WHERE (Mp.StrIdDocumento IN
            (SELECT DISTINCT StrIdDocumentoreferencia
                FROM  Merlin_Movimientos
                WHERE (StrIdDocumento = @StrIdDocumento)))
    GROUP BY I.StrDescripcionConcepto, Mp.NumIdConceptoMaterial, Mp.IdProduccion ";

        /// <summary>
        /// The user messages printed at the foot of a POS receipt (suggested tip, software and
        /// copyright notes).
        /// </summary>
        static string GetMensajesViewForPos()
            => @"select ltrim(rtrim(StrCodigoMensaje)) as StrCodigoMensaje ,replace(cast(TxtMensaje as nvarchar(max)),'!!alltrim(str(gep([[NumTasaPropinaSugerida]])))!!',ltrim(str(cast(dbo.gep('NumTasaPropinaSugerida') as numeric(18,1)),5,2))) as TxtMensaje
   from Merlin_MensajesUsuario
    where StrCodigoMensaje in ('POS-PROPSUG','INFO-SOFTWARE','COPYRIGTH-INFO') ";

        /// <summary>
        /// Taxes of a delivery note, whose lines are kept with the novelties
        /// (Merlin_Movimientos_Novedades_Impuestos), grouped as the invoice taxes are.
        /// </summary>
        static string GetImpuestosViewForPosRemision()
            => @"SELECT  top 100 percent
     Mi.NumTasa, SUM(Mi.NumValorImpuesto) AS NumValorImpuesto , Sum(NumValor) as BaseImpuesto , I.StrDescripcionConcepto
    FROM Merlin_Movimientos_Novedades_Impuestos AS Mi INNER JOIN
        Merlin_ConceptosFacturacion AS I ON Mi.NumIdConcepto_Impuesto = I.NumIdConcepto
    WHERE StrIdDocumento = @StrIdDocumento
    GROUP BY Mi.NumTasa, I.StrDescripcionConcepto ";
    }
}
