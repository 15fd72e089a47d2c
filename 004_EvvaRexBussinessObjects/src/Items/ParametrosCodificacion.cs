/*
 * Two plain data holders with no behaviour. One holds digit counts for the class, line, group and
 * reference levels, each level (except reference) with a second count for inherited digits, plus
 * an automatic-coding switch. The other is a physical inventory row with three counts, a final
 * quantity and a cost.
 */
using EvvaRex.Modelos.Shared.Base;
using YamlDotNet.Serialization;

namespace EvvaRex.BussinessObjects.Items
{
    public class ParametrosCodificacion
    {
        public int IntDigitosClase { get; set; }

        public int IntDigitosClaseHeredables { get; set; }

        public int IntDigitosLinea { get; set; }

        public int IntDigitosLineaHeredables { get; set; }

        public int IntDigitosGrupo { get; set; }

        public int IntDigitosGrupoHeredables { get; set; }

        public int IntDigitosReferencia { get; set; }

        public bool BitCodificarAutomaticamente { get; set; }
    }
}

namespace EvvaRex.BussinessObjects.Inventario
{
    public class AjusteInventarioModel : BaseModel
    {
        public decimal NumIdInventarioFisico { get; set; }

        public decimal NumIdConcepto { get; set; }
       
        public decimal NumConteo1 { get; set; }
        
        public decimal NumConteo2 { get; set; }
        
        public decimal NumConteo3 { get; set; }
        
        public decimal NumDefinitivo { get; set; }

        public decimal NumCosto { get; set; }
    }
}
