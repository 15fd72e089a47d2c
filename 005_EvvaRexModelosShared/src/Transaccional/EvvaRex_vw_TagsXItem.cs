/*
 * Links a tag id to a concept id with an attached string value. Each setter passes its backing
 * field by reference to SetProperty from BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_TagsXItem : BaseModel
    {
		private int _IdTag;
		private decimal _NumIdConcepto;
		private string _ValorAdjunto;
        
		public int IdTag{get{return _IdTag;}set{SetProperty(ref _IdTag, value);}}
		public decimal NumIdConcepto{get{return _NumIdConcepto;}set{SetProperty(ref _NumIdConcepto, value);}}
		public string ValorAdjunto{get{return _ValorAdjunto;}set{SetProperty(ref _ValorAdjunto, value);}}
	}
}
