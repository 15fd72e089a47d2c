/*
 * Holds one record of list, currency and list-type fields as properties whose setters all go
 * through SetProperty from BaseModel, passing the backing field by reference. The class only
 * stores values and derives, validates or links none of them.
 */
#region Using

using EvvaRex.Modelos.Shared.Base;
using System;


#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class Merlin_vw_ListasPrecios : BaseModel
	{
		private int _IntIdLista;
		private string _StrCodigoLista;
		private string _StrNombreLista;
		private bool _BitListaSistema;
		private string _StrUsuarioCrea;
		private DateTime _DatFechaCrea;
		private int _IntIdmoneda;
		/// <summary>
		/// StrNombreMoneda, StrSimbolo and StrAbreviatura are set independently of IntIdmoneda,
		/// just as StrDescripcionTipoLista is set apart from IntIdTipoLista. Changing an id alone
		/// leaves the old text in place.
		/// </summary>
		private string _StrNombreMoneda;
		private string _StrSimbolo;
		private string _StrAbreviatura;
		private int _IntIdTipoLista;
		private string _StrDescripcionTipoLista;
		/// <summary>
		/// The setter applies no bound or scale to this decimal, so the class does not fix whether
		/// a stored value is a fraction or a whole percentage.
		/// </summary>
		private decimal _NumPorcentajeUtilidad;

		#region Public

		public int IntIdLista { get => _IntIdLista; set => SetProperty(ref _IntIdLista, value); }
		public string StrCodigoLista { get => _StrCodigoLista; set => SetProperty(ref _StrCodigoLista, value); }
		public string StrNombreLista { get => _StrNombreLista; set => SetProperty(ref _StrNombreLista, value); }
		public bool BitListaSistema { get => _BitListaSistema; set => SetProperty(ref _BitListaSistema, value); }
		public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); }
		public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); }
		public int IntIdmoneda { get => _IntIdmoneda; set => SetProperty(ref _IntIdmoneda, value); }
		public string StrNombreMoneda { get => _StrNombreMoneda; set => SetProperty(ref _StrNombreMoneda, value); }
		public string StrSimbolo { get => _StrSimbolo; set => SetProperty(ref _StrSimbolo, value); }
		public string StrAbreviatura { get => _StrAbreviatura; set => SetProperty(ref _StrAbreviatura, value); }
		public int IntIdTipoLista { get => _IntIdTipoLista; set => SetProperty(ref _IntIdTipoLista, value); }
		public string StrDescripcionTipoLista { get => _StrDescripcionTipoLista; set => SetProperty(ref _StrDescripcionTipoLista, value); }
		public decimal NumPorcentajeUtilidad { get => _NumPorcentajeUtilidad; set => SetProperty(ref _NumPorcentajeUtilidad, value); }
		#endregion
	}
}
