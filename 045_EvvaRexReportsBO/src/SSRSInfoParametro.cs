/*
 * Holds one report parameter: its display name and description, a type and internal name, and
 * slots for the value a user gives (options, start date, text, search settings and found key).
 * Every value slot and the two descriptive strings pass through the base class's SetProperty with
 * their own property name. Tipo, NombreInterno and GetValue are plain auto-properties.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.ReportsBO
{
    public class SSRSInfoParametro : BaseModel
    {
        private string _Nombre;
        private string _Descripcion;
        private ObservableCollection<Opcion> _Opciones;
        private DateTime _FechaIni;
        private string _Texto;
        private IEasySearchParms _Busqueda1;
        private object _FoundItemKey;

        public SSRSInfoParametro(SSRSTipoParm tipo, ReportParmsAllowed nombreInterno, string nombre, string descripcion)
        {
            NombreInterno = nombreInterno;
            Nombre = nombre;
            Descripcion = descripcion;
            Tipo = tipo;

            // Opciones starts as an empty collection, so callers can add options at once without a
            // null check.
            Opciones = new ObservableCollection<Opcion>();
        }

        public SSRSTipoParm Tipo { get; set; }

        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value, "Nombre"); }
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value, "Descripcion"); }

        public ObservableCollection<Opcion> Opciones { get => _Opciones; set => SetProperty(ref _Opciones, value, "Opciones"); }
        public DateTime FechaIni { get => _FechaIni; set => SetProperty(ref _FechaIni, value, "FechaIni"); }
        public string Texto { get => _Texto; set => SetProperty(ref _Texto, value, "Texto"); }

        public IEasySearchParms Busqueda1 { get => _Busqueda1; set => SetProperty(ref _Busqueda1, value, "Busqueda1"); }
        /// <summary>
        /// Typed as object, so any key type can be stored here and readers must cast it back.
        /// </summary>
        public object FoundItemKey { get => _FoundItemKey; set => SetProperty(ref _FoundItemKey, value, "FoundItemKey"); }

        public ReportParmsAllowed NombreInterno { get; set; }

        /// <summary>
        /// The delegate receives this parameter itself, so it can read any of its value properties
        /// to build the string.
        /// </summary>
        public Func<SSRSInfoParametro, string> GetValue { get; set; }
    }
}
