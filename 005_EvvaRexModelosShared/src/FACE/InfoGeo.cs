/*
 * Holds country, department, municipality-or-city and language as plain strings.
 */
namespace EvvaRex.Modelos.Shared.FACE
{
    public class InfoGeo
    {
        public string Pais { get; set; }
        public string Departamento { get; set; }
        public string MunicipioCiudad { get; set; }
        public string Idioma { get; set; }
    }
}
