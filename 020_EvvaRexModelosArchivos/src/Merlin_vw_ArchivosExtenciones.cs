/*
 * Row of the Merlin_vw_ArchivosExtenciones set pairing a file with a version: its id, display
 * name, physical name, extension, description, version number, active version number and date. It
 * implements ISearchable by projecting StrNombre and IntIdArchivo into SearchField, DisplayField
 * and Key.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Common.Interfaces;

    public partial class Merlin_vw_ArchivosExtenciones : BaseModel, ISearchable
    {
        private string _intIdArchivo;
        private string _strNombre;
        private string _strNombreFisico;
        private string _extencion;
        private string _strDescripcion;
        private double _intIdVersion;
        private decimal _intIdVersionActiva;
        private System.DateTime _datFecha;

        /// <summary>
        /// The ISearchable setters are empty, so binding code that assigns SearchField,
        /// DisplayField or Key leaves the underlying StrNombre and IntIdArchivo unchanged.
        /// </summary>
        public string SearchField { get => StrNombre; set { } }
        public string DisplayField { get => StrNombre; set { } }
        public object Key { get => IntIdArchivo; set { } }
        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public string StrNombre { get => _strNombre; set => SetProperty(ref _strNombre, value); }
        public string StrNombreFisico { get => _strNombreFisico; set => SetProperty(ref _strNombreFisico, value); }
        public string Extencion { get => _extencion; set => SetProperty(ref _extencion, value); }
        public string StrDescripcion { get => _strDescripcion; set => SetProperty(ref _strDescripcion, value); }
        /// <summary>
        /// A row carries both IntIdVersion (double) and IntIdVersionActiva (decimal); comparing
        /// them needs a conversion between the two types.
        /// </summary>
        public double IntIdVersion { get => _intIdVersion; set => SetProperty(ref _intIdVersion, value); }
        public decimal IntIdVersionActiva { get => _intIdVersionActiva; set => SetProperty(ref _intIdVersionActiva, value); }
        public DateTime DatFecha { get => _datFecha; set => SetProperty(ref _datFecha, value); }
    }
}
