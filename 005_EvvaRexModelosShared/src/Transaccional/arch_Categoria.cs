/*
 * Models a category with description, format id, several boolean options, creator audit data, an
 * optional task number, and a collection of scenario headers. The constructor creates that
 * collection so a new instance starts with an empty list instead of null. The collection carries
 * the sqlite-net Ignore attribute, so it is neither saved nor loaded with the row and must be
 * filled by other code.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.arch_Categoria
	public class arch_Categoria: BaseModel
	{
		/// <summary>
		/// Assigning through the property runs SetProperty once during construction, so any
		/// behaviour that helper has also applies to this first assignment.
		/// </summary>
		public arch_Categoria()
		{
			arch_EscenariosEncabezado = new ObservableCollection<arch_EscenariosEncabezado>();
		}

		private decimal _CatId;

		public decimal CatId { get { return _CatId; } set { SetProperty(ref _CatId, value, nameof(CatId)); } }

		private string _CatDescripcion;

		public string CatDescripcion { get { return _CatDescripcion; } set { SetProperty(ref _CatDescripcion, value, nameof(CatDescripcion)); } }

		/// <summary>
		/// A short like FteTamanoNombreArchivo in the source-file header, so values are limited to
		/// the Int16 range.
		/// </summary>
		private short _CatIdFormato;

		public short CatIdFormato { get { return _CatIdFormato; } set { SetProperty(ref _CatIdFormato, value, nameof(CatIdFormato)); } }

		private bool _CatDistinct;

		public bool CatDistinct { get { return _CatDistinct; } set { SetProperty(ref _CatDistinct, value, nameof(CatDistinct)); } }

		private bool _CatGeneraUbicacion;

		public bool CatGeneraUbicacion { get { return _CatGeneraUbicacion; } set { SetProperty(ref _CatGeneraUbicacion, value, nameof(CatGeneraUbicacion)); } }

		private DateTime _CatFechaCrea;

		public DateTime CatFechaCrea { get { return _CatFechaCrea; } set { SetProperty(ref _CatFechaCrea, value, nameof(CatFechaCrea)); } }

		private string _CatUsuario;

		public string CatUsuario { get { return _CatUsuario; } set { SetProperty(ref _CatUsuario, value, nameof(CatUsuario)); } }

		private bool _CatDelimitedCleanUp;

		public bool CatDelimitedCleanUp { get { return _CatDelimitedCleanUp; } set { SetProperty(ref _CatDelimitedCleanUp, value, nameof(CatDelimitedCleanUp)); } }

		/// <summary>
		/// Nullable, so "no task" is null rather than 0.
		/// </summary>
		private int? _TareaGenerarPlano;

		public int? TareaGenerarPlano { get { return _TareaGenerarPlano; } set { SetProperty(ref _TareaGenerarPlano, value, nameof(TareaGenerarPlano)); } }

		/// <summary>
		/// The public setter can replace the collection with another instance or with null, so code
		/// that adds items should not assume the constructor's list is still in place.
		/// </summary>
		private ObservableCollection<arch_EscenariosEncabezado> _arch_EscenariosEncabezado;
		[Ignore]
		public virtual ObservableCollection<arch_EscenariosEncabezado> arch_EscenariosEncabezado { get { return _arch_EscenariosEncabezado; } set { SetProperty(ref _arch_EscenariosEncabezado, value, nameof(arch_EscenariosEncabezado)); } }
	}
}
