/*
 * Three retention codes as five-letter strings, each equal to its constant's name.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public static class ModoRetencion
    {
        public const string Compr="Compr";
        public const string Ningu="Ningu";
        public const string Venta="Venta";
    }
}
