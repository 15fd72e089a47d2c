// Selection interfaces of GetGruposUbicaciones that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetGruposUbicaciones_GetGruposUbicaciones_Merlin_BR_Ubicaciones
    {
        /// <summary>
        /// Non-nullable, so every object implementing this selection has an identifier, while the
        /// string members may be null and need a check before use.
        /// </summary>
        global::System.Int32 IntIdUbicacion { get; }

        global::System.String? StrDescripcionUbicacion { get; }

        global::System.String? StrLinkImage { get; }

        global::System.String? StrRGB_Ubi { get; }

        /// <summary>
        /// This flag and the next are plain Boolean, so they are always true or false and never
        /// null.
        /// </summary>
        global::System.Boolean BitDomicilios { get; }

        global::System.Boolean BitMostrarEnVisorMesas { get; }

        global::System.String? StrTipoubicacion { get; }

        global::System.String? StrLinkImage2 { get; }
    }
}
