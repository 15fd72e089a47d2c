/*
 * Collects Reporting Services ReportParameter objects, single- or multi-valued, into a list that
 * is created lazily on the first add.
 */
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;

namespace EvvaRex.ReportsHelper
{
  public class ParametrosHelper
  {
    public const string IdDocumento = "StrIdDocumento";
    public const string DataSource = "DataSource";
    public List<ReportParameter> Parametros { get; set; }

    public ParametrosHelper()
    {
    }

    public ParametrosHelper( string idParm, string valParm )
    {
      this.AddParm( idParm, valParm );
    }

    public ParametrosHelper( string idParm, string[] valsParm )
    {
      this.AddParm( idParm, valsParm );
    }

    public void AddParm( string idParm, string valParm )
    {
      check();
      Parametros.Add( new ReportParameter( idParm, valParm ) );
    }

    public void AddParm( string idParm, string[] valsParm )
    {
      check();
      Parametros.Add( new ReportParameter( idParm, valsParm ) );
    }

    /// <summary>
    /// Called before every add. A helper built with the parameterless constructor keeps Parametros
    /// null until this runs.
    /// </summary>
    public void check()
    {
      if( this.Parametros == null ) this.Parametros = new List<ReportParameter>();
    }
  }
}
