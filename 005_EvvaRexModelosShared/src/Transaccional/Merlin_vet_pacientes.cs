/*
 * Defines the record for a veterinary patient, whose scalar properties are left to SQLite mapping
 * while images, image groups and navigations are marked SQLite.Ignore. Each settable property
 * writes its private field through BaseModel's SetProperty. NumIdPacienteVeterinario serves as the
 * ISearchable Key and Nombre as DisplayField, and the partial counterpart exposes Nombre again as
 * Descripcion. The constructor creates only the appointments collection, and Groups builds its
 * default image group lazily on first read.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Imagenes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public  partial class Merlin_vet_pacientes : BaseModel, ICaptureImages, IEntity, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaMascota).
        public object Key { get => NumIdPacienteVeterinario; set { } }
        /// <summary>
        /// Both ISearchable setters discard assigned values, so Key always boxes the current
        /// decimal NumIdPacienteVeterinario and DisplayField always returns Nombre.
        /// </summary>
        public string DisplayField { get => Nombre; set { } }
        /// <summary>
        /// Not created in the constructor, so Images is null until a caller assigns it.
        /// </summary>
        private ObservableCollection<ImageInfo> _Images;
        [SQLite.Ignore]
        public ObservableCollection<ImageInfo> Images { get => _Images; set => SetProperty(ref _Images, value); }


        private ObservableCollection<GrupoDeImagenes> _Groups;
        [SQLite.Ignore]
        public ObservableCollection<GrupoDeImagenes> Groups
        {
            // The ??= assigns only while _Groups is null, so the first read creates one group
            // named Imagenes listing eCommerce, Admin and Apps, and later reads return that cached
            // instance; with no setter, changing the groups means editing this collection's
            // contents.
            get => _Groups ??= new ObservableCollection<GrupoDeImagenes>()
            {
                new() 
                { 
                    Descripcion ="Imagenes",  
                    Imagenes = new List<ImagenesEstandar>() 
                    { 
                        ImagenesEstandar.eCommerce, 
                        ImagenesEstandar.Admin, 
                        ImagenesEstandar.Apps}}
            };
        }

        /// <summary>
        /// Identifiers are decimal rather than int; this class does not keep IdEspecie and IdRaza
        /// in step with the Merlin_vet_Especies and Merlin_vet_Razas navigations.
        /// </summary>
        private decimal _NumIdTercero;
        private decimal _NumIdPacienteVeterinario;
        private decimal _IdEspecie;
        private decimal _IdRaza;
        private string _Nombre;
        /// <summary>
        /// Not nullable, so an unset FechaNacimiento reads as DateTime.MinValue; EdadAproximada is
        /// a separate flag that this class never sets or compares with it.
        /// </summary>
        private DateTime _FechaNacimiento;
        /// <summary>
        /// Nullable, so sex may be unrecorded. The EvvaRex_Sexo navigation is held separately and
        /// is not derived from this value.
        /// </summary>
        private int? _Sexo;
        private string _Color;
        private bool _EdadAproximada;
        /// <summary>
        /// Mapped as a plain string column, unlike the ignored Images collection; this class does
        /// not convert between the two.
        /// </summary>
        private string _ImageSet;
        private ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado;
        private Merlin_vet_Especies _Merlin_vet_Especies;
        private Merlin_vet_Razas _Merlin_vet_Razas;
        private EvvaRex_Sexo _EvvaRex_Sexo;
        private Merlin_Contratos _Merlin_Contratos;

        /// <summary>
        /// Only Merlin_Citas_Encabezado is created here; Images and the four single navigations
        /// stay null until assigned.
        /// </summary>
        public Merlin_vet_pacientes()
        {
            Merlin_Citas_Encabezado = new ObservableCollection<Merlin_Citas_Encabezado>();
        }

        public decimal NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }

        public decimal NumIdPacienteVeterinario { get => _NumIdPacienteVeterinario; set => SetProperty(ref _NumIdPacienteVeterinario, value); }

        public decimal IdEspecie { get => _IdEspecie; set => SetProperty(ref _IdEspecie, value); }

        public decimal IdRaza { get => _IdRaza; set => SetProperty(ref _IdRaza, value); }

        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }

        public DateTime FechaNacimiento { get => _FechaNacimiento; set => SetProperty(ref _FechaNacimiento, value); }

        public int? Sexo { get => _Sexo; set => SetProperty(ref _Sexo, value); }

        public string Color { get => _Color; set => SetProperty(ref _Color, value); }

        public bool EdadAproximada { get => _EdadAproximada; set => SetProperty(ref _EdadAproximada, value); }

        public string ImageSet { get => _ImageSet; set => SetProperty(ref _ImageSet, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado { get => _Merlin_Citas_Encabezado; set => SetProperty(ref _Merlin_Citas_Encabezado, value); }

        [SQLite.Ignore]
        public virtual Merlin_vet_Especies Merlin_vet_Especies { get => _Merlin_vet_Especies; set => SetProperty(ref _Merlin_vet_Especies, value); }

        [SQLite.Ignore]
        public virtual Merlin_vet_Razas Merlin_vet_Razas { get => _Merlin_vet_Razas; set => SetProperty(ref _Merlin_vet_Razas, value); }

        [SQLite.Ignore]
        public virtual EvvaRex_Sexo EvvaRex_Sexo { get => _EvvaRex_Sexo; set => SetProperty(ref _EvvaRex_Sexo, value); }

        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos { get => _Merlin_Contratos; set => SetProperty(ref _Merlin_Contratos, value); }
    }
}
