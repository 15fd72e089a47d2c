/*
 * Reads company parameter rows and loads cached objects. A parameter row stores its value in one
 * of several typed columns, chosen by its type code. ColumnToUpdateInFlex maps a code to its
 * column, and GetVal and Value read the value back out. The loader methods take the id and context
 * as object and cast the context to DapperContext, so callers must pass one.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using e = EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs;
using n = EvvaRex.BussinessObjects.Notifications.LocalNotificationFuncs;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
namespace EvvaRex.BussinessObjects.CacheInfo;
public static class CacheHelperExtensions
{
    /// <summary>
    /// Type code "A" shares StrValue with "C"; an unrecognised code returns null, so callers must
    /// check before building an update.
    /// </summary>
    public static string? ColumnToUpdateInFlex(string strTipo) 
        => strTipo switch  {  
            "B" =>  "BitValue",
             "D" => "DatValue", 
             "N" => "NumValue",
             "C" => "StrValue",
             "A" => "StrValue",
            _ => null
        };
    public static T? Value<T>(this Merlin_parametrosEmpresa_Flex parametro)
    {
        var t = GetVal(parametro);
        // A value that is already of type T is returned as is, without conversion.
        if (t is T value) return value;
        try
        {
            Type typeDest = typeof(T);
            // For a Nullable target, a null value returns default (null); otherwise the underlying
            // type becomes the conversion target.
            if (typeDest.IsGenericType && typeDest.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                if (t == null) return default(T);
                typeDest = Nullable.GetUnderlyingType(typeDest);
                // For int or short, the value is cast to decimal and converted through its text.
                // An InvalidCastException returns default, but other conversion exceptions, such
                // as FormatException, propagate.
                if ((typeDest == typeof(int)) || (typeDest == typeof(short))) return (T)Convert.ChangeType(((decimal)t).ToString("G0"), typeDest);
            }
            return (T)Convert.ChangeType(t, typeDest);
        }
        catch (InvalidCastException) { return default(T); }
    }
    public static object? GetVal(this Merlin_parametrosEmpresa_Flex parametro)
    {
        object? t = null;
        // Any type code other than N, B, C or D leaves the result null.
        switch (parametro.StrTipo)
        {
            case "N": t = parametro.NumValue; break;
            case "B": t = parametro.BitValue; break;
            case "C": t = parametro.StrValue; break;
            case "D": t = parametro.DatValue; break;
        }
        return t;
    }

    public static async Task<object> GetEngineDoc(object id, object context) 
    {
        using var dpCx = ((DapperContext)context).Clone(); 
        // The id must be a string; the document is loaded in Normal mode through the passed
        // context.
        return await e.LoadDocument((string)id,ModoProcesamiento.Normal,(DapperContext)context);
    }

    public static async Task<object> GetDnaAsync(object oElement,object context)
    {
        DnaElements element;
        var dna = new DnaObject();
        // Input that is not a DnaElements returns an empty DnaObject with no Element set.
        if (oElement is DnaElements oEl)
        {
            element = oEl;
            dna = new DnaObject { Element = element };
            IValidable vld = new Validable();
            bool state = await vld.IsOperationAllowedAsync(dna.Element, ((DapperContext)context).GetCredentials());
            dna.State = state;
            // When validation fails, a notification is sent. Any error while sending it is only
            // logged, so the DnaObject is still returned.
            if (!vld.IsValid)
            {
                try { await n.SaveChangesAsync(n.AddManualCloseCommand(n.AddInconsistences(n.Get(Notification.DNAError, "DNAError", (DapperContext)context), vld)), null); }
                catch { Serilog.Log.Logger.Error("Error mostrando notificación DNA"); }
            }
        }
        return dna;
    }
    public static async Task<object> GetFlujoDemanda(object id, object context)
    {
        using DapperContext dpCx = ((DapperContext)context).Clone();
        // The id must be a string holding an integer, or int.Parse throws.
        int intId = int.Parse((string)id);
        var flujo = await dpCx.Select<EvvaRex_DemandaFlujo>().WithNoLock().Where(x => x.Id == intId).FirstOrDefaultAsync();
        var detalle = await dpCx.Select<EvvaRex_DemandaFlujoDealle>().WithNoLock().Where(x => x.IdFlujo == intId).ToListAsync();
        // The detail rows, read without locks like the header, replace the header's detail
        // collection.
        flujo.EvvaRex_DemandaFlujoDealle = new ObservableCollection<EvvaRex_DemandaFlujoDealle>(detalle);
        return flujo; 
    }
}
