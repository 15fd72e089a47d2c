/*
 * Rounds an amount according to a mode. ModosAproximar maps each mode to an operation name and a
 * step, and AproximarCifra dispatches on that name. "Moneda" rounds to the decimal places of the
 * company currency, which it reads from the database. "Round", "Ceiling" and "Floor" divide by the
 * step, apply the operation to whole units and multiply back, so the result is a multiple of the
 * step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects;

public static partial class Funcs
{
    /// <summary>
    /// Each mode names its operation ("Moneda", "Round", "Ceiling", "Floor" or none) and the step it
    /// works on: 1, 10, 100, 1000 or 50.
    /// </summary>
    private static readonly Dictionary<ModoAproximarCifra, AproximarParameters> ModosAproximar = new()
    {
        { ModoAproximarCifra.NoAproximar, new AproximarParameters { Modo = ModoAproximarCifra.NoAproximar, Funcion = "", Rango = 1 } },
        { ModoAproximarCifra.AproximarAlaMoneda, new AproximarParameters { Modo = ModoAproximarCifra.AproximarAlaMoneda, Funcion = "Moneda", Rango = 1 } },
        { ModoAproximarCifra.RedondearSinDecimales, new AproximarParameters { Modo = ModoAproximarCifra.RedondearSinDecimales, Funcion = "Round", Rango = 1 } },
        { ModoAproximarCifra.RedondearADecenas, new AproximarParameters { Modo = ModoAproximarCifra.RedondearADecenas, Funcion = "Round", Rango = 10 } },
        { ModoAproximarCifra.RedondearACentenas, new AproximarParameters { Modo = ModoAproximarCifra.RedondearACentenas, Funcion = "Round", Rango = 100 } },
        { ModoAproximarCifra.RedondearAMiles, new AproximarParameters { Modo = ModoAproximarCifra.RedondearAMiles, Funcion = "Round", Rango = 1000 } },
        { ModoAproximarCifra.ProximoEntero, new AproximarParameters { Modo = ModoAproximarCifra.ProximoEntero, Funcion = "Ceiling", Rango = 1 } },
        { ModoAproximarCifra.ProximaDecena, new AproximarParameters { Modo = ModoAproximarCifra.ProximaDecena, Funcion = "Ceiling", Rango = 10 } },
        { ModoAproximarCifra.ProximaCentena, new AproximarParameters { Modo = ModoAproximarCifra.ProximaCentena, Funcion = "Ceiling", Rango = 100 } },
        { ModoAproximarCifra.ProximoMil, new AproximarParameters { Modo = ModoAproximarCifra.ProximoMil, Funcion = "Ceiling", Rango = 1000 } },
        { ModoAproximarCifra.EnteroAnterior, new AproximarParameters { Modo = ModoAproximarCifra.EnteroAnterior, Funcion = "Floor", Rango = 1 } },
        { ModoAproximarCifra.DecenaAnterior, new AproximarParameters { Modo = ModoAproximarCifra.DecenaAnterior, Funcion = "Floor", Rango = 10 } },
        { ModoAproximarCifra.CentenaAnterior, new AproximarParameters { Modo = ModoAproximarCifra.CentenaAnterior, Funcion = "Floor", Rango = 100 } },
        { ModoAproximarCifra.MilAnterior, new AproximarParameters { Modo = ModoAproximarCifra.MilAnterior, Funcion = "Floor", Rango = 1000 } },
        { ModoAproximarCifra.Al50Anterior, new AproximarParameters { Modo = ModoAproximarCifra.Al50Anterior, Funcion = "Floor", Rango = 50 } },
        { ModoAproximarCifra.RedondearA50, new AproximarParameters { Modo = ModoAproximarCifra.RedondearA50, Funcion = "Round", Rango = 50 } },
        { ModoAproximarCifra.Al50Siguiente, new AproximarParameters { Modo = ModoAproximarCifra.Al50Siguiente, Funcion = "Ceiling", Rango = 50 } },
    };

    /// <summary>
    /// Aproxima la cifra según el modo: a la moneda de la empresa (sus plazas decimales), o redondeando,
    /// subiendo o bajando al paso del modo. Ej: 1234 con ProximaCentena da 1300; con Al50Anterior, 1200.
    /// Un modo que no está en la tabla deja la cifra igual.
    /// </summary>
    public static async Task<decimal> AproximarCifra(decimal cifra, ModoAproximarCifra modo, DapperContext context)
    {
        // Modes absent from the table return the amount as it came in, with no database access.
        if (!ModosAproximar.TryGetValue(modo, out var prm))
            return cifra;

        switch (prm.Funcion)
        {
            case "Moneda":
                // The query runs on a clone that is disposed at the end of this block, so the
                // caller's context stays as it was.
                using (var dpCx = context.Clone())
                {
                    var idMoneda = await Cache.GetParmAsync<int>("IntIdMoneda", dpCx);
                    // The currency id comes from the cached IntIdMoneda parameter. If
                    // Merlin_Monedas has no row for it, Dapper yields 0 and the amount is rounded
                    // to whole units. Math.Round throws when the stored places fall outside 0 to
                    // 28.
                    var plazasDecimales = await dpCx.ExecuteScalarAsync<int>(
                        "select IntPlazasDecimales from Merlin_Monedas where IntIdMoneda = @IntIdMoneda", new { IntIdMoneda = idMoneda });
                    return Math.Round(cifra, plazasDecimales);
                }
            case "Round":
                // Math.Round on a decimal rounds halves to even. 1250 with step 100 gives 12.5,
                // which rounds to 12, so 1200, while 1350 gives 13.5, which rounds to 14, so 1400.
                // With step 50, 1225 gives 24.5, so 1200.
                return Math.Round(cifra / prm.Rango) * prm.Rango;
            case "Ceiling":
                // Ceiling goes toward positive infinity: 1234 with step 100 gives 12.34, so 1300,
                // and -1234 gives -12, so -1200.
                return Math.Ceiling(cifra / prm.Rango) * prm.Rango;
            case "Floor":
                // Floor goes toward negative infinity: 1234 with step 50 gives 24.68, so 1200, and
                // -1234 with step 100 gives -13, so -1300.
                return Math.Floor(cifra / prm.Rango) * prm.Rango;
            // NoAproximar ends up here because its operation name is empty, so the amount is left
            // unchanged.
            default:
                return cifra;
        }
    }
}
