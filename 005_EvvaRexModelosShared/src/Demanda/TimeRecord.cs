namespace EvvaRex.Modelos.Shared.Demanda {
    /// <summary>
    /// One segment of a time-line row: a span with the text shown on it.
    /// </summary>
    public class TimeRecord : DurationBase {
        string _Descripcion;
        public string Descripcion {
            get => _Descripcion;
            set => SetProperty(ref _Descripcion, value);
        }
    }
}
