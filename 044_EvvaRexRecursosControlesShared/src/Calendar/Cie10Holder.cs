namespace EvvaRex.Recursos.Controles.Shared
{
	/// <summary>
	/// One CIE-10 diagnosis of an appointment, as stored in the JSON array of a history item
	/// (EvvaRexSchema, PdfBuilder) and synced to Merlin_Citas_Detalle_Diagnostico.
	/// </summary>
	public class Cie10Holder
	{
		public string CodigoCie10 { get; set; }
		public string Descripcion { get; set; }
		public int TipoDiagnostico { get; set; }
		public string DescripcionTipo { get; set; }
	}
}
