/*
 * Searches billing document headers by their string id, optionally limited to one module through
 * an extra where clause, and resolves a chosen id to its header row for SelectedItem.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Recursos.Imagenes;
using System.Linq;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
  public class BusqDocumento : BusquedaBase
  {
    #region CONSTRUCTOR
    public BusqDocumento(EvvaRexEntities dbContext, Modules module)
    {
      db = dbContext;
      SearchField = "StrIdDocumento";
      KeyField = "StrIdDocumento";
      SearchClass = Credentials.Db.Merlin_MovimientoDocumentosFacturacion_Enc.FirstOrDefault();
      ReturnType = typeof(Merlin_MovimientoDocumentosFacturacion_Enc);
      ImageSource = Imagenes.IMG_Documentos;

      ProcesarModulo(module);
    }

    public void ProcesarModulo(Modules module)
    {
      // Ninguno means no module filter; otherwise the enum's numeric value is inlined, so a module
      // valued 3 yields " IntIdModulo = 3 ".
      if (module == Modules.Ninguno)
        WhereAdicional = string.Empty;
      else
        WhereAdicional = string.Format(" IntIdModulo = {0} ", (int)module);
    }
    #endregion

    #region ATRIBUTOS
    private Merlin_MovimientoDocumentosFacturacion_Enc _Documento;
    #endregion

    #region METODOS
    /// <summary>
    /// With no CallerMemberName here, a caller omitting MetodoLLama passes an empty string, so the
    /// base reloads ISelectedItem through its raw SQL lookup.
    /// </summary>
    public override void SelectItem(object clave, string MetodoLLama = "")
    {
      base.SelectItem(clave, MetodoLLama);
      Documento = ((EvvaRexEntities)db).Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == (string)clave).FirstOrDefault();

      SelectedItem = Documento;
    }
    #endregion

    #region PROPIEDADES
    public Merlin_MovimientoDocumentosFacturacion_Enc Documento
    {
      get { return _Documento; }
      set { SetProperty(ref _Documento, value); }
    }
    #endregion
  }
}
