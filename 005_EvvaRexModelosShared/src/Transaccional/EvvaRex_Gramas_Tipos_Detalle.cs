/*
 * Holds one detail row of a grama type and also serves it as an IPieza. Id is only a second name
 * for Nombre. Superficies is built on first read from the related piece type's part list. Simbolos
 * is created empty on first read. The scalar columns and the [Ignore] relation references each
 * store into a backing field through BaseModel's SetProperty. Relation objects other than the
 * movement list are null until the caller assigns them.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Gramas_Tipos_Detalle : BaseModel , IPieza
    {
        ObservableCollection<ISuperficie> _Superficies;

        ObservableCollection<ISimbolo> _Simbolos;

        /// <summary>
        /// Id has no storage of its own: setting Id = "A" writes Nombre, and reading either
        /// property then returns "A".
        /// </summary>
        public string Id
        {
            get
            {
                return Nombre;
            }

            set
            {
                Nombre = value;
            }
        }

        public ObservableCollection<ISuperficie> Superficies
        {
            get
            {
                // The first read builds the list from the related piece type, so
                // EvvaRex_Gramas_Piezas_Tipos must be set before then or this throws; the list is
                // cached afterwards and won't follow later changes to that relation.
                if (_Superficies == null)
                    _Superficies = new ObservableCollection<ISuperficie>
                        (EvvaRex_Gramas_Piezas_Tipos.EvvaRex_Gramas_Partes_Tipos.Cast<ISuperficie>().ToList());
                return _Superficies;
            }
            set { SetProperty(ref _Superficies , value); }
        }

        public bool ModoSelectorSuperficies
        {
            get { return _ModoSelectorSuperficies; }
            set { SetProperty( ref _ModoSelectorSuperficies, value); }
        }

        public int TipoPieza
        {
            get { return _TipoPieza; }
            set { SetProperty( ref _TipoPieza, value); }
        }

        public ObservableCollection<ISimbolo> Simbolos 
        {
            // Reading never returns null: a missing or null-assigned list is replaced by a new
            // empty collection.
            get { if(_Simbolos == null)
                    _Simbolos = new ObservableCollection<ISimbolo>();
                return _Simbolos;  
            }
            set { SetProperty(ref _Simbolos , value);}
        }

        /// <summary>
        /// New instances start with ModoSelectorSuperficies true and TipoPieza 1, not the type
        /// defaults false and 0.
        /// </summary>
        bool _ModoSelectorSuperficies = true;

        int _TipoPieza = 1;

        /// <summary>
        /// Constructor principal
        /// </summary>
        public EvvaRex_Gramas_Tipos_Detalle()
		{
			// Only the movement list is created here; Superficies and Simbolos are left null on
			// purpose so their getters fill them lazily.
			this.EvvaRex_Gramas_Movimiento = new ObservableCollection<EvvaRex_Gramas_Movimiento>();
		}

		decimal _IdTipoGrama;
		public decimal IdTipoGrama
		{
			get { return _IdTipoGrama; }
			// These setters pass their property name as a string literal, unlike the ones above;
			// keep each literal equal to the property name when renaming.
			set { SetProperty(ref this._IdTipoGrama, value,"IdTipoGrama"); }
		}

		decimal _TipoPiezaId;
		public decimal TipoPiezaId
		{
			get { return _TipoPiezaId; }
			set { SetProperty(ref this._TipoPiezaId, value,"TipoPiezaId"); }
		}

		decimal _GramaPiezaId;
		public decimal GramaPiezaId
		{
			get { return _GramaPiezaId; }
			set { SetProperty(ref this._GramaPiezaId, value,"GramaPiezaId"); }
		}

		int _Orden;
		public int Orden
		{
			get { return _Orden; }
			set { SetProperty(ref this._Orden, value,"Orden"); }
		}

		string _Nombre;
		public string Nombre
		{
			get { return _Nombre; }
			set { SetProperty(ref this._Nombre, value,"Nombre"); }
		}

		ObservableCollection<EvvaRex_Gramas_Movimiento> _EvvaRex_Gramas_Movimiento;
		/// <summary>
		/// SQLite's Ignore keeps this relation and the two below out of the table mapping, so they
		/// are never loaded or saved with the row.
		/// </summary>
		[Ignore]
		public virtual ObservableCollection<EvvaRex_Gramas_Movimiento> EvvaRex_Gramas_Movimiento
		{
			get { return _EvvaRex_Gramas_Movimiento; }
			set { SetProperty(ref this._EvvaRex_Gramas_Movimiento, value,"EvvaRex_Gramas_Movimiento"); }
		}

		EvvaRex_Gramas_Piezas_Tipos _EvvaRex_Gramas_Piezas_Tipos;
		[Ignore]
		public virtual EvvaRex_Gramas_Piezas_Tipos EvvaRex_Gramas_Piezas_Tipos
		{
			get { return _EvvaRex_Gramas_Piezas_Tipos; }
			set { SetProperty(ref this._EvvaRex_Gramas_Piezas_Tipos, value,"EvvaRex_Gramas_Piezas_Tipos"); }
		}

		EvvaRex_Gramas_Tipos _EvvaRex_Gramas_Tipos;
		[Ignore]
		public virtual EvvaRex_Gramas_Tipos EvvaRex_Gramas_Tipos
		{
			get { return _EvvaRex_Gramas_Tipos; }
			set { SetProperty(ref this._EvvaRex_Gramas_Tipos, value,"EvvaRex_Gramas_Tipos"); }
		}

    }
}
