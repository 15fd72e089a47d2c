/*
 * Describes a tag group: its name, flags, reference table and the tags that belong to it. It also
 * carries an expected count, a current count, a multiplicity text and a list of selected tags. All
 * setters store through BaseModel's SetProperty. The two relation collections are created empty by
 * the constructor and kept out of SQLite storage. NombreGrupo is not read from its own field but
 * derived from NombreGrupoTag on every read.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using Serilog.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_GrupoTag : BaseModel
    {
        /// <summary>
        /// CantidadEsperada and CantidadActual are plain counters; nothing in this class compares
        /// them or keeps one within the other.
        /// </summary>
        private int _CantidadEsperada;
        /// <summary>
        /// De 0 a muchos, de 1 a muchos etc
        /// </summary>
        private string _Multiplicidad;

        private int _CantidadActual;

        /// <summary>
        /// A plain List that the constructor leaves null. Only replacing the whole list goes
        /// through SetProperty; Add or Remove on it do not.
        /// </summary>
        private List<EvvaRex_Tags> _EtiquetasSeleccionadas;

        public int CantidadEsperada
        {
            get
            {
                return _CantidadEsperada;
            }

            set
            {
                SetProperty(ref _CantidadEsperada , value);
            }
        }

        public string Multiplicidad
        {
            get
            {
                return _Multiplicidad;
            }

            set
            {SetProperty(ref _Multiplicidad , value);
            }
        }

        public int CantidadActual
        {
            get
            {
                return _CantidadActual;
            }

            set
            {
                SetProperty(ref _CantidadActual , value);
            }
        }

        public List<EvvaRex_Tags> EtiquetasSeleccionadas 
        { 
            get => _EtiquetasSeleccionadas; 
            set => SetProperty(ref _EtiquetasSeleccionadas, value); 
        }

        private string _NombreGrupo;
        public string NombreGrupo
        {
            // The getter ignores _NombreGrupo and returns NombreGrupoTag passed through the
            // UpperSeparatedToSpaceSeparated extension, so its value follows NombreGrupoTag.
            get 
            {
                return NombreGrupoTag.UpperSeparatedToSpaceSeparated();
            }
            set => SetProperty(ref _NombreGrupo, value);
        }

        /// <summary>
        /// Both relation collections start empty rather than null. EtiquetasSeleccionadas is not
        /// set here.
        /// </summary>
        public EvvaRex_GrupoTag() {
			this.EvvaRex_Tags_GruposEntidad = new ObservableCollection<EvvaRex_Tags_GruposEntidad>();
			this.EvvaRex_Tags = new ObservableCollection<EvvaRex_Tags>();
		}

		int _IdGrupoTag;
		public int IdGrupoTag
		{
			get { return _IdGrupoTag; }
			set { SetProperty(ref this._IdGrupoTag, value,"IdGrupoTag"); }
		}

		string _NombreGrupoTag;
		public string NombreGrupoTag
		{
			get { return _NombreGrupoTag; }
			set { SetProperty(ref this._NombreGrupoTag, value,"NombreGrupoTag"); }
		}

		bool _IsMeta;
		public bool IsMeta
		{
			get { return _IsMeta; }
			set { SetProperty(ref this._IsMeta, value,"IsMeta"); }
		}

		/// <summary>
		/// Nullable, so a group with no tag is null rather than 0.
		/// </summary>
		int? _IdTag;
		public int? IdTag
		{
			get { return _IdTag; }
			set { SetProperty(ref this._IdTag, value,"IdTag"); }
		}

		bool _CanUserAddNew;
		public bool CanUserAddNew
		{
			get { return _CanUserAddNew; }
			set { SetProperty(ref this._CanUserAddNew, value,"CanUserAddNew"); }
		}

		string _ReferenceTable;
		public string ReferenceTable
		{
			get { return _ReferenceTable; }
			set { SetProperty(ref this._ReferenceTable, value,"ReferenceTable"); }
		}

		bool _GenerarConstates;
		public bool GenerarConstates
		{
			get { return _GenerarConstates; }
			set { SetProperty(ref this._GenerarConstates, value,"GenerarConstates"); }
		}

		ObservableCollection<EvvaRex_Tags_GruposEntidad> _EvvaRex_Tags_GruposEntidad;
		/// <summary>
		/// Written as SQLite.Ignore because this file does not import the SQLite namespace; the
		/// attribute keeps both collections out of the table mapping.
		/// </summary>
		[SQLite.Ignore]
		public virtual ObservableCollection<EvvaRex_Tags_GruposEntidad> EvvaRex_Tags_GruposEntidad
		{
			get { return _EvvaRex_Tags_GruposEntidad; }
			set { SetProperty(ref this._EvvaRex_Tags_GruposEntidad, value,"EvvaRex_Tags_GruposEntidad"); }
		}

		ObservableCollection<EvvaRex_Tags> _EvvaRex_Tags;
		[SQLite.Ignore]
		public virtual ObservableCollection<EvvaRex_Tags> EvvaRex_Tags
		{
			get { return _EvvaRex_Tags; }
			set { SetProperty(ref this._EvvaRex_Tags, value,"EvvaRex_Tags"); }
		}

		/// <summary>
		/// These shorter properties leave the property name to SetProperty instead of passing it as
		/// a literal.
		/// </summary>
		private int _NumModuloAsociado;
		public int NumModuloAsociado { get => _NumModuloAsociado; set => SetProperty(ref _NumModuloAsociado, value); }
		private int _IntestadoTag;
		public int IntestadoTag { get => _IntestadoTag; set => SetProperty(ref _IntestadoTag, value); }
		private int _NumGrupoControl;
		public int NumGrupoControl { get => _NumGrupoControl; set => SetProperty(ref _NumGrupoControl, value); }
    }
}
