/*
 * Lookup over archived files. Matching uses the Merlin_vw_ArchivosExtenciones view of the files
 * context, optionally limited to one extension. SelectItem loads the full Merlin_Archivos row by
 * its string key and publishes it as SelectedItem.
 */
using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Shared.Archivos;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Transaccional;
using System.Data.Entity;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaArchivos : BusquedaBase
    {
        private Merlin_Archivos _Archivo;
        public BusquedaArchivos(string extencion)
        {
            db = Credentials.DbArchivos;
            ImageSource = Imagenes.IMG_ArchivoArchivar;
            SearchField = "StrNombre";
            KeyField = "IntIdArchivo";
            SearchClass = Credentials.DbArchivos.Merlin_vw_ArchivosExtenciones.FirstOrDefault();
            // Empty or whitespace input means no extra filter; otherwise single quotes are
            // doubled, so pdf gives " Extencion = 'pdf'".
            if (string.IsNullOrEmpty(extencion) || string.IsNullOrWhiteSpace(extencion))
                WhereAdicional = string.Empty;
            else
                WhereAdicional = " Extencion = '" + extencion.Replace("'", "''") + "'";
        }

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);

            // The key must be a boxed string, since it is cast to string inside the query;
            // SelectedItem is assigned after Archivo in both branches.
            if (clave != null)
                Archivo = ((EvvaRexArchivosEntities)db).Merlin_Archivos.Where(x => x.IntIdArchivo == (string)clave).FirstOrDefault();
            else
                Archivo = null;

            SelectedItem = Archivo;
        }

        public Merlin_Archivos Archivo { 
            get => _Archivo; 
            set => SetProperty(ref _Archivo, value); 
        }
    }
}
