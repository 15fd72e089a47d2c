/*
 * Reads or lazily creates the per-day record for a date and switches its closed flag. GetById
 * truncates the time, looks up the row for that day and inserts a new open row when none matches.
 * AbrirFechaAsync and CerrarFechaAsync both fetch through GetById, set BitCerrado, write only that
 * column back, and return the flag as they set it.
 */
using Dapper;

using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

using System;
using System.Threading.Tasks;

using static EvvaRex.Tools.Dapper.Cx;
using static EvvaRex.Tools.Dapper.NameReaderExtensions;
using static EvvaRex.Tools.Dapper.UpdateMiscExtensions;

namespace EvvaRex.BussinessObjects.DataRepository;

public static class FechasRepository
{
    public static Merlin_parametrosempresa_Fechas GetById(DateTime fecha, DapperContext context)
    {
        using var dpCx = Clone(context);
        // The truncated value is the key for both the lookup and any inserted row, so calls with
        // different times on the same day resolve to the same record.
        var inicioDia = fecha.TruncTime();
        var dp = dpCx.Select<Merlin_parametrosempresa_Fechas>().Where(x => x.DatFecha == inicioDia);
        var m = dp.FirstOrDefault();

        if (m is not null) return m;

        // Reached only when no row matched: the day starts open, with no closing date or closing
        // user.
        m = new(){
            BitCerrado = false,
            DatFecha = inicioDia,
            DatFechaCierre = null,
            StrUsuarioCierra = null
        };

        dpCx.Insert(m);

        return m;
    }

    public static async Task<bool> AbrirFechaAsync(DateTime fecha, DapperContext context)
    {
        using var dpCx = Clone(context);
        Merlin_parametrosempresa_Fechas tmpFecha = GetById(fecha, context);
        tmpFecha.BitCerrado = false;
        // Only the BitCerrado column is named in the update, so other columns keep their stored
        // values.
        await dpCx.UpdateAsync<Merlin_parametrosempresa_Fechas>(tmpFecha, GetMemberNames(tmpFecha, g => g.BitCerrado));
        return tmpFecha.BitCerrado;
    }

    public static async Task<bool> CerrarFechaAsync(DateTime fecha, DapperContext context)
    {
        using var dpCx = Clone(context);
        Merlin_parametrosempresa_Fechas tmpFecha = GetById(fecha,dpCx);
        tmpFecha.BitCerrado = true;
        await dpCx.UpdateAsync(tmpFecha, GetMemberNames(tmpFecha, g => g.BitCerrado));
        return tmpFecha.BitCerrado;
    }

}
