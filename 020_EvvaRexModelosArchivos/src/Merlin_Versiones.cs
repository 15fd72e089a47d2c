/*
 * Entity for one stored version of a file, carrying a file id in IntIdArchivo and a double version
 * number in IntIdVersion. The content can live in two properties, the raw bytes in BinFisico and a
 * string in Base64File, alongside the version date, a name and the source path in StrRutaOrigen.
 * Navigation properties lead up to the owning Merlin_Archivos row and down to the
 * Merlin_Componentes attached to this version.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using System.Collections.Generic;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_Versiones : BaseModel
    {
        private string _intIdArchivo;
        private double _intIdVersion;
        private byte[] _binFisico;
        private DateTime _datFecha;
        private string _strNombre;
        private string _strRutaOrigen;
        private string _base64File;
        private Merlin_Archivos _merlin_Archivos;
        private ICollection<Merlin_Componentes> _merlin_Componentes;

        /// <summary>
        /// Starts the component collection empty so components can be added to a new version before
        /// it is saved or loaded.
        /// </summary>
        public Merlin_Versiones()
        {
            this.Merlin_Componentes = new HashSet<Merlin_Componentes>();
        }

        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public double IntIdVersion { get => _intIdVersion; set => SetProperty(ref _intIdVersion, value); }
        public byte[] BinFisico { get => _binFisico; set => SetProperty(ref _binFisico, value); }
        public DateTime DatFecha { get => _datFecha; set => SetProperty(ref _datFecha, value); }
        public string StrNombre { get => _strNombre; set => SetProperty(ref _strNombre, value); }
        public string StrRutaOrigen { get => _strRutaOrigen; set => SetProperty(ref _strRutaOrigen, value); }
        public string Base64File { get => _base64File; set => SetProperty(ref _base64File, value); }
        public virtual Merlin_Archivos Merlin_Archivos { get => _merlin_Archivos; set => SetProperty(ref _merlin_Archivos, value); }
        public virtual ICollection<Merlin_Componentes> Merlin_Componentes { get => _merlin_Componentes; set => SetProperty(ref _merlin_Componentes, value); }
    }
}
