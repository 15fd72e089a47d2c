/*
 * Describes a job position for the NM module: description, base salary and its unit, a risk-level
 * key, a category and an active flag. Alongside these are the related unit, risk-level, contract
 * and account-concept objects. Every relation, plus the NivelesDeRiesgo choice list, carries
 * [Ignore] and is not stored with the row. The constructor creates only the contracts and
 * account-concept collections, so the others stay null until set.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_Cargos : BaseModel
    {
		/// <summary>
		/// Like the relation lists below, this property is not stored with the row, and the
		/// constructor leaves it null, so it must be filled before it is bound to a view.
		/// </summary>
		private ObservableCollection<EvvaRex_NM_NivelesDeRiesgoLaboral> _NivelesDeRiesgo;
		/// <summary>
		/// Unlike the relation properties, this one is not virtual.
		/// </summary>
		[Ignore]
		public ObservableCollection<EvvaRex_NM_NivelesDeRiesgoLaboral> NivelesDeRiesgo
		{
			get { return _NivelesDeRiesgo; }
			set { SetProperty(ref _NivelesDeRiesgo, value); }
		}

		/// <summary>
		/// NivelesDeRiesgo, Merlin_UnidadesDeMedida and EvvaRex_NM_NivelesDeRiesgoLaboral are not
		/// created here and read as null on a new instance.
		/// </summary>
		public EvvaRex_NM_Cargos() {
			this.EvvaRex_NM_Contratos = new ObservableCollection<EvvaRex_NM_Contratos>();
			this.EvvaRex_NM_CuentasCargoConcepto = new ObservableCollection<EvvaRex_NM_CuentasCargoConcepto>();
		}

		int _Id;
		public int Id
		{
			get { return _Id; }
			set { SetProperty(ref this._Id, value,"Id"); }
		}

		string _Descripcion;
		public string Descripcion
		{
			get { return _Descripcion; }
			set { SetProperty(ref this._Descripcion, value,"Descripcion"); }
		}

		decimal _SalarioBasico;
		public decimal SalarioBasico
		{
			get { return _SalarioBasico; }
			set { SetProperty(ref this._SalarioBasico, value,"SalarioBasico"); }
		}

		/// <summary>
		/// UmSalarioBasico is stored apart from Merlin_UnidadesDeMedida; changing one does not
		/// update the other.
		/// </summary>
		int _UmSalarioBasico;
		public int UmSalarioBasico
		{
			get { return _UmSalarioBasico; }
			set { SetProperty(ref this._UmSalarioBasico, value,"UmSalarioBasico"); }
		}

		/// <summary>
		/// Same for IdNivelDeRiesgo and the EvvaRex_NM_NivelesDeRiesgoLaboral object: for example,
		/// setting IdNivelDeRiesgo to 3 leaves any assigned risk-level object as it was.
		/// </summary>
		int _IdNivelDeRiesgo;
		public int IdNivelDeRiesgo
		{
			get { return _IdNivelDeRiesgo; }
			set { SetProperty(ref this._IdNivelDeRiesgo, value,"IdNivelDeRiesgo"); }
		}

		Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;
		[Ignore]
		public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida
		{
			get { return _Merlin_UnidadesDeMedida; }
			set { SetProperty(ref this._Merlin_UnidadesDeMedida, value,"Merlin_UnidadesDeMedida"); }
		}

		ObservableCollection<EvvaRex_NM_Contratos> _EvvaRex_NM_Contratos;
		[Ignore]
		public virtual ObservableCollection<EvvaRex_NM_Contratos> EvvaRex_NM_Contratos
		{
			get { return _EvvaRex_NM_Contratos; }
			set { SetProperty(ref this._EvvaRex_NM_Contratos, value,"EvvaRex_NM_Contratos"); }
		}

		EvvaRex_NM_NivelesDeRiesgoLaboral _EvvaRex_NM_NivelesDeRiesgoLaboral;
		[Ignore]
		public virtual EvvaRex_NM_NivelesDeRiesgoLaboral EvvaRex_NM_NivelesDeRiesgoLaboral
		{
			get { return _EvvaRex_NM_NivelesDeRiesgoLaboral; }
			set { SetProperty(ref this._EvvaRex_NM_NivelesDeRiesgoLaboral, value,"EvvaRex_NM_NivelesDeRiesgoLaboral"); }
		}

		ObservableCollection<EvvaRex_NM_CuentasCargoConcepto> _EvvaRex_NM_CuentasCargoConcepto;
		[Ignore]
		public virtual ObservableCollection<EvvaRex_NM_CuentasCargoConcepto> EvvaRex_NM_CuentasCargoConcepto
		{
			get { return _EvvaRex_NM_CuentasCargoConcepto; }
			set { SetProperty(ref this._EvvaRex_NM_CuentasCargoConcepto, value,"EvvaRex_NM_CuentasCargoConcepto"); }
		}

        private int _Categoria;
        public int Categoria
        {
            get => _Categoria;
            set => SetProperty(ref _Categoria, value);
        }

        /// <summary>
        /// A new position starts with Activo false and Categoria 0 until set.
        /// </summary>
        private bool _Activo;
        public bool Activo
        {
            get => _Activo;
            set => SetProperty(ref _Activo, value);
        }
    }
}
