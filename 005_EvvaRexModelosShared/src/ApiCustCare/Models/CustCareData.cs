using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.ApiCustCare.Models;

/// <summary>
/// Solicitud de apellidos de un cliente
/// </summary>
public class CustCareApellidosRequest
{
    public string? CustId { get; set; }
    public string? Valor { get; set; }
}

/// <summary>
/// Nombre completo con partes (nombres y apellidos)
/// </summary>
public class NombreCompleto
{
    /// <summary>
    /// Each part keeps its own text and whether it counts as a first name, so the four slots can be
    /// filled independently and any of them may stay null.
    /// </summary>
    public ParteNombre? PrimerNombre { get; set; }
    public ParteNombre? SegundoNombre { get; set; }
    public ParteNombre? PrimerApellido { get; set; }
    public ParteNombre? SegundoApellido { get; set; }
    public string? NombreOriginal { get; set; }
    /// <summary>
    /// Unlike the other members this list is not nullable, and it starts with no instance until a
    /// caller assigns one.
    /// </summary>
    public List<string> PartesDelNombre { get; set; }
}

/// <summary>
/// Parte del nombre con información de uso
/// </summary>
public class ParteNombre
{
    public string? Descripcion { get; set; }
    public bool EsNombre { get; set; }
}
