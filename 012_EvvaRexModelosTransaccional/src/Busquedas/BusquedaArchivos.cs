/*
 * Searches stored files by name in the files context, optionally limited to one extension, and
 * resolves a chosen key to its Merlin_Archivos row, which becomes SelectedItem; a null key clears
 * both.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using EvvaRex.Common;
using EvvaRex.Common.Interfaces;
using EvvaRex.Common.Extensions;
using EvvaRex.Common.Enums;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Recursos.Imagenes;
using EvvaRex.Modelos.Archivos;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
  public class BusquedaArchivos : BusquedaBase
  {
    public BusquedaArchivos(string extencion)
    {
      db = Credentials.DbArchivos;

      ImageSource = Imagenes.IMG_ArchivoArchivar;
      SearchField = "StrNombre";
      KeyField = "IntIdArchivo";
      // SearchClass is a row of the extension view, so the base's raw SQL key lookup uses that
      // row's runtime type, while Archivo below is read from Merlin_Archivos.
      SearchClass = Credentials.DbArchivos.Merlin_vw_ArchivosExtenciones.FirstOrDefault();

      if (string.IsNullOrEmpty(extencion) || string.IsNullOrWhiteSpace(extencion))
        WhereAdicional = string.Empty;
      else
        WhereAdicional = string.Format(" Extencion = '{0}'", extencion.Replace("'", "''"));
    }

    #region ATRIBUTOS
    private Merlin_Archivos _Archivo;
    #endregion

    #region METODOS
    public override void SelectItem(object clave, [System.Runtime.CompilerServices.CallerMemberName] string MetodoLLama = "")
    {
      base.SelectItem(clave, MetodoLLama);

      if (clave != null)
        Archivo = ((EvvaRexArchivosEntities)db).Merlin_Archivos.Where(x => x.IntIdArchivo == (string)clave).FirstOrDefault();
      else
        Archivo = null;
      

      SelectedItem = Archivo;
    }
    #endregion

    #region PROPIEDADES
    public Merlin_Archivos Archivo
    {
      get { return _Archivo; }
      set { SetProperty <Merlin_Archivos> (ref _Archivo, value); }
    }
    #endregion
  }
}
