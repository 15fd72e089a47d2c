/*
 * Declares a settable parameter contract for a quick search over a DbContext, plus two enums whose
 * members carry explicit integer values.
 */
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Entity;
using System.Data.SqlClient;

namespace EvvaRex.Modelos.SearchHelper
{
    public interface IQuickSearchParms
    {
        #region Public Properties

        DbContext db { get; set; }

        string DisplayField { get; set; }

        string KeyField { get; set; }

        Type ReturnType { get; set; }

        string SearchField { get; set; }

        int TopN { get; set; }

        string WhereAdicional { get; set; }

        #endregion

    }

    public enum SentidoMovinventario
    {
        Entradas = 0,
        Salidas = 1,
        Traslados = 2,
        Todos = 3
    }

    /// <summary>
    /// Numbering starts at 1, so default(TipoBodega), which is 0, matches no named member.
    /// </summary>
    public enum TipoBodega
    {
        ProductoTerminado = 1,
        ProductoEnProceso = 2,
        MateriasPrimas = 3,
        TodosLosTipos = 4
    }
}
