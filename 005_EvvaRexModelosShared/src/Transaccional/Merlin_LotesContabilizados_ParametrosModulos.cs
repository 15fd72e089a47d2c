/*
 * Holds one parameter row that ties a batch, by its decimal NumIdLote, to a module and a company,
 * along with two string fields. There is no constructor, so the back references to
 * Merlin_LotesContabilizados and Merlin_Modulos start null. They are ignored by sqlite-net and are
 * not kept in step with the id columns.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_LotesContabilizados_ParametrosModulos : BaseModel
    {
       	private decimal _NumIdLote;
		
		public decimal NumIdLote
		{
			get { return  _NumIdLote; }
			set { SetProperty(ref  _NumIdLote, value); }
		}
       	/// <summary>
       	/// Spelled IntIdempresa with a lower-case e, unlike IntIdEmpresa on
       	/// Merlin_LotesContabilizados. sqlite-net maps by property name by default, so any mapping
       	/// or query must use this exact spelling.
       	/// </summary>
       	private int _IntIdempresa;
		
		public int IntIdempresa
		{
			get { return  _IntIdempresa; }
			set { SetProperty(ref  _IntIdempresa, value); }
		}
       	private int _IntIdModulo;
		
		public int IntIdModulo
		{
			get { return  _IntIdModulo; }
			set { SetProperty(ref  _IntIdModulo, value); }
		}
       	private string _StrIdCrDb_totales;
		
		public string StrIdCrDb_totales
		{
			get { return  _StrIdCrDb_totales; }
			set { SetProperty(ref  _StrIdCrDb_totales, value); }
		}
       	private string _StrIdCrDb_Detalle;
		
		public string StrIdCrDb_Detalle
		{
			get { return  _StrIdCrDb_Detalle; }
			set { SetProperty(ref  _StrIdCrDb_Detalle, value); }
		}
    
        private Merlin_LotesContabilizados _Merlin_LotesContabilizados;
        [SQLite.Ignore]
        public virtual Merlin_LotesContabilizados Merlin_LotesContabilizados
		{
			get { return  _Merlin_LotesContabilizados; }
			set { SetProperty(ref  _Merlin_LotesContabilizados, value); }
		}
    
        private Merlin_Modulos _Merlin_Modulos;
        [SQLite.Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
		{
			get { return  _Merlin_Modulos; }
			set { SetProperty(ref  _Merlin_Modulos, value); }
		}
    }
}
