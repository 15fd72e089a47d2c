/*
 * Describes an extra capture panel bound to an EngineDocument: its caption, size, colors,
 * visibility and capture type, a CaptureValidation check, and two LoadData overloads. It extends
 * INotifyPropertyChanged so its property changes can be observed.
 */
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Engine
{
    public interface ICapturaAdicionalEngineDoc : INotifyPropertyChanged
    {        
        string MyGuid { get; set; }
        string Caption { get; set; }
        int CaptureWidth { get; set; }
        int CaptureHeight { get; set; }
        bool ShowCapture { get; set; }
        EngineCapturesEnum CaptureType { get; set; }
        Color HeaderColor { get; set; }
        Color FontColor { get; set; }
        EngineDocument Document { get; set; }
        Func<bool> CaptureValidation { get; set; }
        Task LoadData();
        Task LoadData(object data);
    }
}
