/*
 * Holds one document-type record as a SQLite-mapped model with bindable properties. Every setter
 * goes through SetProperty from BaseModel rather than writing the field directly. Properties
 * marked IgnoreAttribute are left out of the sqlite-net table mapping, so they exist only in
 * memory; all the others become columns. Through ISearchable, the record exposes its numeric id
 * and its name to search lists. The constructor creates the child collections, while single
 * related objects and selections start as null until a caller assigns them.
 */
using EvvaRex.Common.Interfaces;
using System;
using System.Collections.ObjectModel;
using SQLite;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    ///Tipos_de_Documentos
    ///<para>Tipos_de_Documentos</para>
    /// </summary>
    public class Merlin_TiposDocumentos : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaTiposDocumentos).
        public object Key { get => IntIdDocumento; set { } }
        /// <summary>
        /// Like Key, the setter throws away whatever it is given, so a search component that writes
        /// back leaves the record unchanged; to change the shown text, set StrNombreDocumento
        /// instead.
        /// </summary>
        public string DisplayField { get => StrNombreDocumento; set { } }

		/// <summary>
		/// Excluded from the table mapping, so it is not saved with the record and comes back as
		/// null after a load from SQLite.
		/// </summary>
		[IgnoreAttribute]
		public Security.AuthorizeRequest AuthorizeRequest { get; set; }

		#region navigation

		 	/// <summary>
		 	/// A single resolution object for UI or workflow use, kept apart from the
		 	/// Merlin_TiposDocumentos_Resoluciones_x_Documento collection; this class never syncs
		 	/// the two.
		 	/// </summary>
		 	private Merlin_TiposDocumentos_Resoluciones _Merlin_TiposDocumentos_Resoluciones;
			[IgnoreAttribute]
			public Merlin_TiposDocumentos_Resoluciones Merlin_TiposDocumentos_Resoluciones
			{
				get => _Merlin_TiposDocumentos_Resoluciones; 
				set => SetProperty(ref _Merlin_TiposDocumentos_Resoluciones, value);
			}



			/// <summary>
			/// Search selections for module and print format. They are not mapped, and assigning
			/// one does not update IntIdmodulo or StrIdFormatoImpresion, so callers must copy the
			/// chosen key across themselves.
			/// </summary>
			private SearchResults _ModuloSeleccionado;
			[IgnoreAttribute]
			public SearchResults ModuloSeleccionado
			{
				get => _ModuloSeleccionado; 
				set => SetProperty(ref _ModuloSeleccionado, value);
			}

			private SearchResults _FormatoSeleccionado;
			[IgnoreAttribute]
			public SearchResults FormatoSeleccionado
			{
				get => _FormatoSeleccionado; 
				set => SetProperty(ref _FormatoSeleccionado, value);
			}


			/// <summary>
			/// A plain auto-property without SetProperty and without IgnoreAttribute, so it is
			/// mapped as a column but does not take part in the change handling the other setters
			/// share.
			/// </summary>
			public decimal UltimoConsecutivoAlConsultar { get; set; }



		/// <summary>
		/// The constructor creates empty collections for the five collection navigations, so code
		/// can add items right away. Merlin_Comprobantes, Merlin_ParametrosEmpresa and the three
		/// selection properties start as null and need null checks.
		/// </summary>
		public Merlin_TiposDocumentos()
        {   
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.EvvaRex_Sedes_Parametros_x_Modulo = new ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo>();
            this.Merlin_ParametrosEmpresa_x_Modulo = new ObservableCollection<Merlin_ParametrosEmpresa_x_Modulo>();
            this.Merlin_TiposDocumentos_Resoluciones_x_Documento = new ObservableCollection<Merlin_TiposDocumentos_Resoluciones_x_Documento>();
            this.Merlin_ServiciosEfectuados_Tipos = new ObservableCollection<Merlin_ServiciosEfectuados_Tipos>();

        }

 		#endregion navigation

		 		/// <summary>
		 		/// Together with IntIdDocumento, this is one of the two integer identifiers. No
		 		/// primary-key attribute appears here, so how they key the table is set up outside
		 		/// this class.
		 		/// </summary>
		 		private int _IntIdEmpresa;
        		public int IntIdEmpresa
        		{
        		      get => _IntIdEmpresa; 
						set => SetProperty(ref _IntIdEmpresa, value);
				}
					
						/// <summary>
						/// Key returns this value boxed as object, so a document with id 7 gives
						/// Key equal to (object)7; comparing Key with == against another boxed 7
						/// compares references, not values.
						/// </summary>
						private int _IntIdDocumento;
        		public int IntIdDocumento
        		{
        		      get => _IntIdDocumento; 
						set => SetProperty(ref _IntIdDocumento, value);
				}
					
						private string _StrPrefijoDocumento;
        		public string StrPrefijoDocumento
        		{
        		      get => _StrPrefijoDocumento; 
						set => SetProperty(ref _StrPrefijoDocumento, value);
				}
					
						private string _StrNombreDocumento;
        		public string StrNombreDocumento
        		{
        		      get => _StrNombreDocumento; 
						set => SetProperty(ref _StrNombreDocumento, value);
				}
					
						private string _StrPiePagina;
        		public string StrPiePagina
        		{
        		      get => _StrPiePagina; 
						set => SetProperty(ref _StrPiePagina, value);
				}
					
						/// <summary>
						/// The initial, current and maximum consecutive numbers are stored as
						/// decimal. This class applies no ordering or range rule among them; an
						/// assignment such as Actual 150 with Maximo 100 is accepted unchanged.
						/// </summary>
						private decimal _NumConsecutivoInicial;
        		public decimal NumConsecutivoInicial
        		{
        		      get => _NumConsecutivoInicial; 
						set => SetProperty(ref _NumConsecutivoInicial, value);
				}
					
						private decimal _NumConsecutivoActual;
        		public decimal NumConsecutivoActual
        		{
        		      get => _NumConsecutivoActual; 
						set => SetProperty(ref _NumConsecutivoActual, value);
				}
					
						private decimal _NumConsecutivoMaximo;
        		public decimal NumConsecutivoMaximo
        		{
        		      get => _NumConsecutivoMaximo; 
						set => SetProperty(ref _NumConsecutivoMaximo, value);
				}
					
						/// <summary>
						/// A nullable foreign-key value that stands apart from the
						/// Merlin_Comprobantes navigation; setting one does not fill or clear the
						/// other.
						/// </summary>
						private int? _IntIdComprobante;
        		public int? IntIdComprobante
        		{
        		      get => _IntIdComprobante; 
						set => SetProperty(ref _IntIdComprobante, value);
				}
					
						private bool _BitaplicaParaInterfase;
        		public bool BitaplicaParaInterfase
        		{
        		      get => _BitaplicaParaInterfase; 
						set => SetProperty(ref _BitaplicaParaInterfase, value);
				}
					
						private string _StrCuentaDestino;
        		public string StrCuentaDestino
        		{
        		      get => _StrCuentaDestino; 
						set => SetProperty(ref _StrCuentaDestino, value);
				}
					
						private string _StrCuentaDestinoCxC;
        		public string StrCuentaDestinoCxC
        		{
        		      get => _StrCuentaDestinoCxC; 
						set => SetProperty(ref _StrCuentaDestinoCxC, value);
				}
					
						private string _StrCuentaDestinoCxC_Intereses;
        		public string StrCuentaDestinoCxC_Intereses
        		{
        		      get => _StrCuentaDestinoCxC_Intereses; 
						set => SetProperty(ref _StrCuentaDestinoCxC_Intereses, value);
				}
					
						private string _StrCuentaDestinoCxC_Intereses_mora;
        		public string StrCuentaDestinoCxC_Intereses_mora
        		{
        		      get => _StrCuentaDestinoCxC_Intereses_mora; 
						set => SetProperty(ref _StrCuentaDestinoCxC_Intereses_mora, value);
				}
					
						private string _StrCuentaDestinoCxC_Impuestos;
        		public string StrCuentaDestinoCxC_Impuestos
        		{
        		      get => _StrCuentaDestinoCxC_Impuestos; 
						set => SetProperty(ref _StrCuentaDestinoCxC_Impuestos, value);
				}
					
						private string _StrResolucion;
        		public string StrResolucion
        		{
        		      get => _StrResolucion; 
						set => SetProperty(ref _StrResolucion, value);
				}
					
						/// <summary>
						/// The resolution date and its numeric range are nullable, so a record
						/// without resolution data can hold null in all three, whatever
						/// BitRequiereResolucion says.
						/// </summary>
						private DateTime? _DatFechaResolucion;
        		public DateTime? DatFechaResolucion
        		{
        		      get => _DatFechaResolucion; 
						set => SetProperty(ref _DatFechaResolucion, value);
				}
					
						/// <summary>
						/// The lower end of the resolution range; null here means no value was
						/// loaded or set.
						/// </summary>
						private decimal? _NumConsecutivoInicialresolucion;
        		public decimal? NumConsecutivoInicialresolucion
        		{
        		      get => _NumConsecutivoInicialresolucion; 
						set => SetProperty(ref _NumConsecutivoInicialresolucion, value);
				}
					
						private decimal? _NumConsecutivoFinalresolucion;
        		public decimal? NumConsecutivoFinalresolucion
        		{
        		      get => _NumConsecutivoFinalresolucion; 
						set => SetProperty(ref _NumConsecutivoFinalresolucion, value);
				}
					
						private string _StrUsuarioCrea;
        		public string StrUsuarioCrea
        		{
        		      get => _StrUsuarioCrea; 
						set => SetProperty(ref _StrUsuarioCrea, value);
				}
					
						/// <summary>
						/// The creation date is a non-nullable DateTime, so a record that never had
						/// it set holds DateTime.MinValue, unlike DatFechamodifica, which stays
						/// null.
						/// </summary>
						private DateTime _DatFechaCrea;
        		public DateTime DatFechaCrea
        		{
        		      get => _DatFechaCrea; 
						set => SetProperty(ref _DatFechaCrea, value);
				}
					
						private string _StrUsuarioModifica;
        		public string StrUsuarioModifica
        		{
        		      get => _StrUsuarioModifica; 
						set => SetProperty(ref _StrUsuarioModifica, value);
				}
					
						/// <summary>
						/// Null means the record has no recorded modification.
						/// </summary>
						private DateTime? _DatFechamodifica;
        		public DateTime? DatFechamodifica
        		{
        		      get => _DatFechamodifica; 
						set => SetProperty(ref _DatFechamodifica, value);
				}
					
						/// <summary>
						/// A nullable module id, set on its own apart from the ModuloSeleccionado
						/// search selection.
						/// </summary>
						private int? _IntIdmodulo;
        		public int? IntIdmodulo
        		{
        		      get => _IntIdmodulo; 
						set => SetProperty(ref _IntIdmodulo, value);
				}
					
						/// <summary>
						/// A mapped boolean like BitaplicaParaInterfase; both default to false on a
						/// new instance.
						/// </summary>
						private bool _BitTmpIncluirEnInterfase;
        		public bool BitTmpIncluirEnInterfase
        		{
        		      get => _BitTmpIncluirEnInterfase; 
						set => SetProperty(ref _BitTmpIncluirEnInterfase, value);
				}
					
						private bool _BitRequiereResolucion;
        		public bool BitRequiereResolucion
        		{
        		      get => _BitRequiereResolucion; 
						set => SetProperty(ref _BitRequiereResolucion, value);
				}
					
						/// <summary>
						/// The print-format id is stored as a string, while FormatoSeleccionado
						/// holds the matching search result; the two are kept apart.
						/// </summary>
						private string _StrIdFormatoImpresion;
        		public string StrIdFormatoImpresion
        		{
        		      get => _StrIdFormatoImpresion; 
						set => SetProperty(ref _StrIdFormatoImpresion, value);
				}
					
            /// <summary>
            /// A mapped string that defaults to null; this class does not read it or create a value
            /// for it.
            /// </summary>
            private string _LockGuid;
            public string LockGuid
            {
                get => _LockGuid;
                set => SetProperty(ref _LockGuid, value);
            }

        #region lazy loading
		 	/// <summary>
		 	/// A collection navigation marked virtual and IgnoreAttribute. It is not filled by the
		 	/// SQLite mapping, so it holds only what callers add or assign, and after the
		 	/// constructor it is empty rather than null. Assigning null replaces the instance and
		 	/// removes that guarantee.
		 	/// </summary>
		 	private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
			[IgnoreAttribute]
			public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
			{
				 get => _Merlin_MovimientoDocumentosFacturacion_Enc; 
				 set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
			}
									 	private ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo> _EvvaRex_Sedes_Parametros_x_Modulo;
			[IgnoreAttribute]
			public virtual ObservableCollection<EvvaRex_Sedes_Parametros_x_Modulo> EvvaRex_Sedes_Parametros_x_Modulo
			{
				 get => _EvvaRex_Sedes_Parametros_x_Modulo; 
				 set => SetProperty(ref _EvvaRex_Sedes_Parametros_x_Modulo, value);
			}
									 	private ObservableCollection<Merlin_ParametrosEmpresa_x_Modulo> _Merlin_ParametrosEmpresa_x_Modulo;
			[IgnoreAttribute]
			public virtual ObservableCollection<Merlin_ParametrosEmpresa_x_Modulo> Merlin_ParametrosEmpresa_x_Modulo
			{
				 get => _Merlin_ParametrosEmpresa_x_Modulo; 
				 set => SetProperty(ref _Merlin_ParametrosEmpresa_x_Modulo, value);
			}
									 	/// <summary>
									 	/// A single related object that the constructor does not
									 	/// create, so it is null until assigned.
									 	/// </summary>
									 	private Merlin_Comprobantes _Merlin_Comprobantes;
			[IgnoreAttribute]
			public virtual Merlin_Comprobantes Merlin_Comprobantes
			{
				 get => _Merlin_Comprobantes; 
				 set => SetProperty(ref _Merlin_Comprobantes, value);
			}
									 	/// <summary>
									 	/// A single related object that the constructor leaves
									 	/// null, like Merlin_Comprobantes; it is excluded from the
									 	/// mapping and must be assigned by callers.
									 	/// </summary>
									 	private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;
			[IgnoreAttribute]
			public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
			{
				 get => _Merlin_ParametrosEmpresa; 
				 set => SetProperty(ref _Merlin_ParametrosEmpresa, value);
			}
									 	/// <summary>
									 	/// Created empty in the constructor. Nothing here links its
									 	/// items to Merlin_TiposDocumentos_Resoluciones or to the
									 	/// StrResolucion fields.
									 	/// </summary>
									 	private ObservableCollection<Merlin_TiposDocumentos_Resoluciones_x_Documento> _Merlin_TiposDocumentos_Resoluciones_x_Documento;
			[IgnoreAttribute]
			public virtual ObservableCollection<Merlin_TiposDocumentos_Resoluciones_x_Documento> Merlin_TiposDocumentos_Resoluciones_x_Documento
			{
				 get => _Merlin_TiposDocumentos_Resoluciones_x_Documento; 
				 set => SetProperty(ref _Merlin_TiposDocumentos_Resoluciones_x_Documento, value);
			}
									 	/// <summary>
									 	/// The last of the five collections the constructor
									 	/// creates; it starts empty and is excluded from the table
									 	/// mapping.
									 	/// </summary>
									 	private ObservableCollection<Merlin_ServiciosEfectuados_Tipos> _Merlin_ServiciosEfectuados_Tipos;
			[IgnoreAttribute]
			public virtual ObservableCollection<Merlin_ServiciosEfectuados_Tipos> Merlin_ServiciosEfectuados_Tipos
			{
				 get => _Merlin_ServiciosEfectuados_Tipos; 
				 set => SetProperty(ref _Merlin_ServiciosEfectuados_Tipos, value);
			}
		}
}
#endregion
