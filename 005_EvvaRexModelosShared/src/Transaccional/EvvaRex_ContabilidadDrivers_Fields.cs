/*
 * Row model for one column of a driver's output. It records where the value comes from
 * (FieldSourceType with FieldSource), its header, its position and sort values, and number and
 * text formatting settings. The scalar properties are stored columns. The three navigation
 * properties are marked SQLite.Ignore, so sqlite-net skips them and they hold only the objects a
 * caller attaches. Every setter goes through BaseModel.SetProperty rather than writing the field
 * directly, and a new property should do the same.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_ContabilidadDrivers_Fields : BaseModel
	{
		/// <summary>
		/// The key is decimal while the foreign keys IdDriver and IdOrigen are int, so keep those
		/// types when matching rows against the driver and origin models.
		/// </summary>
		private decimal _Id;
		private int _IdDriver;
		private int _IdOrigen;
		private int _Orden;
		private int _FieldSourceType;
		private string _FieldSource;
		private string _FieldHeader;
		private int _DecimalPlaces;
		private int _Length;
		private bool _AddDecimalPoint;
		private string _FieldType;
		private int _OrderBy;
		private string _Format;
		private bool _TreatZeroAsNull;
		/// <summary>
		/// As a byte, ExcelDataType is limited to 0–255, and a larger code would not fit without
		/// changing the type and its column.
		/// </summary>
		private byte _ExcelDataType;
		/// <summary>
		/// These navigation fields sit beside IdDriver and IdOrigen, but each setter stores only
		/// its own field, so nothing in this class keeps an object and its matching id in step.
		/// </summary>
		private EvvaRex_ContabilidadDrivers _EvvaRex_ContabilidadDrivers;
		private EvvaRex_ContabilidadDrivers_Fields_Origen _EvvaRex_ContabilidadDrivers_Fields_Origen;
		private EvvaRex_Tags _EvvaRex_Tags;

		public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }
		public int IdDriver { get => _IdDriver; set => SetProperty(ref _IdDriver, value); }
		public int IdOrigen { get => _IdOrigen; set => SetProperty(ref _IdOrigen, value); }
		public int Orden { get => _Orden; set => SetProperty(ref _Orden, value); }
		public int FieldSourceType { get => _FieldSourceType; set => SetProperty(ref _FieldSourceType, value); }
		public string FieldSource { get => _FieldSource; set => SetProperty(ref _FieldSource, value); }
		public string FieldHeader { get => _FieldHeader; set => SetProperty(ref _FieldHeader, value); }
		public int DecimalPlaces { get => _DecimalPlaces; set => SetProperty(ref _DecimalPlaces, value); }
		public int Length { get => _Length; set => SetProperty(ref _Length, value); }
		public bool AddDecimalPoint { get => _AddDecimalPoint; set => SetProperty(ref _AddDecimalPoint, value); }
		public string FieldType { get => _FieldType; set => SetProperty(ref _FieldType, value); }
		public int OrderBy { get => _OrderBy; set => SetProperty(ref _OrderBy, value); }
		public string Format { get => _Format; set => SetProperty(ref _Format, value); }
		public bool TreatZeroAsNull { get => _TreatZeroAsNull; set => SetProperty(ref _TreatZeroAsNull, value); }
		public byte ExcelDataType { get => _ExcelDataType; set => SetProperty(ref _ExcelDataType, value); }

		/// <summary>
		/// SQLite.Ignore keeps this object out of the table mapping, so it is neither saved nor
		/// read back with the row.
		/// </summary>
		[SQLite.Ignore]
		public virtual EvvaRex_ContabilidadDrivers EvvaRex_ContabilidadDrivers { get => _EvvaRex_ContabilidadDrivers; set => SetProperty(ref _EvvaRex_ContabilidadDrivers, value); }
		[SQLite.Ignore]
		public virtual EvvaRex_ContabilidadDrivers_Fields_Origen EvvaRex_ContabilidadDrivers_Fields_Origen { get => _EvvaRex_ContabilidadDrivers_Fields_Origen; set => SetProperty(ref _EvvaRex_ContabilidadDrivers_Fields_Origen, value); }
		[SQLite.Ignore]
		public virtual EvvaRex_Tags EvvaRex_Tags { get => _EvvaRex_Tags; set => SetProperty(ref _EvvaRex_Tags, value); }
	}
}
