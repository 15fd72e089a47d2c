/*
 * Searches the projects of one party by filtering Merlin_ProyectosDelCliente on NumIdContrato, and
 * lets the user create a new project from the typed text. ProcesarTercero sets both the filter and
 * TmpIdTercero, so the search and AddNew use the same id. The constructor calls ProcesarTercero,
 * so that id is set before any AddNew. SelectItem reloads the chosen project by its decimal key.
 */
using System;
using System.Linq;

using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaProyectoCliente : BusquedaBase
    {
        private Merlin_ProyectosDelCliente _Proyecto;

        /// <summary>
        /// Holds the id last passed to ProcesarTercero. AddNew writes it into NumIdContrato of each
        /// project it creates.
        /// </summary>
        private decimal TmpIdTercero { get; set; }

        public BusquedaProyectoCliente(EvvaRexEntities dbContext, decimal IdTercero)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_ProyectoRed;
            SearchField = "StrDescripcion";
            KeyField = "NumIdProyectoCliente";
            // SearchClass gets a new, unsaved instance here rather than a row read from the
            // database.
            SearchClass = new Merlin_ProyectosDelCliente();
            ReturnType = typeof(Merlin_ProyectosDelCliente);
            ProcesarTercero(IdTercero);
            CanAddNew = true;
        }

        public void ProcesarTercero(decimal IdTercero)
        {
            // For IdTercero 77 the filter becomes "NumIdContrato = 77". A later call replaces that
            // filter.
            WhereAdicional = string.Format("NumIdContrato = {0}", IdTercero);
            TmpIdTercero = IdTercero;
        }
        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            Proyecto = clave == null ? null : ((EvvaRexEntities)db).Merlin_ProyectosDelCliente.Where(x => x.NumIdProyectoCliente == (decimal)clave).FirstOrDefault();
            SelectedItem = Proyecto;
        }

        /// <summary>
        /// Agrega un nuevo proyecto del tercero actual a la base de datos.
        /// </summary>
        /// <param name="Filtro">Descripcion del nuevo proyecto.</param>
        public override void AddNew(string Filtro)
        {
            // The insert goes through the context returned by Credentials.Db, not through db. That
            // context is disposed when the using block ends.
            using (EvvaRexEntities dbContext = Credentials.Db)
            {
                try
                {
                    Merlin_ProyectosDelCliente Proy = new Merlin_ProyectosDelCliente();
                    Proy.NumIdContrato = TmpIdTercero;
                    Proy.StrDescripcion = Filtro;
                    Proy.StrDireccion = string.Empty;
                    Proy.BitEnviarFactura = false;
                    Proy.StrUsuarioCrea = Credentials.usuario;
                    Proy.DatFechaCrea = DateTime.Now.ToString().Substring(0, 10);
                    // Marking the entity as Added makes SaveChanges insert it as a new row.
                    dbContext.Entry(Proy).State = System.Data.Entity.EntityState.Added;
                    dbContext.SaveChanges();
                }
                catch (Exception e)
                {
                    string err = e.Message;
                    // throw; rethrows the original exception with its stack trace, so the caller
                    // still sees the failed save.
                    throw;
                }
            }
        }

        // Campos que Genera la Busqueda
        public Merlin_ProyectosDelCliente Proyecto
        {
            get { return _Proyecto; }
            set { SetProperty(ref _Proyecto, value); }

        }

    }
}
