/*
 * Holds one row linking a document and a transaction to a condition and its text. Each setter
 * passes the new value and its backing field by reference to BaseModel.SetProperty instead of
 * assigning the field directly.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_BR_vw_Condiciones_x_Pedido: BaseModel
    {
        private string _StrIdDocumento;
        public string StrIdDocumento { get => _StrIdDocumento; set => this.SetProperty(ref _StrIdDocumento, value); }
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => this.SetProperty(ref _NumIdTransaccion, value); }
        private int _IntIdCondicion;
        public int IntIdCondicion { get => _IntIdCondicion; set => this.SetProperty(ref _IntIdCondicion, value); }
        private string _StrCondicion;
        public string StrCondicion { get => _StrCondicion; set => this.SetProperty(ref _StrCondicion, value); }
        /// <summary>
        /// IntIdCEN is a 16-bit integer, unlike the int IntIdCondicion, so values outside
        /// -32768..32767 cannot be assigned without an explicit narrowing cast.
        /// </summary>
        private System.Int16 _IntIdCEN;
        public System.Int16 IntIdCEN { get => _IntIdCEN; set => this.SetProperty(ref _IntIdCEN, value); }
    }
}
