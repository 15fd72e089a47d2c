/*
 * A type-of-account record: an Int16 id, a description and five flags, with an in-memory
 * collection of the Merlin_Contab_PucDetalle rows that use the type. The flags are plain stored
 * bools set through BaseModel's SetProperty. Nothing in this class reads them or enforces any
 * combination between them, so behavior tied to them lives with whoever consumes the record.
 */
#region Imports
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Contab_PucTipoDeCuenta:BaseModel
    {
        /// <summary>
        /// Only the detail collection exists, so it is created empty here to spare callers a null
        /// check on new instances.
        /// </summary>
        public Merlin_Contab_PucTipoDeCuenta()
        {
            Merlin_Contab_PucDetalle = new ObservableCollection<Merlin_Contab_PucDetalle>();
        }

       
        private Int16 _IntIdTipoCuenta;
        public Int16 IntIdTipoCuenta
        {
            get => _IntIdTipoCuenta;
            set => SetProperty(ref _IntIdTipoCuenta, value);
        }
        private String _StrDescripcionTipoCuenta;

        public String StrDescripcionTipoCuenta
        {
            get => _StrDescripcionTipoCuenta;
            set => SetProperty(ref _StrDescripcionTipoCuenta, value);
        }
        /// <summary>
        /// BitCuentaMovimiento and the four BitManeja* flags all start false on a new instance.
        /// </summary>
        private Boolean _BitCuentaMovimiento;

        public Boolean BitCuentaMovimiento
        {
            get => _BitCuentaMovimiento;
            set => SetProperty(ref _BitCuentaMovimiento, value);
        }
        private Boolean _BitManejaCentroCostos;

        public Boolean BitManejaCentroCostos
        {
            get => _BitManejaCentroCostos;
            set => SetProperty(ref _BitManejaCentroCostos, value);
        }
        private Boolean _BitManejaTerceros;

        public Boolean BitManejaTerceros
        {
            get => _BitManejaTerceros;
            set => SetProperty(ref _BitManejaTerceros, value);
        }
        private Boolean _BitManejaDocumento;

        public Boolean BitManejaDocumento
        {
            get => _BitManejaDocumento;
            set => SetProperty(ref _BitManejaDocumento, value);
        }
        private Boolean _BitManejaBase;

        public Boolean BitManejaBase
        {
            get => _BitManejaBase;
            set => SetProperty(ref _BitManejaBase, value);
        }
        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucDetalle> _Merlin_Contab_PucDetalle;

        /// <summary>
        /// [Ignore] keeps the collection out of sqlite-net's table mapping, so it is never filled
        /// from the stored row itself.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucDetalle> Merlin_Contab_PucDetalle
        {
            get => _Merlin_Contab_PucDetalle;
            set => SetProperty(ref _Merlin_Contab_PucDetalle, value);
        }
    }
}
