/*
 * Collects inventory amounts by movement type and totals them on demand. Add appends one raw entry
 * per call, duplicates included, and Resumen groups the entries by TipoMovimiento and returns one
 * new summary object per group with the summed Valor. The raw list is left unchanged, so Resumen
 * can be called repeatedly.
 */
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.ContabilidadBO
{
    public class ResumenTipoMovimientoInventario
    {
        public ResumenTipoMovimientoInventario()
        {
            // Initialized here so Add works on a new instance; Resumen on an empty list returns an
            // empty list.
            ListaMovimientos = new List<TipoMovimientoInventarioResumen>();
        }

        public List<TipoMovimientoInventarioResumen> ListaMovimientos { get; set; }

        public void Add(Merlin_INV_TipoMovimiento TipoMov, decimal Valor)
        {
            ListaMovimientos.Add(new TipoMovimientoInventarioResumen(TipoMov, Valor));
        }

        public List<TipoMovimientoInventarioResumen> Resumen()
        {
            // GroupBy uses the type's equality, so entries merge only when they are the same
            // object, unless Merlin_INV_TipoMovimiento overrides Equals. For example, adding
            // (A,10), (A,5) and (B,3) yields A=15 and B=3, in first-seen order.
            var Agrupado = ListaMovimientos.GroupBy(x => x.TipoMovimiento)
               .Select(g => new
               {
                   TipoMovimiento = g.Key,
                   Valor = g.Sum(x => x.Valor)
               }).ToList();

            List<TipoMovimientoInventarioResumen> Resultado = new List<TipoMovimientoInventarioResumen>();
            // Builds fresh objects, so callers who change the result do not alter
            // ListaMovimientos.
            foreach (var item in Agrupado.ToList())
            {
                Resultado.Add(new TipoMovimientoInventarioResumen(item.TipoMovimiento, item.Valor));
            }

            return Resultado;
        }
    }

    public class TipoMovimientoInventarioResumen
    {
        public TipoMovimientoInventarioResumen(Merlin_INV_TipoMovimiento TipoMov, decimal valor)
        {
            TipoMovimiento = TipoMov;
            Valor = valor;
        }

        public Merlin_INV_TipoMovimiento TipoMovimiento { get; set; }
        public decimal Valor { get; set; }
    }
}
