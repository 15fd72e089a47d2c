/*
 * Exports a batch's administrative accounting data to Excel, with one workbook for third parties
 * and one for movements. Each override first runs the base export, whose result is the fallback
 * return value. It then creates a sheet named from the trimmed company NIT and the batch date
 * range, loads a database view into a list and writes it through FileGenerator. A failure during
 * the query or the write is recorded as an inconsistency rather than thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using System.Data.Entity;
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.FileTools.Helpers;
using EvvaRex.Modelos.Shared.Base;
using System.Data.SqlClient;
using Dapper;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Helpers.Extensions;
using EvvaRex.Modelos.Shared.Contabilidad.Extension;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class InterfazWorldOfficeAdmin : InterfazContableBase
    {
        public override async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            // The base result is returned only if the query or write below fails; on success it is
            // replaced by "true".
            var Success = await base.ObtenerArchivoNits(conf, IdEscenario, IdLote);

            //Guardar en excel 
            var document = FileHelper.CreateExcelSheetInterface(ConfNits.Folder, IdLote, $"{((string)ParametrosEmpresa.ParametroEmpresa("StrNit")).Trim()}_{FechasHelper.ToANSI(Lote.DatFechaIni.Value, true, "")}-{FechasHelper.ToANSI(Lote.DatFechaFin.Value, true, "")}_Nits", FileNameNits);

            // The sheet is created before this block, so errors while building it are not caught
            // here.
            try
            {
                using (var db = Credentials.Db)
                {
                    // The whole view is loaded with no batch or date filter, sorted by
                    // StrNitUsuario.
                    var lista = await db.Merlin_vw_NitsWorldOfficeAdministrativo
                        .OrderBy(o => o.StrNitUsuario)
                        .ToListAsync();

                    var engine = new FileGenerator(ConfNits);
                    await engine.EntityToExcel(lista, document);
                    Success = "true";
                    // Only the third-party export opens the folder; the movements export does not.
                    FileHelper.OpenFolder();
                }
            }
            catch (Exception e)
            {
                // The exception is recorded and swallowed, so callers get the base result instead.
                EstadoValidar.AddInconsistencia("", "", e);
            }
            finally
            {

            }

            return Success;
        }

        public override async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            var Success = await base.ObtenerArchivoMov(conf, IdEscenario, IdLote);

            var document = FileHelper.CreateExcelSheetInterface(ConfMov.Folder, IdLote, $"{((string)ParametrosEmpresa.ParametroEmpresa("StrNit")).Trim()}_{FechasHelper.ToANSI(Lote.DatFechaIni.Value, true, "")}-{FechasHelper.ToANSI(Lote.DatFechaFin.Value, true, "")}_Mov", FileNameMov);

            try
            {
                using (var db = Credentials.Db)
                {
                    // Widens the batch dates to whole days, from the start of DatFechaIni through
                    // the end of DatFechaFin, so documents dated late on the last day still match.
                    var fechaDesde = FechasHelper.IncioDelDia(Lote.DatFechaIni.Value);
                    var fechaHasta = FechasHelper.FinDelDia(Lote.DatFechaFin.Value, 999);

                    // Ordered by document type, then by document number within each type.
                    var lista = await db.Merlin_vw_MovimWorldOfficeAdministrativo
               .Where(x => x.FechaDocumento >= fechaDesde && x.FechaDocumento <= fechaHasta)
               .OrderBy(o => o.TipoDocumento)
               .ThenBy(o => o.NumeroDocumento)
               .ToListAsync();

                    var engine = new FileGenerator(ConfMov);
                    await engine.EntityToExcel(lista, document);
                    Success = "true";
                }
            }
            catch (Exception e)
            {
                EstadoValidar.AddInconsistencia("", "", e);
            }
            finally
            {

            }

            return Success;
        }
    }
}
