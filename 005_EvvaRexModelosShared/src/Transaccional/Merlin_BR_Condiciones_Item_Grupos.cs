/*
 * Describes a group of pricing conditions identified by IntIdGrupoCondiciones, holding its
 * condition items and billing concepts as child collections. Of the members declared here, only
 * the id and StrDescripcionGrupo are left for SQLite-net to map; the collections and search
 * parameters are marked [Ignore].
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    // Clase correspondiente a "Grupos de condiciones" en la asignación de precios de la tabla Merlin_BR_Condiciones_Item_Grupos.
    public class Merlin_BR_Condiciones_Item_Grupos : BaseModel
    {
        /// <summary>
        /// Marked [Ignore], like the collections. Whether SQLite-net can map an
        /// interface-typed column depends on that library's handling.
        /// </summary>
        private IEasySearchParms _QuickSearchParms;
        [Ignore]
        public IEasySearchParms QuickSearchParms
        {
            get { return _QuickSearchParms; }
            set { SetProperty(ref _QuickSearchParms, value); }
        }

        /// <summary>
        /// Creates both collections empty so callers can add to them without a null check;
        /// QuickSearchParms still starts null.
        /// </summary>
        public Merlin_BR_Condiciones_Item_Grupos()
        {
            Merlin_BR_Condiciones_Item = new ObservableCollection<Merlin_BR_Condiciones_Item>();
            Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
        }

        /// <summary>
        /// Same key as Merlin_BR_Condiciones_Item.IntIdGrupoCondiciones; nothing in this class
        /// fills the item collection from it, so the collection holds only what callers add.
        /// </summary>
        private int _IntIdGrupoCondiciones;
        public int IntIdGrupoCondiciones
        {
            get { return _IntIdGrupoCondiciones; }
            set { SetProperty(ref _IntIdGrupoCondiciones, value); }
        }

        private string _StrDescripcionGrupo = default(string);
        public string StrDescripcionGrupo
        {
            get { return _StrDescripcionGrupo; }
            set { SetProperty(ref _StrDescripcionGrupo, value); }
        }

        /// <summary>
        /// Replacing a collection raises a change through SetProperty, while adding or removing
        /// items raises the ObservableCollection's own CollectionChanged.
        /// </summary>
        private ObservableCollection<Merlin_BR_Condiciones_Item> _Merlin_BR_Condiciones_Item;
        [Ignore]
        public virtual ObservableCollection<Merlin_BR_Condiciones_Item> Merlin_BR_Condiciones_Item
        {
            get => _Merlin_BR_Condiciones_Item;
            set => SetProperty(ref _Merlin_BR_Condiciones_Item, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        [Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }
    }
}
