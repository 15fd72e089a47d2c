using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// One choice of a list parameter of a report: the value sent and the text shown. IsSelected
    /// (from BaseModel) marks the chosen ones.
    /// </summary>
    public class Opcion : BaseModel
    {
        public Opcion()
        {
        }

        public Opcion(object valor, string descripcion)
        {
            Valor = valor;
            Descripcion = descripcion;
        }

        public object Valor { get; set; }
        public string Descripcion { get; set; }
    }
}
