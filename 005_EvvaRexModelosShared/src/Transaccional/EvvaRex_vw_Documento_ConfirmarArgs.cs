/*
 * Bundles the values named for confirming a document: the ids, module, number, description, a
 * retention-calculation switch and an optional EsDummie flag. Each setter passes its backing field
 * by reference to SetProperty from BaseModel, and the class implements
 * IEvvaRex_vw_Documento_ConfirmarArgs.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_Documento_ConfirmarArgs : BaseModel, IEvvaRex_vw_Documento_ConfirmarArgs
    {
		private string _StrIdDocumento;
		private string _StrDescripcion;
		/// <summary>
		/// IntIdDocumentoModulo and EsDummie are nullable, so null means unset. IntIdModulo and
		/// IntIdDocumento default to 0 instead.
		/// </summary>
		private int? _IntIdDocumentoModulo;
		private bool _BitDocMgr_CalcRetenciones;
		private int _IntIdModulo;
		private decimal _NumDocumentonumero;
		private int _IntIdDocumento;
		private bool? _EsDummie;
        
		public string StrIdDocumento{get{return _StrIdDocumento;}set{SetProperty(ref _StrIdDocumento, value);}}
		public string StrDescripcion{get{return _StrDescripcion;}set{SetProperty(ref _StrDescripcion, value);}}
		public int? IntIdDocumentoModulo{get{return _IntIdDocumentoModulo;}set{SetProperty(ref _IntIdDocumentoModulo, value);}}
		public bool BitDocMgr_CalcRetenciones{get{return _BitDocMgr_CalcRetenciones;}set{SetProperty(ref _BitDocMgr_CalcRetenciones, value);}}
		public int IntIdModulo{get{return _IntIdModulo;}set{SetProperty(ref _IntIdModulo, value);}}
		public decimal NumDocumentonumero{get{return _NumDocumentonumero;}set{SetProperty(ref _NumDocumentonumero, value);}}
		public int IntIdDocumento{get{return _IntIdDocumento;}set{SetProperty(ref _IntIdDocumento, value);}}
		public bool? EsDummie{get{return _EsDummie;}set{SetProperty(ref _EsDummie, value);}}
	}
}
