/*
 * Lets a search control pick a cost centre by name: the constructor points the shared search logic
 * at the cost-centre table, and SelectItem turns a chosen integer key into its row, published as
 * CCostosSeleccionado and then as SelectedItem.
 */
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using EvvaRex.Modelos.Shared.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
  public class BusqCentrosCostos : BusquedaBase
  {
    #region CONSTRUCTOR
    public BusqCentrosCostos(EvvaRexEntities dbContext)
    {
      db = dbContext;
      SearchField = "StrNombreCentroDeCostos";
      KeyField = "IntIdCentroDeCostos";
      // The base only uses this row's runtime type, for db.Set and as the table name in its raw
      // SQL key lookup.
      SearchClass = Credentials.Db.Merlin_ParametrosEmpresa_CentrosDeCosto.FirstOrDefault();
      ReturnType = typeof(Merlin_ParametrosEmpresa_CentrosDeCosto);
      ImageSource = Imagenes.IMG_CantidadContarAbaco;     
    }
    #endregion

    #region ATRIBUTOS
    private Merlin_ParametrosEmpresa_CentrosDeCosto _CCostosSeleccionado;
    #endregion

    #region METODOS
    public override void SelectItem(object clave, [System.Runtime.CompilerServices.CallerMemberName] string MetodoLLama = "")
    {
      base.SelectItem(clave, MetodoLLama);
      if(clave!=null)
        CCostosSeleccionado = ((EvvaRexEntities)db).Merlin_ParametrosEmpresa_CentrosDeCosto.Where(x => x.IntIdCentroDeCostos == (int)clave).FirstOrDefault();
      else
        CCostosSeleccionado = null;

      SelectedItem = CCostosSeleccionado;
    }
    #endregion

    #region PROPIEDADES
    public Merlin_ParametrosEmpresa_CentrosDeCosto CCostosSeleccionado
    {
      get { return _CCostosSeleccionado; }
      set { SetProperty(ref _CCostosSeleccionado, value); }
    }
    #endregion
  }
}
