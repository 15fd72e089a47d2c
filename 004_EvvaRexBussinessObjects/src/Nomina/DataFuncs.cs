using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Numbered correlatives of the company, kept in Merlin_Sec as one row per correlative
    /// ("Correlativo42" for correlative 42), as EngineFuncs keeps its reserve-line ids.
    /// </summary>
    public static class DataFuncs
    {
        /// <summary>
        /// Hands out the correlative's current number and stores the next one; a correlative
        /// without a row starts at 1.
        /// </summary>
        public static decimal GetNextCorrelativo(int idCorrelativo)
        {
            using var context = Cx.Default();
            var tabla = "Correlativo" + idCorrelativo;
            var sec = context.Select<Merlin_Sec>()
                        .Where(x => x.StrCodigoEmpresa == context.CurEnterprise && x.StrNombreTabla == tabla)
                        .FirstOrDefault();
            if (sec == null)
            {
                sec = new Merlin_Sec { StrCodigoEmpresa = context.CurEnterprise, StrNombreTabla = tabla, NumSecuencia = 1 };
                context.Insert(sec);
            }
            var ret = sec.NumSecuencia;
            sec.NumSecuencia += 1;
            context.Update(sec);
            return ret;
        }
    }
}
