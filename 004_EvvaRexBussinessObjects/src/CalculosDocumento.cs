/*
 * Rounds document amounts to a currency's decimal places, keeping the company currency and its
 * decimal places in static fields loaded on first use. RedondearAMoneda leaves the value untouched
 * when the module sets DocMgr_IgnorarRedondeoMoneda. Otherwise a Moneda of 0 means the company
 * currency, and any other id is looked up on each call.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.BussinessObjects
{
  public static class CalculosDocumento
  {
    #region "Propiedades"
    private static int _MonedaEmpresa = 0;
    /// <summary>
    /// Runs its load only while _MonedaEmpresa is 0. It reads the company currency parameter and
    /// then that currency's decimal places; First throws if that currency has no Merlin_Monedas
    /// row.
    /// </summary>
    private static void InicializarCalculos()
    {
      if (_MonedaEmpresa == 0)
      {
        using (EvvaRexEntities Db = Credentials.Db)
        {
          MonedaEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdMoneda");
          PlazasDecimalesMonedaEmpresa = Db.Merlin_Monedas.Where(m => m.IntIdMoneda == MonedaEmpresa).Select(m => m.IntPlazasDecimales).First();
        }
      }
    }

    public static int MonedaEmpresa
    {
      get 
      {
        InicializarCalculos();
        return _MonedaEmpresa; 
      }
      set => _MonedaEmpresa = value;
    }

    public static int PlazasDecimalesMonedaEmpresa { get; set; }
    #endregion

    public static decimal RedondearAMoneda(decimal Valor, Modules TipoDeDocumento, int Moneda = 0 )
    {
      // Finds the module record by the enum's integer value and delegates to the overload taking
      // Merlin_Modulos.
      Merlin_Modulos M = Credentials.Db.Merlin_Modulos.Find((int)TipoDeDocumento);
      return RedondearAMoneda(Valor, M, Moneda);
    }

    /// <summary>
    /// Redondea a 3 decimales
    /// </summary>
    public static decimal RedondearMonedaLocal(decimal valor)
    {
      return Math.Round(valor, 3);
    }

    public static decimal RedondearAMoneda(decimal Valor, Merlin_Modulos Modulo, int Moneda = 0)
    {
      if (!Modulo.DocMgr_IgnorarRedondeoMoneda)
      {
        int PlazasDecimales = 0;
        if (Moneda == 0)
        {
          InicializarCalculos();
          PlazasDecimales = PlazasDecimalesMonedaEmpresa;
        }
        else
        {
          using (var Db = Credentials.Db)
          {
            PlazasDecimales = Db.Merlin_Monedas.Where(m => m.IntIdMoneda == Moneda).Select(m => m.IntPlazasDecimales).First();
          }
        }
        // Math.Round on decimal rounds midpoints to even by default: with 2 places, 2.345 becomes
        // 2.34 and 2.355 becomes 2.36.
        Valor = Math.Round(Valor, PlazasDecimales);
      }

      return Valor;
    }

  }
}
