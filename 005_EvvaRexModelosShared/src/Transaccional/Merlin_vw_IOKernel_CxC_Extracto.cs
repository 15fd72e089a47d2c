/*
 * Holds one row of twelve values as a flat property bag. Each public property reads its private
 * backing field directly and writes through the SetProperty method inherited from BaseModel, so
 * every assignment gets whatever handling that base method applies. The class has no logic, no
 * validation and no required order between properties, and any of them can be set on its own.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional;

public class Merlin_vw_IOKernel_CxC_Extracto : BaseModel
{
	#region Fields
	/// <summary>
	/// The non-nullable decimal and bool fields start at 0 and false until set, so an unassigned
	/// contract id reads as 0 rather than signalling that it is missing.
	/// </summary>
	private decimal _NumIdContrato;
	private string _StrIdDocumentoCruce;
	private string _StrIdDocumento;
	/// <summary>
	/// The date and the value are nullable, so a missing date or amount stays null and can be told
	/// apart from a zero amount or a default DateTime.
	/// </summary>
	private System.Nullable<System.DateTime> _DatFechaDocumento;
	private System.Nullable<decimal> _NumValorDoc;
	private string _StrObservacionDocumento;
	private string _StrIdCr_Db;
	private string _StrNombreDocumento;
	private decimal _NumContratoNumero;
	private bool _BitAutomatico;
	private string _StrIdDocumentoFinal;
	private string _StrIdDocumentoFinalCruce;

	#endregion

	#region Properties (CASING ORIGINAL - EXACTO)

	public decimal NumIdContrato
	{
		get { return _NumIdContrato; }
		// The field is passed by ref so that SetProperty decides how the backing field is updated;
		// assigning the field directly would bypass that base logic.
		set { SetProperty(ref _NumIdContrato, value); }
	}

	public string StrIdDocumentoCruce
	{
		get { return _StrIdDocumentoCruce; }
		set { SetProperty(ref _StrIdDocumentoCruce, value); }
	}

	public string StrIdDocumento
	{
		get { return _StrIdDocumento; }
		set { SetProperty(ref _StrIdDocumento, value); }
	}

	public System.Nullable<System.DateTime> DatFechaDocumento
	{
		get { return _DatFechaDocumento; }
		set { SetProperty(ref _DatFechaDocumento, value); }
	}

	public System.Nullable<decimal> NumValorDoc
	{
		get { return _NumValorDoc; }
		set { SetProperty(ref _NumValorDoc, value); }
	}

	public string StrObservacionDocumento
	{
		get { return _StrObservacionDocumento; }
		set { SetProperty(ref _StrObservacionDocumento, value); }
	}

	public string StrIdCr_Db
	{
		get { return _StrIdCr_Db; }
		set { SetProperty(ref _StrIdCr_Db, value); }
	}

	public string StrNombreDocumento
	{
		get { return _StrNombreDocumento; }
		set { SetProperty(ref _StrNombreDocumento, value); }
	}

	public decimal NumContratoNumero
	{
		get { return _NumContratoNumero; }
		set { SetProperty(ref _NumContratoNumero, value); }
	}

	public bool BitAutomatico
	{
		get { return _BitAutomatico; }
		set { SetProperty(ref _BitAutomatico, value); }
	}

	public string StrIdDocumentoFinal
	{
		get { return _StrIdDocumentoFinal; }
		set { SetProperty(ref _StrIdDocumentoFinal, value); }
	}

	public string StrIdDocumentoFinalCruce
	{
		get { return _StrIdDocumentoFinalCruce; }
		set { SetProperty(ref _StrIdDocumentoFinalCruce, value); }
	}

	#endregion
}
