/*
 * Holds one product line and the collections hanging off it: its groups, taxes and withholdings.
 * Each collection exists twice. Grupos is created on first read and
 * Merlin_ConceptosFacturacion_Grupos in the constructor. Impuestos and Retenciones stay null until
 * assigned, while their ImpuestosxLinea and RetencionesxLinea counterparts start as empty
 * collections. Each pair is filled independently, so loading one does not populate the other. Only
 * the plain columns map to the table; all collections and the parent class reference carry the
 * Ignore attribute.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// ISearchable is met by Key and DisplayField. Both setters discard values, so search always
    /// shows NumIdLineaProducto and StrDescripcion.
    /// </summary>
    public class Merlin_ConceptosFacturacion_Lineas : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaLineas).
        public object Key { get => NumIdLineaProducto; set { } }
        /// <summary>
        /// Mirrors StrDescripcion; assigning to it has no effect.
        /// </summary>
        public string DisplayField { get => StrDescripcion; set { } }

        #region Propiedades de la View QueryWithJoins

        /// <summary>
        /// Null until Grupos is first read or assigned.
        /// </summary>
        private AsyncObservableCollection<Merlin_ConceptosFacturacion_Grupos> _Grupos;

        /// <summary>
        /// The getter never returns null: it stores a new empty collection when the field is null,
        /// directly and without SetProperty. After null is assigned through the setter, the next
        /// read creates a fresh collection.
        /// </summary>
        [IgnoreAttribute]
        public AsyncObservableCollection<Merlin_ConceptosFacturacion_Grupos> Grupos
        {
            get
            {
                _Grupos = _Grupos ?? new AsyncObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
                return _Grupos;
            }
            set
            {
                SetProperty(ref _Grupos, value);
            }
        }

        /// <summary>
        /// Null until assigned; not created in the constructor, unlike
        /// Merlin_ConceptosFacturacion_ImpuestosxLinea.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> _Impuestos;

        [IgnoreAttribute]
        public ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> Impuestos
        {
            get => _Impuestos;
            set => SetProperty(ref _Impuestos, value);
        }

        /// <summary>
        /// Null until assigned; not created in the constructor, unlike
        /// Merlin_ConceptosFacturacion_RetencionesxLinea.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> _Retenciones;

        [IgnoreAttribute]
        public ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> Retenciones
        {
            get => _Retenciones;
            set => SetProperty(ref _Retenciones, value);
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Creates the three navigation collections empty through their setters. Grupos is created
        /// on first read, and Impuestos, Retenciones and the class reference stay null.
        /// </summary>
        public Merlin_ConceptosFacturacion_Lineas()
        {
            #region Carga de colecciones

            #endregion

            #region Campos Virtuales

            Merlin_ConceptosFacturacion_Grupos = new ObservableCollection<Merlin_ConceptosFacturacion_Grupos>();
            Merlin_ConceptosFacturacion_ImpuestosxLinea = new ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea>();
            Merlin_ConceptosFacturacion_RetencionesxLinea = new ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea>();

            #endregion
        }
        #endregion

        #region Campos propios de la entidad

        /// <summary>
        /// Id of the parent class. It is set apart from the Merlin_ConceptosFacturacion_Clases
        /// object, and nothing here keeps them in step.
        /// </summary>
        private decimal _NumIdClaseProducto;

        public decimal NumIdClaseProducto
        {
            get => _NumIdClaseProducto;
            set => SetProperty(ref _NumIdClaseProducto, value);
        }

        /// <summary>
        /// The line's own id and the value behind Key. Key boxes it as a decimal, so comparing it
        /// with a boxed int is never equal.
        /// </summary>
        private decimal _NumIdLineaProducto;

        public decimal NumIdLineaProducto
        {
            get => _NumIdLineaProducto;
            set => SetProperty(ref _NumIdLineaProducto, value);
        }

        private string _StrCodigoLinea;

        public string StrCodigoLinea
        {
            get => _StrCodigoLinea;
            set => SetProperty(ref _StrCodigoLinea, value);
        }

        private string _StrDescripcion;

        public string StrDescripcion
        {
            get => _StrDescripcion;
            set => SetProperty(ref _StrDescripcion, value);
        }

        private string _StrUsuarioCrea;

        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => SetProperty(ref _StrUsuarioCrea, value);
        }

        /// <summary>
        /// Not nullable, so it reads DateTime.MinValue until assigned. DatFechaModifica stays null
        /// until set.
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

        private DateTime? _DatFechaModifica;

        public DateTime? DatFechaModifica
        {
            get => _DatFechaModifica;
            set => SetProperty(ref _DatFechaModifica, value);
        }

        /// <summary>
        /// Stored flag, false by default; no logic reads it here.
        /// </summary>
        private bool _BitIncluir_BR;

        public bool BitIncluir_BR
        {
            get => _BitIncluir_BR;
            set => SetProperty(ref _BitIncluir_BR, value);
        }

        /// <summary>
        /// Kept as a string and never parsed here.
        /// </summary>
        private string _StrRGB_BR;

        public string StrRGB_BR
        {
            get => _StrRGB_BR;
            set => SetProperty(ref _StrRGB_BR, value);
        }

        private string _StrLinkImagen;

        public string StrLinkImagen
        {
            get => _StrLinkImagen;
            set => SetProperty(ref _StrLinkImagen, value);
        }

        #endregion

        #region Propiedades virtuales de la entidad

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private Merlin_ConceptosFacturacion_Clases _Merlin_ConceptosFacturacion_Clases;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion_Clases Merlin_ConceptosFacturacion_Clases
        {
            get => _Merlin_ConceptosFacturacion_Clases;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_Clases, value);
        }

        /// <summary>
        /// Separate from Grupos, though it holds the same element type.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_Grupos> _Merlin_ConceptosFacturacion_Grupos;

        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Grupos> Merlin_ConceptosFacturacion_Grupos
        {
            get => _Merlin_ConceptosFacturacion_Grupos;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_Grupos, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> _Merlin_ConceptosFacturacion_ImpuestosxLinea;

        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> Merlin_ConceptosFacturacion_ImpuestosxLinea
        {
            get => _Merlin_ConceptosFacturacion_ImpuestosxLinea;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_ImpuestosxLinea, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> _Merlin_ConceptosFacturacion_RetencionesxLinea;

        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> Merlin_ConceptosFacturacion_RetencionesxLinea
        {
            get => _Merlin_ConceptosFacturacion_RetencionesxLinea;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_RetencionesxLinea, value);
        }

        #endregion
    }
}
