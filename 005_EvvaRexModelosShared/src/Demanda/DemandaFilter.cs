/*
 * Filter model carrying criteria values: an optional Idtercero, a date range, a date option,
 * selected Flujos and Estados collections, and a document id. Each property routes writes through
 * BaseModel's SetProperty, and none is derived from another.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Demanda
{
    public class DemandaFilter:BaseModel
    {
        /// <summary>
        /// Nullable, so null stays distinct from 0 as "no value selected".
        /// </summary>
        decimal? _Idtercero;
        public decimal? Idtercero
        {
            get { return _Idtercero; }
            set
            {
                SetProperty(ref _Idtercero, value);
            }
        }
        
        /// <summary>
        /// Both dates default to DateTime.MinValue until set. Nothing here checks that FechaInicial
        /// is not after FechaFinal.
        /// </summary>
        DateTime _FechaInicial;
        public DateTime FechaInicial
        {
            get { return _FechaInicial; }
            set
            {
                SetProperty(ref _FechaInicial, value);
            }
        }

        DateTime _FechaFinal;
        public DateTime FechaFinal
        {
            get { return _FechaFinal; }
            set
            {
                SetProperty(ref _FechaFinal, value);
            }
        }

        OpcionesFechaPedido _OpcionesDeFecha;
        public OpcionesFechaPedido OpcionesDeFecha
        {
            get { return _OpcionesDeFecha; }
            set
            {
                SetProperty(ref _OpcionesDeFecha, value);
            }
        }


        /// <summary>
        /// Null until assigned. Replacing the collection goes through SetProperty, while adding or
        /// removing items raises only the collection's own CollectionChanged event.
        /// </summary>
        ObservableCollection<EvvaRex_DemandaFlujo> _Flujos;
        public ObservableCollection<EvvaRex_DemandaFlujo> Flujos
        {
            get { return _Flujos; }
            set
            {
                SetProperty(ref _Flujos, value);
            }
        }

        ObservableCollection<EvvaRex_DemandaFlujoDealle> _Estados;
        public ObservableCollection<EvvaRex_DemandaFlujoDealle> Estados
        {
            get { return _Estados; }
            set
            {
                SetProperty(ref _Estados, value);
            }
        }


        string _IdDocumento;
        public string IdDocumento
        {
            get { return _IdDocumento; }
            set
            {
                SetProperty(ref _IdDocumento, value);
            }
        }


    }
}
