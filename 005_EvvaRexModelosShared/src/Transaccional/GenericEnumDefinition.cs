/*
 * Plain Id and Descripcion pair, with no change notification or validation.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class GenericEnumDefinition
    { 
        public string Descripcion { get; set; }
        public int Id { get; set; }
    }
}
