/*
 * Builds a document's totals from its detail lines: item value, cost and quantity, deductions,
 * withholdings, taxes, other movements and the net total. Every property goes through BaseModel's
 * SetProperty. Totalizar classifies lines by each line's loaded concept. QuickTotals classifies
 * them by per-concept info read from a cache, and also adds extra taxes and other movements passed
 * in. Both compute items plus taxes minus deductions, other discounts and withholdings.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.Tools.Dapper.Cx;

using Cache = EvvaRex.BussinessObjects.CacheInfo.Cache;
namespace EvvaRex.BussinessObjects
{
  public class TotalesDocumento : BaseModel
  {
    private decimal _ValorItems;
    private decimal _ValorImpuestos;
    private decimal _BaseImpuestos;
    private decimal _ValorDeducciones;
    private decimal _ValorRetenciones;
    private decimal _ValorDescuentosComerciales;
    private decimal _ValorOtrosDescuentos;
    private decimal _BaseAIU;
    private decimal _ValorTotal;
    private decimal _CostoTotal;
    private decimal _Cantidad;
    private decimal _ValorOtrosMovimientos;

    public TotalesDocumento()
    {
      Inicializar();
    }

    /// <summary>
    /// Sets the amounts listed here to zero; the constructor calls it so a new instance starts from
    /// zero.
    /// </summary>
    public void Inicializar()
    {
      ValorItems = 0;
      ValorImpuestos = 0;
      ValorDeducciones = 0;
      ValorRetenciones = 0;
      ValorDescuentosComerciales = 0;
      ValorOtrosDescuentos = 0;
      BaseAIU = 0;
      CostoTotal = 0;
      Cantidad = 0;
    }

    public decimal ValorItems
    {
      get { return _ValorItems; }
      set => SetProperty(ref _ValorItems, value);
    }

    public decimal ValorImpuestos
    {
      get { return _ValorImpuestos; }
      set => SetProperty(ref _ValorImpuestos, value);
    }

    public decimal BaseImpuestos
    {
      get { return _BaseImpuestos; }
      set => SetProperty(ref _BaseImpuestos, value);
    }

    public decimal ValorDeducciones
    {
      get { return _ValorDeducciones; }
      set => SetProperty(ref _ValorDeducciones, value);
    }

    public decimal ValorRetenciones
    {
      get { return _ValorRetenciones; }
      set => SetProperty(ref _ValorRetenciones, value);
    }

    public decimal ValorDescuentosComerciales
    {
      get { return _ValorDescuentosComerciales; }
      set => SetProperty(ref _ValorDescuentosComerciales, value);
    }

    public decimal ValorOtrosDescuentos
    {
      get { return _ValorOtrosDescuentos; }
      set => SetProperty(ref _ValorOtrosDescuentos, value);
    }

    public decimal BaseAIU
    {
      get { return _BaseAIU; }
      set => SetProperty(ref _BaseAIU, value);
    }

    public decimal ValorTotal
    {
      get { return _ValorTotal; }
      set => SetProperty(ref _ValorTotal, value);
    }

    public decimal CostoTotal
    {
      get { return _CostoTotal; }
      set => SetProperty(ref _CostoTotal, value);
    }

    public decimal Cantidad
    {
      get { return _Cantidad; }
      set => SetProperty(ref _Cantidad, value);
    }

    public decimal ValorOtrosMovimientos
    {
      get { return _ValorOtrosMovimientos; }
      set => SetProperty(ref _ValorOtrosMovimientos, value);
    }

    public async Task<decimal> QuickTotals<T>(ICollection<T> Items, List<Merlin_Movimientos_Otros> otrosMov, OrigenDelMovimiento Origen,
      List<IImpuestos> impuestos, EvvaRexEntities context) where T : IDetalleMovimiento
    {
      // A null list counts as no other movements, so its sum is 0.
      if (otrosMov == null) otrosMov = new List<Merlin_Movimientos_Otros>();

      // These are reset because the loop below adds onto them. ValorOtrosDescuentos keeps its
      // current value and is subtracted as it stands.
      BaseImpuestos = 0;
      ValorItems = 0;
      ValorDeducciones = 0;
      ValorRetenciones = 0;
      CostoTotal = 0;
      Cantidad = 0;
      ValorImpuestos = 0;
      ValorOtrosMovimientos = 0;
      ValorDescuentosComerciales = 0;

      foreach (var item in Items)
      {
        IDetalleMovimiento mov = (IDetalleMovimiento)item;
        // Concept info comes from the cache keyed by the concept id in general format, through a
        // Dapper context built from the EF connection string.
        var info = await Cache.GetAsync<InfoTotalizarItem>(mov.NumIdConcepto.ToString("G"), DapperContextFromEfFactory.Invoke(context.Database.Connection.ConnectionString), false); 
        // A line is either a regular item, a deduction (special type DESCUENTOS) or a withholding;
        // withholding wins over DESCUENTOS.
        if (info.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS && info.BitEsretencion == false)
        {
          ValorItems += mov.NumValor;
          CostoTotal += mov.NumCostoTotal;
          Cantidad += mov.NumCantidad;
        }
        if (info.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS && info.BitEsretencion == false)
          ValorDeducciones += mov.NumValor;

        // A withholding line adds only to ValorRetenciones, whatever its special type.
        if (info.BitEsretencion) ValorRetenciones += mov.NumValor;
      }

      // Taxes already attached to the lines are summed from the collection that matches the
      // origin. Any other origin leaves ValorImpuestos at the 0 set above.
      switch (Origen)
      {
        case OrigenDelMovimiento.ComprasVentas:
          ValorImpuestos = Items.Select(i => i.Merlin_Movimientos_Impuestos.Select(x => x.NumValorImpuesto).Sum()).Sum();
          break;
        case OrigenDelMovimiento.Pedidos:
          ValorImpuestos = Items.Select(i => i.Merlin_Movimientos_Pedidos_Impuestos.Select(x => x.NumValorImpuesto).Sum()).Sum();
          break;
        case OrigenDelMovimiento.Novedades:
          ValorImpuestos = Items.Select(i => i.Merlin_Movimientos_Novedades_Impuestos.Select(x => x.NumValorImpuesto).Sum()).Sum();
          break;
      }

      // A line's value joins the base once if at least one extra tax belongs to its transaction; a
      // line with three matching taxes still counts once. With no extra tax list the base stays 0.
      foreach (T item in Items)
        BaseImpuestos += impuestos == null ? 0 : impuestos.Where(x => x.NumIdTransaccion == item.NumIdTransaccion).Count() > 0 ? item.NumValor : 0;

      // Extra taxes add on top of those already attached to the lines.
      if (impuestos != null) ValorImpuestos += impuestos.Sum(s => s.NumValorImpuesto);

      ValorOtrosMovimientos = otrosMov.Sum(s => s.NumValor);
      // Example: items 1000, taxes 190, other movements 50, deductions 100, other discounts 0 and
      // withholdings 25 give 1000 + 190 + 50 - 100 - 0 - 25 = 1115.
      ValorTotal = ValorItems + ValorImpuestos + ValorOtrosMovimientos - ValorDeducciones - ValorOtrosDescuentos - ValorRetenciones;

      return ValorTotal;
    }


    public void Totalizar<T>(ICollection<T> Items, OrigenDelMovimiento Origen)
        where T : IDetalleMovimiento
    {
      // Lines without a loaded concept are left out of value, deductions, withholdings, cost and
      // quantity, but the tax sums below still read every line.
      var _Items = Items.Where(x => x.Merlin_ConceptosFacturacion != null).ToList();

      // This uses the same classification as QuickTotals, taken from the loaded concept. Cost and
      // quantity count only regular lines, so deductions and withholdings add to neither.
      ValorItems = _Items.Where(i => (i.Merlin_ConceptosFacturacion.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS && i.Merlin_ConceptosFacturacion.BitEsretencion == false)).Select(i => i.NumValor).Sum();
      ValorDeducciones = _Items.Where(i => (i.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TipoEspecialItem.DESCUENTOS && i.Merlin_ConceptosFacturacion.BitEsretencion == false)).Select(i => i.NumValor).Sum();
      ValorRetenciones = _Items.Where(i => (i.Merlin_ConceptosFacturacion.BitEsretencion == true)).Select(i => i.NumValor).Sum();
      CostoTotal = _Items.Where(i => (i.Merlin_ConceptosFacturacion.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS && i.Merlin_ConceptosFacturacion.BitEsretencion == false)).Select(i => i.NumCostoTotal).Sum();
      Cantidad = _Items.Where(i => (i.Merlin_ConceptosFacturacion.IntTipoEspecialItem != (int)TipoEspecialItem.DESCUENTOS && i.Merlin_ConceptosFacturacion.BitEsretencion == false)).Select(i => i.NumCantidad).Sum();

      // No reset precedes this switch, so an origin outside these cases keeps the previous
      // ValorImpuestos.
      switch (Origen)
      {
        case OrigenDelMovimiento.ComprasVentas:
          ValorImpuestos = Items.Select(i => i.Merlin_Movimientos_Impuestos.Select(x => x.NumValorImpuesto).Sum()).Sum();
          break;
        case OrigenDelMovimiento.Pedidos:
          ValorImpuestos = Items.Select(i => i.Merlin_Movimientos_Pedidos_Impuestos.Select(x => x.NumValorImpuesto).Sum()).Sum();
          break;
        case OrigenDelMovimiento.Novedades:
          ValorImpuestos = Items.Select(i => i.Merlin_Movimientos_Novedades_Impuestos.Select(x => x.NumValorImpuesto).Sum()).Sum();
          break;
      }

      // Other movements are not part of this total. For example, items 500, taxes 95, deductions
      // 20, withholdings 10 and no other discounts give 565.
      ValorTotal = ValorItems + ValorImpuestos - ValorDeducciones - ValorOtrosDescuentos - ValorRetenciones;

    }
  }
}
