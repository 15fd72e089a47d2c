/*
 * Data model for one contract-history entry: where it came from, the document id and dates, an
 * amount, notes and the user. Every setter goes through SetProperty inherited from BaseModel, and
 * nothing in the class checks values.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.BussinessObjects.DataRepository;

public class HistorialContratos : BaseModel {

    /// <summary>
    /// Origen holds the typed origin; DescripcionOrigen is separate free text and is not derived
    /// from it.
    /// </summary>
    private OrigenHistorialContratos _Origen;

    private string _DescripcionOrigen;

    private string _StrIdDocumento;

    /// <summary>
    /// Both dates are nullable, so an entry may lack either one.
    /// </summary>
    private DateTime? _FechaDocumento;

    private DateTime? _FechaTransaccion;

    /// <summary>
    /// Non-nullable, so an unset amount reads as 0.
    /// </summary>
    private decimal _NumValor;

    private string _Observaciones;

    private string _Usuario;

    public OrigenHistorialContratos Origen { get => _Origen; set => SetProperty(ref _Origen, value); }
    public string DescripcionOrigen { get => _DescripcionOrigen; set => SetProperty(ref _DescripcionOrigen, value); }
    public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
    public DateTime? FechaDocumento { get => _FechaDocumento; set => SetProperty(ref _FechaDocumento, value); }
    public DateTime? FechaTransaccion { get => _FechaTransaccion; set => SetProperty(ref _FechaTransaccion, value); }
    public decimal NumValor { get => _NumValor; set => SetProperty(ref _NumValor, value); }
    public string Observaciones { get => _Observaciones; set => SetProperty(ref _Observaciones, value); }
    public string Usuario { get => _Usuario; set => SetProperty(ref _Usuario, value); }

}
