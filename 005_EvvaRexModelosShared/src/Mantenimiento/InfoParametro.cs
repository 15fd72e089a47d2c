/*
 * Models a named parameter whose value lives in one of several typed fields (text, date, check
 * state, options, found key) and announces changes to it. InfoParametro listens to its own
 * PropertyChanged and raises ValueChanged, passing itself in ValueChangedEventArgs, only when a
 * property named in Values changes. ParametroExtensions.GetParmInfoValue then reads the field that
 * matches NombreInterno and converts it to the requested type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Printing;
namespace EvvaRex.Modelos.Shared.Mantenimiento
{
    /// <summary>
    /// Carries the parameter whose value changed; Value is set only through the constructor.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        public InfoParametro Value { get; private set; }
        public ValueChangedEventArgs(InfoParametro value)
        {
            this.Value = value;
        }

    }
    public class InfoParametro : Base.BaseModel
    {
        /// <summary>
        /// Only these property names raise ValueChanged; Nombre, Descripcion, Busqueda1 and Value
        /// are left out, so changing them raises nothing.
        /// </summary>
        List<string> Values = new List<string>() { nameof(Texto), nameof(FechaIni), nameof(Opciones), nameof(FoundItemKey), nameof(IsChecked) };
        public InfoParametro(TipoParmetro tipo, ParmsAllowed nombreInterno, string nombre, string descripcion)
        {
            NombreInterno = nombreInterno;
            Nombre = nombre;
            Descripcion = descripcion;
            Tipo = tipo;
            Opciones = new ObservableCollection<Opcion>();
            // The handler is attached after the assignments above, so setting up the parameter,
            // including the first Opciones collection, raises no ValueChanged.
            PropertyChanged += InfoParametro_PropertyChanged;
        }
        public TipoParmetro Tipo { get; set; }
        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        public ObservableCollection<Opcion> Opciones { get => _Opciones; set => SetProperty(ref _Opciones, value); }
        public DateTime FechaIni { get => _FechaIni; set => SetProperty(ref _FechaIni, value); }
        public string Texto { get => _Texto; set => SetProperty(ref _Texto, value); }
        public IEasySearchParms Busqueda1 { get => _Busqueda1; set => SetProperty(ref _Busqueda1, value); }
        public object FoundItemKey { get => _FoundItemKey; set => SetProperty(ref _FoundItemKey, value); }
        public bool IsChecked { get => _IsChecked; set => SetProperty(ref _IsChecked, value); }
        public event ValueChangedEventHandler ValueChanged;
        public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChangedEventArgs e = new ValueChangedEventArgs(this);
                ValueChanged(this, e);
            }
        }
        private void InfoParametro_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Replacing Opciones raises ValueChanged, but adding items to the existing collection
            // or selecting within it does not, since neither raises PropertyChanged on this
            // object.
            if (Values.Contains(e.PropertyName)) OnValueChanged();
        }


        public ParmsAllowed NombreInterno { get; set; }
        public Func<InfoParametro, string> GetValue { get; set; }
        public object Value { get => _Value; set => SetProperty(ref _Value, value); }
        object _Value;
        string _Nombre;
        string _Descripcion;
        ObservableCollection<Opcion> _Opciones;
        DateTime _FechaIni;
        string _Texto;
        IEasySearchParms _Busqueda1;
        object _FoundItemKey;
        bool _IsChecked;
        /// <summary>
        /// Only resets each option's IsSelected; those changes happen on Opcion objects, so
        /// ValueChanged is not raised for this parameter.
        /// </summary>
        public void ClearSelected()
        {
            if (this.Opciones.Count > 0)
            {
                foreach (var opcion in this.Opciones)
                {
                    opcion.IsSelected = false;
                }
            }
        }
    }
    public static class ParametroExtensions
    {
        /// <summary>
        /// FechaInicial and FechaFinal both read FechaIni, passed through TruncTime and
        /// JustBeforeNextDay respectively; Fecha reads it as is, Booleano reads IsChecked, and
        /// every other name reads Texto.
        /// </summary>
        public static T GetParmInfoValue<T>(this InfoParametro parm)
        {

            object value;
            switch (parm.NombreInterno)
            {
                case ParmsAllowed.FechaInicial:
                    value = parm.FechaIni.TruncTime();
                    break;
                case ParmsAllowed.FechaFinal:
                    value = parm.FechaIni.JustBeforeNextDay();
                    break;
                case ParmsAllowed.Fecha:
                    value = parm.FechaIni;
                    break;
                case ParmsAllowed.Booleano:
                    value = parm.IsChecked;
                    break;
                default:
                    value = parm.Texto;
                    break;
            }
            // Convert.ChangeType throws when the value cannot become T: a Texto of "abc" read as
            // int gives FormatException, and a null Texto read as a value type gives
            // InvalidCastException.
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
