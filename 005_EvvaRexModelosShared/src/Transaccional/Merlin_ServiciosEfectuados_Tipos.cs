/*
 * Holds a service type definition: an int id, a name, a set of boolean switches, optional document
 * and concept ids, a quantity-method string, a short action code with its optional concept, and an
 * owning company id. The constructor builds six collections empty: billing concepts, service
 * records and four separate Merlin_TipoAsociado lists. The single Merlin_TiposDocumentos reference
 * stays null until assigned. Each setter routes through BaseModel's SetProperty, and every
 * navigation property is marked [Ignore], so sqlite-net skips it when reading or writing the row.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ServiciosEfectuados_Tipos : BaseModel
    {
		public Merlin_ServiciosEfectuados_Tipos()
        {
			Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
			Merlin_ServiciosEfectuados = new ObservableCollection<Merlin_ServiciosEfectuados>();
			Merlin_TipoAsociado = new ObservableCollection<Merlin_TipoAsociado>();
			Merlin_TipoAsociado1 = new ObservableCollection<Merlin_TipoAsociado>();
			Merlin_TipoAsociado2 = new ObservableCollection<Merlin_TipoAsociado>();
			Merlin_TipoAsociado3 = new ObservableCollection<Merlin_TipoAsociado>();
        }

		
        /// <summary>
        /// This int matches the type of Merlin_ServiciosEfectuados.IntIdServicio, so records of
        /// that class can be matched to a type by comparing the two values. The class itself
        /// performs no lookup.
        /// </summary>
        private int _IntIdServicio;
        public int IntIdServicio
        { 
            get { return _IntIdServicio;}
            set
            {
                SetProperty(ref _IntIdServicio, value);
            }
        }
		 
        private string _StrNombreServicio;
        public string StrNombreServicio
        { 
            get { return _StrNombreServicio;}
            set
            {
                SetProperty(ref _StrNombreServicio, value);
            }
        }
		 
        /// <summary>
        /// BitConexion, BitDesconexion and BitReconexion are independent bools. Nothing in the
        /// class stops more than one of them being true at once, so any rule that they exclude each
        /// other lives outside this class.
        /// </summary>
        private bool _BitConexion;
        public bool BitConexion
        { 
            get { return _BitConexion;}
            set
            {
                SetProperty(ref _BitConexion, value);
            }
        }
		 
        private bool _BitDesconexion;
        public bool BitDesconexion
        { 
            get { return _BitDesconexion;}
            set
            {
                SetProperty(ref _BitDesconexion, value);
            }
        }
		 
        private bool _BitReconexion;
        public bool BitReconexion
        { 
            get { return _BitReconexion;}
            set
            {
                SetProperty(ref _BitReconexion, value);
            }
        }
		 
        private bool _BitEsTerminado;
        public bool BitEsTerminado
        { 
            get { return _BitEsTerminado;}
            set
            {
                SetProperty(ref _BitEsTerminado, value);
            }
        }
		 
        private bool _BitGenerarNovedadFacturacion;
        public bool BitGenerarNovedadFacturacion
        { 
            get { return _BitGenerarNovedadFacturacion;}
            set
            {
                SetProperty(ref _BitGenerarNovedadFacturacion, value);
            }
        }
		 
        private bool _BitNovedadAlEfectuar;
        public bool BitNovedadAlEfectuar
        { 
            get { return _BitNovedadAlEfectuar;}
            set
            {
                SetProperty(ref _BitNovedadAlEfectuar, value);
            }
        }
		 
        private bool _BitSaldosiniciales;
        public bool BitSaldosiniciales
        { 
            get { return _BitSaldosiniciales;}
            set
            {
                SetProperty(ref _BitSaldosiniciales, value);
            }
        }
		 
        /// <summary>
        /// Being a nullable int, null stays distinct from 0. A copy into
        /// Merlin_ServiciosEfectuados.IntIdDocumento, which is a plain int, has to pick a value for
        /// the null case.
        /// </summary>
        private int? _IntIdDocumento;
        public int? IntIdDocumento
        { 
            get { return _IntIdDocumento;}
            set
            {
                SetProperty(ref _IntIdDocumento, value);
            }
        }
		 
        private int _IntIdEmpresa;
        public int IntIdEmpresa
        { 
            get { return _IntIdEmpresa;}
            set
            {
                SetProperty(ref _IntIdEmpresa, value);
            }
        }
		 
        /// <summary>
        /// This is a per-row flag, and nothing in the class limits how many rows, per company or
        /// overall, have it set.
        /// </summary>
        private bool _BitPorDefecto;
        public bool BitPorDefecto
        { 
            get { return _BitPorDefecto;}
            set
            {
                SetProperty(ref _BitPorDefecto, value);
            }
        }
		 
        /// <summary>
        /// This is decimal?, whereas Merlin_ServiciosEfectuados.NumIdConcepto is a plain decimal.
        /// Reading it with GetValueOrDefault() gives 0 for null, which later code cannot tell apart
        /// from a real 0.
        /// </summary>
        private decimal? _NumIdConcepto;
        public decimal? NumIdConcepto
        { 
            get { return _NumIdConcepto;}
            set
            {
                SetProperty(ref _NumIdConcepto, value);
            }
        }
		 
        /// <summary>
        /// This is a free string; the class neither parses it nor restricts it to a fixed set of
        /// values.
        /// </summary>
        private string _StrmetodoCalculoCantidad;
        public string StrmetodoCalculoCantidad
        { 
            get { return _StrmetodoCalculoCantidad;}
            set
            {
                SetProperty(ref _StrmetodoCalculoCantidad, value);
            }
        }
		 
        private bool _BitRequiereSerial;
        public bool BitRequiereSerial
        { 
            get { return _BitRequiereSerial;}
            set
            {
                SetProperty(ref _BitRequiereSerial, value);
            }
        }
		 
        private bool _BitgenerarFacturaAlEfectuar;
        public bool BitgenerarFacturaAlEfectuar
        { 
            get { return _BitgenerarFacturaAlEfectuar;}
            set
            {
                SetProperty(ref _BitgenerarFacturaAlEfectuar, value);
            }
        }
		 
        private bool _BitPermiteMultiplesEventosProgramados;
        public bool BitPermiteMultiplesEventosProgramados
        { 
            get { return _BitPermiteMultiplesEventosProgramados;}
            set
            {
                SetProperty(ref _BitPermiteMultiplesEventosProgramados, value);
            }
        }
		 
        /// <summary>
        /// As a short, this holds -32768 to 32767, and an int result must be cast to store it. For
        /// example, (short)40000 in an unchecked context wraps to -25536, while a checked context
        /// throws OverflowException.
        /// </summary>
        private short _IntAccionCBC;
        public short IntAccionCBC
        { 
            get { return _IntAccionCBC;}
            set
            {
                SetProperty(ref _IntAccionCBC, value);
            }
        }
		 
        /// <summary>
        /// This is nullable and separate from NumIdConcepto. The class does not require it to be
        /// set when IntAccionCBC is nonzero.
        /// </summary>
        private decimal? _NumIdConceptoAccionCbc;
        public decimal? NumIdConceptoAccionCbc
        { 
            get { return _NumIdConceptoAccionCbc;}
            set
            {
                SetProperty(ref _NumIdConceptoAccionCbc, value);
            }
        }
		 
        private bool _BitGenerarCita;
        public bool BitGenerarCita
        { 
            get { return _BitGenerarCita;}
            set
            {
                SetProperty(ref _BitGenerarCita, value);
            }
        }
		 
        private bool _BitCambioDireccion;
        public bool BitCambioDireccion
        { 
            get { return _BitCambioDireccion;}
            set
            {
                SetProperty(ref _BitCambioDireccion, value);
            }
        }



		#region Pseudo navigation property
		
            /// <summary>
            /// Like the other collections, this is created empty in the constructor and ignored by
            /// sqlite-net. It only holds Merlin_ConceptosFacturacion rows that some other code
            /// adds.
            /// </summary>
            private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
            [Ignore]
            public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
            {
                get { return _Merlin_ConceptosFacturacion; }
                set 
                { 
                    SetProperty(ref _Merlin_ConceptosFacturacion, value);
                }
            }
            
		
            private ObservableCollection<Merlin_ServiciosEfectuados> _Merlin_ServiciosEfectuados;
            [Ignore]
            public virtual ObservableCollection<Merlin_ServiciosEfectuados> Merlin_ServiciosEfectuados
            {
                get { return _Merlin_ServiciosEfectuados; }
                set 
                { 
                    SetProperty(ref _Merlin_ServiciosEfectuados, value);
                }
            }
            
		
            /// <summary>
            /// This is the only navigation property the constructor does not create, so it is null
            /// until assigned. IntIdDocumento is stored separately and is not updated from it.
            /// </summary>
            private Merlin_TiposDocumentos _Merlin_TiposDocumentos;
            [Ignore]
            public virtual Merlin_TiposDocumentos Merlin_TiposDocumentos
            {
                get { return _Merlin_TiposDocumentos; }
                set 
                { 
                    SetProperty(ref _Merlin_TiposDocumentos, value);
                }
            }
            
		
            /// <summary>
            /// Merlin_TipoAsociado and Merlin_TipoAsociado1, 2 and 3 share an element type but are
            /// four distinct collection instances. Adding an item to one does not make it appear in
            /// the others.
            /// </summary>
            private ObservableCollection<Merlin_TipoAsociado> _Merlin_TipoAsociado;
            [Ignore]
            public virtual ObservableCollection<Merlin_TipoAsociado> Merlin_TipoAsociado
            {
                get { return _Merlin_TipoAsociado; }
                set 
                { 
                    SetProperty(ref _Merlin_TipoAsociado, value);
                }
            }
            
		
            private ObservableCollection<Merlin_TipoAsociado> _Merlin_TipoAsociado1;
            [Ignore]
            public virtual ObservableCollection<Merlin_TipoAsociado> Merlin_TipoAsociado1
            {
                get { return _Merlin_TipoAsociado1; }
                set 
                { 
                    SetProperty(ref _Merlin_TipoAsociado1, value);
                }
            }
            
		
            private ObservableCollection<Merlin_TipoAsociado> _Merlin_TipoAsociado2;
            [Ignore]
            public virtual ObservableCollection<Merlin_TipoAsociado> Merlin_TipoAsociado2
            {
                get { return _Merlin_TipoAsociado2; }
                set 
                { 
                    SetProperty(ref _Merlin_TipoAsociado2, value);
                }
            }
            
		
            /// <summary>
            /// Replacing any of these collections through its setter discards the instance made in
            /// the constructor. Assigning null leaves the property null, and a later Add on it
            /// throws NullReferenceException.
            /// </summary>
            private ObservableCollection<Merlin_TipoAsociado> _Merlin_TipoAsociado3;
            [Ignore]
            public virtual ObservableCollection<Merlin_TipoAsociado> Merlin_TipoAsociado3
            {
                get { return _Merlin_TipoAsociado3; }
                set 
                { 
                    SetProperty(ref _Merlin_TipoAsociado3, value);
                }
            }
            
        #endregion

	} 
}
