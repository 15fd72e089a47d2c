using System.Text.Json;
using EvvaRex.Modelos.Shared.Base;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.Services;

public class MapGraphQlErrors
{
    /// <summary>
    /// Convierte una colección de errores de cliente GraphQL en un objeto Validable, extrayendo información relevante de las extensiones de error y combinándola en un Validable único.
    /// Esto permite unificar el manejo de validaciones provenientes de errores de GraphQL con el resto de validaciones que pueda tener el modelo.
    /// </summary>
    public EstadoProceso MapGraphQlErrorsToValidable(IEnumerable<IClientError> errors)
    {
        EstadoProceso returnValidable = new();
        foreach (var error in errors)
        {
            // Errors carrying "estadoValidar" are merged from their embedded JSON; all others
            // become a plain inconsistency built from the message.
            if (error.Extensions is not null
                && error.Extensions.TryGetValue("estadoValidar", out var estadoValidarObj))
            {
                // The extension may be a string or another object; non-strings are converted with
                // ToString before parsing.
                string? innerJson = estadoValidarObj is string s ? s : estadoValidarObj?.ToString();
                if (!string.IsNullOrEmpty(innerJson))
                {
                    // Malformed JSON throws JsonException to the caller; a literal "null" gives
                    // null, which is then passed to Join.
                    var remoteValidable = JsonSerializer.Deserialize<EstadoProceso>(innerJson.ToString()!);
                    returnValidable.Join(remoteValidable!);
                }
            }
            else
            {
                returnValidable.AddInconsistencia(error.Message);
            }
        }
        return returnValidable;
    }
}
