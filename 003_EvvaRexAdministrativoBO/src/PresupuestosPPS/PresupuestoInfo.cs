/*
 * Holds the summary of one presupuesto (document id as a string, opening and expiry dates, state
 * and mode) as properties that raise change notifications through BaseModel.SetProperty, so bound
 * views update when any of them is assigned a new value.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Administrativo.BO.PresupuestosPPS
{
    public class PresupuestoInfo : BaseModel
    {
        string _StrIdDocumento;
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }

        DateTime _FechaApertura;
        public DateTime FechaApertura { get => _FechaApertura; set => SetProperty(ref _FechaApertura, value); }

        DateTime _FechaCaduca;
        public DateTime FechaCaduca { get => _FechaCaduca; set => SetProperty(ref _FechaCaduca, value); }

        EstadoPresupuesto _EstadoPresupuesto;
        public EstadoPresupuesto EstadoPresupuesto { get => _EstadoPresupuesto; set => SetProperty(ref _EstadoPresupuesto, value); }

        ModoPresupuesto _Modo;
        public ModoPresupuesto Modo { get => _Modo; set => SetProperty(ref _Modo, value); }

        public PresupuestoInfo()
        {

        }
    }
}
