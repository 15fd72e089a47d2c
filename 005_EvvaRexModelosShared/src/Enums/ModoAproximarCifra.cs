/*
 * Approximation modes whose values leave gaps: 1, 3 to 7, 9 to 12, 14 to 17 and 19 to 21; zero
 * matches none.
 */
namespace EvvaRex.Modelos.Shared.Enums
{    
    public enum ModoAproximarCifra
    {
        NoAproximar = 1,
        AproximarAlaMoneda = 3,
        RedondearSinDecimales=4,
        RedondearADecenas=5,
        RedondearACentenas=6,
        RedondearAMiles=7,
        ProximoEntero = 9,
        ProximaDecena=10,
        ProximaCentena =11,
        ProximoMil=12,
        EnteroAnterior=14,
        DecenaAnterior=15,
        CentenaAnterior=16,
        MilAnterior=17,
        Al50Anterior = 19,
        /// <summary>
        /// Takes 20 implicitly after Al50Anterior's 19, and Al50Siguiente takes 21.
        /// </summary>
        RedondearA50,
        Al50Siguiente
    }
}
