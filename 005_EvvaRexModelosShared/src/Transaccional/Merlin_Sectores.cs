/*
 * Sector row that also serves as a search item through ISearchable, returning its sector id as Key
 * and its name as DisplayField. Both are read-through properties whose setters discard values. It
 * links to a price list by NumIdListaPrecios and to a sub-zone by NumIdSubZona, with an
 * SQLite-ignored object reference beside each id. A contract collection starts empty in the
 * constructor. The row keeps the creating and modifying user and time, and only the modification
 * time is nullable.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Sectores : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaSector).
        public object Key { get => NumIdSector; set { } }
        /// <summary>
        /// Reads StrNombreSector on every call, so a renamed sector shows its new name; Key
        /// likewise boxes the decimal id on each read.
        /// </summary>
        public string DisplayField { get => StrNombreSector; set { } }
        private decimal _NumIdSector;
        public decimal NumIdSector
        {
            get => _NumIdSector;
            set => SetProperty(ref _NumIdSector, value);
        }

        private string _StrNombreSector;
        public string StrNombreSector
        {
            get => _StrNombreSector;
            set => SetProperty(ref _StrNombreSector, value);
        }

        /// <summary>
        /// This id is an int while the other ids here are decimal, and Merlin_ListasPrecios is not
        /// updated when it changes.
        /// </summary>
        private int _NumIdListaPrecios;
        public int NumIdListaPrecios
        {
            get => _NumIdListaPrecios;
            set => SetProperty(ref _NumIdListaPrecios, value);
        }

        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DatFechaActivacionTarifa;
        public DateTime DatFechaActivacionTarifa
        {
            get => _DatFechaActivacionTarifa;
            set => SetProperty(ref _DatFechaActivacionTarifa, value);
        }

        private string _StrUsuariocrea;
        public string StrUsuariocrea
        {
            get => _StrUsuariocrea;
            set => SetProperty(ref _StrUsuariocrea, value);
        }

        private DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }

        private string _StrUsuariomodifica;
        public string StrUsuariomodifica
        {
            get => _StrUsuariomodifica;
            set => SetProperty(ref _StrUsuariomodifica, value);
        }

        /// <summary>
        /// Nullable, unlike DatFechaCrea, so a row never modified can hold null here while the
        /// creation time always has a value, possibly DateTime.MinValue.
        /// </summary>
        private DateTime? _DatfechaModifica;
        public DateTime? DatfechaModifica
        {
            get => _DatfechaModifica;
            set => SetProperty(ref _DatfechaModifica, value);
        }

        /// <summary>
        /// Same name as the sub-zone id in Merlin_Sectores_SubZonas, whose Merlin_Sectores
        /// collection lists sectors from the other side.
        /// </summary>
        private decimal _NumIdSubZona;
        public decimal NumIdSubZona
        {
            get => _NumIdSubZona;
            set => SetProperty(ref _NumIdSubZona, value);
        }

        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        /// <summary>
        /// Object references are ignored by the mapping, so only the id columns are stored, and
        /// nothing here keeps them in step.
        /// </summary>
        private Merlin_ListasPrecios _Merlin_ListasPrecios;
        [SQLite.Ignore()]
        public virtual Merlin_ListasPrecios Merlin_ListasPrecios
        {
            get => _Merlin_ListasPrecios;
            set => SetProperty(ref _Merlin_ListasPrecios, value);
        }

        private Merlin_Sectores_SubZonas _Merlin_Sectores_SubZonas;
        [SQLite.Ignore()]
        public virtual Merlin_Sectores_SubZonas Merlin_Sectores_SubZonas
        {
            get => _Merlin_Sectores_SubZonas;
            set => SetProperty(ref _Merlin_Sectores_SubZonas, value);
        }

        /// <summary>
        /// Only the contract collection is created; Merlin_ListasPrecios and
        /// Merlin_Sectores_SubZonas stay null until assigned.
        /// </summary>
        public Merlin_Sectores()
        {
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
        }
    }
}
