/*
 * Contract for objects that return an EvvaRex_Person through GetPerson.
 */
namespace EvvaRex.Modelos.Shared.ExternalObjects
  
{
    public interface IExternalPerson
    {
        EvvaRex_Person GetPerson();
    }
}
