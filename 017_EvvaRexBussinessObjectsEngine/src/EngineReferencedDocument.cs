/*
 * Carries a referenced document's id and module, with flags for affecting inventory, purchase or
 * sales remissions, and being valid for orders.
 */
namespace EvvaRex.BussinessObjects.Engine
{
   public class EngineReferencedDocument
    {
        public string StrIdDocumento { get; set; }
        public Modelos.Shared.Enums.Modules IntIdModulo { get; set; }
        public bool BitAfectaInventario { get; set; }
        public bool BitRemisionesCompras { get; set; }
        public bool BitRemisionesVentas { get; set; }
        public bool DocMgr_OperacionValidaParaPedidos { get; set; }      
       
    }

}
