/*
 * Entity for one stored file, read through the context's Merlin_Archivos set. Scalar properties
 * hold its id, name, path, description, active version number, creator, creation date and three
 * flags. Navigation properties reach its per-client links, its active-route row and its versions.
 * Every setter routes through BaseModel's SetProperty, so assignments share whatever behaviour
 * that base class gives.
 */
namespace EvvaRex.Modelos.Shared.Archivos
{
    using System;
    using System.Collections.Generic;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_Archivos : BaseModel
    {
        private string _intIdArchivo;
        private string _strNombre;
        private string _strRuta;
        private string _strDescripcion;
        private decimal _intIdVersionActiva;
        private decimal _intIdArchivoNumero;
        private System.DateTime _datFechaCrea;
        private string _strUsuarioCrea;
        private bool _almacenadoDotNet;
        private bool _crypted;
        private bool _normalizado;
        private ICollection<Merlin_ArchivoXCliente> _merlin_ArchivoXCliente;
        private Merlin_RutasActivas _merlin_RutasActivas;
        private ICollection<Merlin_Versiones> _merlin_Versiones;
        /// <summary>
        /// SearchField, DisplayField and Key are projections of StrNombre and IntIdArchivo; their
        /// setters exist but discard the assigned value, so assigning them changes nothing.
        /// </summary>
        public string SearchField { get => StrNombre; set { } }
        public string DisplayField { get => StrNombre; set { } }
        public object Key { get => IntIdArchivo; set { } }
        /// <summary>
        /// Starts both collection navigations as empty HashSets so a new instance can be added to
        /// before any load; a setter may still replace them with null.
        /// </summary>
        public Merlin_Archivos()
        {
            this.Merlin_ArchivoXCliente = new HashSet<Merlin_ArchivoXCliente>();
            this.Merlin_Versiones = new HashSet<Merlin_Versiones>();
        }

        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public string StrNombre { get => _strNombre; set => SetProperty(ref _strNombre, value); }
        public string StrRuta { get => _strRuta; set => SetProperty(ref _strRuta, value); }
        public string StrDescripcion { get => _strDescripcion; set => SetProperty(ref _strDescripcion, value); }
        /// <summary>
        /// IntIdVersionActiva is decimal while Merlin_Versiones.IntIdVersion is double, so matching
        /// the active version against a version row needs an explicit conversion.
        /// </summary>
        public decimal IntIdVersionActiva { get => _intIdVersionActiva; set => SetProperty(ref _intIdVersionActiva, value); }
        public decimal IntIdArchivoNumero { get => _intIdArchivoNumero; set => SetProperty(ref _intIdArchivoNumero, value); }
        public DateTime DatFechaCrea { get => _datFechaCrea; set => SetProperty(ref _datFechaCrea, value); }
        public string StrUsuarioCrea { get => _strUsuarioCrea; set => SetProperty(ref _strUsuarioCrea, value); }
        public bool AlmacenadoDotNet { get => _almacenadoDotNet; set => SetProperty(ref _almacenadoDotNet, value); }
        public bool Crypted { get => _crypted; set => SetProperty(ref _crypted, value); }
        public bool Normalizado { get => _normalizado; set => SetProperty(ref _normalizado, value); }
        public virtual ICollection<Merlin_ArchivoXCliente> Merlin_ArchivoXCliente { get => _merlin_ArchivoXCliente; set => SetProperty(ref _merlin_ArchivoXCliente, value); }
        public virtual Merlin_RutasActivas Merlin_RutasActivas { get => _merlin_RutasActivas; set => SetProperty(ref _merlin_RutasActivas, value); }
        public virtual ICollection<Merlin_Versiones> Merlin_Versiones { get => _merlin_Versiones; set => SetProperty(ref _merlin_Versiones, value); }
    }
}
