/*
 * Settings row for one pairing of driver and origin, keyed by IdDriver and IdOrigen. It holds a
 * Vista name, a QueryKey and a group of text layout options: field separator, header inclusion,
 * quoting of fields and headers, line-break removal, trimming and the decimal separator. The two
 * navigation properties can hold the driver and origin objects in memory, but they are marked
 * SQLite.Ignore and are not persisted.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_ContabilidadDrivers_Origenes : BaseModel
	{
		private int _IdDriver;
		private int _IdOrigen;
		private string _Vista;
		private string _FieldsSeparator;
		private bool _IncludeHeaders;
		/// <summary>
		/// Each quoting flag has its own quoter string (QuoteFields with FieldsQuoter, QuoteHeaders
		/// with HeadersQuoter), so fields and headers can use different quote text. The flag and
		/// its string are set independently of each other.
		/// </summary>
		private bool _QuoteFields;
		private string _FieldsQuoter;
		private bool _QuoteHeaders;
		private string _HeadersQuoter;
		private bool _QuoteAllTextFields;
		private bool _RemoveCLRF;
		private bool _Trim;
		/// <summary>
		/// Like FieldsSeparator, DecimalSeparator is a string rather than a char, so this model
		/// accepts it empty or longer than one character.
		/// </summary>
		private string _DecimalSeparator;
		private string _QueryKey;
		private EvvaRex_ContabilidadDrivers _EvvaRex_ContabilidadDrivers;
		private EvvaRex_ContabilidadDrivers_Fields_Origen _EvvaRex_ContabilidadDrivers_Fields_Origen;
		
		public int IdDriver
        {
		    get => _IdDriver;
		    set => SetProperty(ref _IdDriver, value);
        }
		
		public int IdOrigen
        {
		    get => _IdOrigen;
		    set => SetProperty(ref _IdOrigen, value);
        }
		
		public string Vista
        {
		    get => _Vista;
		    set => SetProperty(ref _Vista, value);
        }
		
		public string FieldsSeparator
        {
		    get => _FieldsSeparator;
		    set => SetProperty(ref _FieldsSeparator, value);
        }
		
		public bool IncludeHeaders
        {
		    get => _IncludeHeaders;
		    set => SetProperty(ref _IncludeHeaders, value);
        }
		
		public bool QuoteFields
        {
		    get => _QuoteFields;
		    set => SetProperty(ref _QuoteFields, value);
        }
		
		public string FieldsQuoter
        {
		    get => _FieldsQuoter;
		    set => SetProperty(ref _FieldsQuoter, value);
        }
		
		public bool QuoteHeaders
        {
		    get => _QuoteHeaders;
		    set => SetProperty(ref _QuoteHeaders, value);
        }
		
		public string HeadersQuoter
        {
		    get => _HeadersQuoter;
		    set => SetProperty(ref _HeadersQuoter, value);
        }
		
		public bool QuoteAllTextFields
        {
		    get => _QuoteAllTextFields;
		    set => SetProperty(ref _QuoteAllTextFields, value);
        }
		
		public bool RemoveCLRF
        {
		    get => _RemoveCLRF;
		    set => SetProperty(ref _RemoveCLRF, value);
        }
		
		public bool Trim
        {
		    get => _Trim;
		    set => SetProperty(ref _Trim, value);
        }
		
		public string DecimalSeparator
        {
		    get => _DecimalSeparator;
		    set => SetProperty(ref _DecimalSeparator, value);
        }

		public string QueryKey { get => _QueryKey; set => SetProperty(ref _QueryKey, value); }

		/// <summary>
		/// Marked SQLite.Ignore, so the driver object is not a column and IdDriver is the only
		/// persisted link to it.
		/// </summary>
		[SQLite.Ignore]
        public virtual EvvaRex_ContabilidadDrivers EvvaRex_ContabilidadDrivers
        {
		    get => _EvvaRex_ContabilidadDrivers;
		    set => SetProperty(ref _EvvaRex_ContabilidadDrivers, value);
        }
		
		[SQLite.Ignore]
        public virtual EvvaRex_ContabilidadDrivers_Fields_Origen EvvaRex_ContabilidadDrivers_Fields_Origen
        {
		    get => _EvvaRex_ContabilidadDrivers_Fields_Origen;
		    set => SetProperty(ref _EvvaRex_ContabilidadDrivers_Fields_Origen, value);
        }
	}
}
