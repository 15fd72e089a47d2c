using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ImpuestosBO
{
    /// <summary>
    /// Cached entity identified by Id; RowVer keeps the row version so a stale Instance can be
    /// detected. GetInstance loads Instance asynchronously.
    /// </summary>
    public interface ICache<T> 
    {
        decimal Id { get; set; }
        byte[] RowVer { get; set; }
        T Instance { get; set; }
        Task GetInstance();
    }

  
    /// <summary>
    /// How tax results are persisted: not saved, saved immediately, or only marked in the context
    /// for a later save.
    /// </summary>
    public enum ImpuestosModoGuardar
    {
        DontSave,
        AutoSave,
        MarkInContext,
    }
    /// <summary>
    /// Clase para definir los tipos de impuestos existentes en el sistema
    /// Manejar siempre el máximo intento posible estos tipos.
    /// </summary>
    public enum TiposDeImpuestos
    {
        Iva = 1,

        ImpoconsumoLicores = 2,

        IvaAIU = 3,

        ImpoconsumoAlimentosBebidas = 4,

        ImpuestoBolsas = 5,
    }
}
