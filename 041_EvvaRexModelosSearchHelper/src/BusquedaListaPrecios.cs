/*
 * Configures a search over Merlin_ListasPrecios and loads the chosen list by its int IntIdLista
 * key. The search can be limited to one list type through the WhereAdicional filter string. The
 * constructor sets that filter, and ProcesarTipoLista or ProcesarModulo can replace it later. Each
 * call overwrites the previous filter rather than adding to it.
 */
using System.Linq;

using EvvaRex.Modelos.Shared.Enums;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaListaPrecios : BusquedaBase
    {
        private Merlin_ListasPrecios _Lista;

        public BusquedaListaPrecios(EvvaRexEntities dbContext, TiposListaPrecios TipoLista)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_ListaPrecios;
            SearchField = "StrNombreLista";
            KeyField = "IntIdLista";
            SearchClass = ((EvvaRexEntities)db).Merlin_ListasPrecios.FirstOrDefault();
            ReturnType = typeof(Merlin_ListasPrecios);
            ProcesarTipoLista(TipoLista);
        }


        public void ProcesarModulo(Merlin_Modulos mod)
        {
            // Maps the module's DocMgr_TipoModulo to a price-list type and reuses the same filter
            // logic. A null mod throws NullReferenceException here.
            ProcesarTipoLista(EnumConverters.TipoModuloToTipoListaEnum(mod.DocMgr_TipoModulo));
        }

        public void ProcesarTipoLista(TiposListaPrecios TipoLista)
        {
            // Ninguna clears the filter so that no type restriction applies. Any other value
            // becomes an equality on its numeric enum value: a type whose value is 2 gives
            // "IntIdTipoLista=2".
            if (TipoLista == TiposListaPrecios.Ninguna)
                WhereAdicional = string.Empty;
            else
                WhereAdicional = string.Format("IntIdTipoLista={0}", (int)TipoLista);
        }

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            if (clave != null)
            {
                // clave must be a boxed int for this unboxing cast to succeed. FirstOrDefault
                // gives null when no list has that id.
                Lista = ((EvvaRexEntities)db).Merlin_ListasPrecios.Where(x => x.IntIdLista == (int)clave).FirstOrDefault();
                SelectedItem = Lista;
            }
        }

        public Merlin_ListasPrecios Lista
        {
            get { return _Lista; }
            set { SetProperty(ref _Lista, value); }
        }


    }
}
