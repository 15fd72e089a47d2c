/*
 * Holds one row of a typed parameter table, identified by the string IdParametro, with a string
 * Tipo and four value slots for a bool, text, a decimal and a date. All setters route through the
 * base class's SetProperty with the matching backing field.
 */
namespace EvvaRex.Soa.Models.Server
{
    using EvvaRex.Modelos.Shared.Base;
    using System;
    
    public class EvvaRex_SoaSettings: BaseModel
    {
        private string _idParametro;
        public string IdParametro
        {
            get { return _idParametro; }
            set { SetProperty(ref _idParametro, value); }
        }
        private string _tipo;
        public string Tipo
        {
            get { return _tipo; }
            set { SetProperty(ref _tipo, value); }
        }
        /// <summary>
        /// Nullable so that slots a row does not use can stay null; nothing here ties which slot is
        /// filled to Tipo.
        /// </summary>
        private Nullable<bool> _bitValue;
        public Nullable<bool> BitValue
        {
            get { return _bitValue; }
            set { SetProperty(ref _bitValue, value); }
        }
        private string _textValue;
        public string TextValue
        {
            get { return _textValue; }
            set { SetProperty(ref _textValue, value); }
        }
        private Nullable<decimal> _numValue;
        public Nullable<decimal> NumValue
        {
            get { return _numValue; }
            set { SetProperty(ref _numValue, value); }
        }
        private Nullable<System.DateTime> _datValue;
        public Nullable<System.DateTime> DatValue
        {
            get { return _datValue; }
            set { SetProperty(ref _datValue, value); }
        }
    }
}
