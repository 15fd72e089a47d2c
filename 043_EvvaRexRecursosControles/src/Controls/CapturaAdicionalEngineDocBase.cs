using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Controls;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// The base of the engine document's extra capture panels (a UserControl that the engine screen places in
    /// its capture overlay): the panel's ICapturaAdicionalEngineDoc state, raised through PropertyChanged, and
    /// its load and message hooks. The panel listens on the messenger under its own MyGuid.
    /// </summary>
    public class CapturaAdicionalEngineDocBase : UserControl, ICapturaAdicionalEngineDoc
    {
        public CapturaAdicionalEngineDocBase()
        {
            Modelos.Transaccional.Messaging.Messenger.Default.Register<GenericMessage>(this, MyGuid, Listened);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private string _MyGuid = Guid.NewGuid().ToString();
        public string MyGuid { get => _MyGuid; set => Set(ref _MyGuid, value); }

        private string _Caption;
        public string Caption { get => _Caption; set => Set(ref _Caption, value); }

        private int _CaptureWidth;
        public int CaptureWidth { get => _CaptureWidth; set => Set(ref _CaptureWidth, value); }

        private int _CaptureHeight;
        public int CaptureHeight { get => _CaptureHeight; set => Set(ref _CaptureHeight, value); }

        private bool _ShowCapture;
        public bool ShowCapture { get => _ShowCapture; set => Set(ref _ShowCapture, value); }

        private EngineCapturesEnum _CaptureType;
        public EngineCapturesEnum CaptureType { get => _CaptureType; set => Set(ref _CaptureType, value); }

        private Color _HeaderColor;
        public Color HeaderColor { get => _HeaderColor; set => Set(ref _HeaderColor, value); }

        private Color _FontColor;
        public Color FontColor { get => _FontColor; set => Set(ref _FontColor, value); }

        private EngineDocument _Document;
        public EngineDocument Document { get => _Document; set => Set(ref _Document, value); }

        private bool _Ocupado;
        /// <summary>The panel is busy with a call it started.</summary>
        public bool Ocupado { get => _Ocupado; set => Set(ref _Ocupado, value); }

        private Func<bool> _CaptureValidation;
        public Func<bool> CaptureValidation { get => _CaptureValidation; set => Set(ref _CaptureValidation, value); }

        /// <summary>Loads the panel from its own source; the base has none.</summary>
        public virtual Task LoadData() => Task.CompletedTask;

        /// <summary>Loads the panel from the data given; the base loads from its own source.</summary>
        public virtual Task LoadData(object data) => LoadData();

        /// <summary>A message sent to this panel's MyGuid; the base does nothing with it.</summary>
        public virtual void Listened(GenericMessage msg)
        {
        }
    }
}
