/*
 * Builds two Excel exports for the accounting interface, a third-party list and a movements list,
 * each named from the batch date range and the cached "StrNit" parameter. Each override first runs
 * the base implementation and returns that result unchanged when Lote or either of its dates is
 * missing. Otherwise it reads a database view through a Dapper context and writes the rows to a
 * sheet with a FileGenerator built from ConfNits or ConfMov, then returns "true". Exceptions are
 * recorded in EstadoValidar instead of propagating, so the caller gets the base result back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class InterfazWorldOfficeAdmin : InterfazContableBase
    {
        public override async Task<String> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            String Success = await base.ObtenerArchivoNits(conf, IdEscenario, IdLote);
            // Both dates are dereferenced with .Value below, so a missing batch or date ends the
            // method here without writing a file.
            if (Lote?.DatFechaIni == null || Lote.DatFechaFin == null) return Success;
            // The NIT parameter goes first in the name: with StrNit "900" and the dates rendered
            // as A and B, the name is "900_A-B_Nits".
            string filename = string.Format("{2}_{0}-{1}_Nits", Lote.DatFechaIni.Value.ToANSI(true), Lote.DatFechaFin.Value.ToANSI(true), CacheInfo.Cache.GetParm<string>("StrNit", Cx.Default()).Trim());

            var document = FileHelper.CreateExcelSheetInterfacePath(ConfNits.Folder, IdLote, filename, FileNameNits);
            try
            {
                using (DapperContext dpCx = Cx.Default())
                {
                    // The whole view is exported, ordered by StrNitUsuario, with no filter on the
                    // batch dates.
                    var lista = await dpCx.Select<Merlin_vw_NitsWorldOfficeAdministrativo>().OrderBy(o => o.StrNitUsuario).ToListAsync();
                    FileGenerator engine = new FileGenerator(this.ConfNits);
                    await engine.EntityToExcel<Merlin_vw_NitsWorldOfficeAdministrativo>(lista, document);
                    // Success becomes "true" only after the sheet is written, so an exception
                    // keeps the base result.
                    Success = "true";
                    FileHelper.OpenFolder();
                }
            }
            catch (Exception ex)
            {
                this.EstadoValidar.AddInconsistencia("", "", ex);
            }
            finally
            { }

            return Success;
        }

        public override async Task<String> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
        {
            String Success = await base.ObtenerArchivoMov(conf, IdEscenario, IdLote);
            if (Lote?.DatFechaIni == null || Lote.DatFechaFin == null) return Success;
            string filename = string.Format("{2}_{0}-{1}_Mov", Lote.DatFechaIni.Value.ToANSI(true), Lote.DatFechaFin.Value.ToANSI(true), CacheInfo.Cache.GetParm<string>("StrNit", Cx.Default()).Trim());

            var document = FileHelper.CreateExcelSheetInterfacePath(ConfMov.Folder, IdLote, filename, FileNameMov);
            try
            {
                using (DapperContext dpCx = Cx.Default())
                {
                    // The start is truncated by TruncSeconds and the end is moved by
                    // JustBeforeNextDay, and both bounds are inclusive in the filter below.
                    var fechaDesde = this.Lote.DatFechaIni.Value.TruncSeconds();
                    var fechaHasta = this.Lote.DatFechaFin.Value.JustBeforeNextDay();

                    var lista = await dpCx.Select<Merlin_vw_MovimWorldOfficeAdministrativo>()
                                    .Where(x => x.FechaDocumento >= fechaDesde && x.FechaDocumento <= fechaHasta)
                                    .ToListAsync();
                    // Sorting by document type, then by number, is done in memory after the rows
                    // are loaded.
                    lista = lista
                        .OrderBy(o => o.TipoDocumento)
                        .ThenBy(o => o.NumeroDocumento)
                        .ToList();

                    FileGenerator engine = new FileGenerator(this.ConfMov);
                    await engine.EntityToExcel<Merlin_vw_MovimWorldOfficeAdministrativo>(lista, document);
                    // Unlike the Nits export, this path does not open a folder afterwards.
                    Success = "true";
                }
            }
            catch (Exception ex)
            {
                this.EstadoValidar.AddInconsistencia("", "", ex);
            }
            finally
            { }

            return Success;
        }
    }
}
