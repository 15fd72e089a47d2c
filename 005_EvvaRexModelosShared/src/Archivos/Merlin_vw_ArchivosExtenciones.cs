/*
 * Searchable data model for a Merlin file row, with extension, description and version details. It
 * implements ISearchable by exposing IntIdArchivo as Key and StrNombre as DisplayField, so search
 * results read directly from the model's own properties. Every other property goes through
 * BaseModel.SetProperty with its name given explicitly.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Archivos
{
    public class Merlin_vw_ArchivosExtenciones : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaArchivos).
        public object Key { get => IntIdArchivo; set { } }
        /// <summary>
        /// Like Key, this setter discards the assigned value, so writing through ISearchable
        /// changes nothing; set IntIdArchivo or StrNombre instead.
        /// </summary>
        public string DisplayField { get => StrNombre; set { } }
        private string _intIdArchivo;
        private string _strNombre;
        private string _strNombreFisico;
        private string _extencion;
        private string _strDescripcion;
        /// <summary>
        /// IntIdVersion is a double and IntIdVersionActiva is a decimal, so convert one before
        /// comparing them; for example, (decimal)2.0 equals 2m.
        /// </summary>
        private double _intIdVersion;
        private decimal _intIdVersionActiva;
        /// <summary>
        /// If it is never set, the date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _datFecha;

        public string IntIdArchivo
        {
            get
            {
                return _intIdArchivo;
            }
            set
            {
                SetProperty(ref _intIdArchivo, value, nameof(IntIdArchivo));
            }
        }

        public string StrNombre
        {
            get
            {
                return _strNombre;
            }
            set
            {
                SetProperty(ref _strNombre, value, nameof(StrNombre));
            }
        }

        public string StrNombreFisico
        {
            get
            {
                return _strNombreFisico;
            }
            set
            {
                SetProperty(ref _strNombreFisico, value, nameof(StrNombreFisico));
            }
        }

        /// <summary>
        /// The extension is stored exactly as given; nothing here normalizes its case or a leading
        /// dot.
        /// </summary>
        public string Extencion
        {
            get
            {
                return _extencion;
            }
            set
            {
                SetProperty(ref _extencion, value, nameof(Extencion));
            }
        }

        public string StrDescripcion
        {
            get
            {
                return _strDescripcion;
            }
            set
            {
                SetProperty(ref _strDescripcion, value, nameof(StrDescripcion));
            }
        }

        public double IntIdVersion
        {
            get
            {
                return _intIdVersion;
            }
            set
            {
                SetProperty(ref _intIdVersion, value, nameof(IntIdVersion));
            }
        }

        public decimal IntIdVersionActiva
        {
            get
            {
                return _intIdVersionActiva;
            }
            set
            {
                SetProperty(ref _intIdVersionActiva, value, nameof(IntIdVersionActiva));
            }
        }

        public DateTime DatFecha
        {
            get
            {
                return _datFecha;
            }
            set
            {
                SetProperty(ref _datFecha, value, nameof(DatFecha));
            }
        }
    }
}
