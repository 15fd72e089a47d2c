/*
 * Data model for one stored version of a Merlin file: the file id, a version number, the content
 * as bytes, a date, a name, the source path and a Base64 text field. It also links to the parent
 * Merlin_Archivos and to its Merlin_Componentes. Every setter goes through BaseModel.SetProperty
 * with the property name given explicitly.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Archivos
{
    public class Merlin_Versiones : BaseModel
    {
        private string _intIdArchivo;
        /// <summary>
        /// The version number is a double, while Merlin_vw_ArchivosExtenciones keeps the active
        /// version as a decimal, so comparing the two needs a conversion.
        /// </summary>
        private double _intIdVersion;
        private byte[] _binFisico;
        /// <summary>
        /// If it is never set, the date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _datFecha;
        private string _strNombre;
        private string _strRutaOrigen;
        /// <summary>
        /// Kept separately from BinFisico; setting one neither fills in nor updates the other.
        /// </summary>
        private string _base64File;
        private Merlin_Archivos _merlin_Archivos;
        private ICollection<Merlin_Componentes> _merlin_Componentes;

        public Merlin_Versiones()
        {
            // Starts with an empty component set, so the collection is not null after construction
            // unless a caller later assigns null.
            this.Merlin_Componentes = new HashSet<Merlin_Componentes>();
        }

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

        public byte[] BinFisico
        {
            get
            {
                return _binFisico;
            }
            set
            {
                SetProperty(ref _binFisico, value, nameof(BinFisico));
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

        public string StrRutaOrigen
        {
            get
            {
                return _strRutaOrigen;
            }
            set
            {
                SetProperty(ref _strRutaOrigen, value, nameof(StrRutaOrigen));
            }
        }

        public string Base64File
        {
            get
            {
                return _base64File;
            }
            set
            {
                SetProperty(ref _base64File, value, nameof(Base64File));
            }
        }

        /// <summary>
        /// Navigation to the parent file; nothing in this class ties this reference to
        /// IntIdArchivo.
        /// </summary>
        public virtual Merlin_Archivos Merlin_Archivos
        {
            get
            {
                return _merlin_Archivos;
            }
            set
            {
                SetProperty(ref _merlin_Archivos, value, nameof(Merlin_Archivos));
            }
        }

        public virtual ICollection<Merlin_Componentes> Merlin_Componentes
        {
            get
            {
                return _merlin_Componentes;
            }
            set
            {
                SetProperty(ref _merlin_Componentes, value, nameof(Merlin_Componentes));
            }
        }
    }
}
