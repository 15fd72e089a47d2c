using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems
    {
        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadoValidar
            EstadoValidar { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas
        >? Lineas { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos
        >? Grupos { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items
        >? Items { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem
        >? TagsXItem { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags
        >? Tags { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones
        >? Condiciones { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Permisos
            Permisos { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos
        >? Tiempos { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones
        >? Ubicaciones { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago
        >? MediosPago { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_InfoEmpresa
            InfoEmpresa { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PrintingData
            PrintingData { get; }

        global::EvvaRex.UI.Blazor.GraphQL.
            IGetCatalogoItems_GetCatalogoItems_PosPrintingParams
            PosPrintingParams { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones
        >? TodasLasCondiciones { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones
        > EstadisticasCondiciones { get; }

        IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.
            IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas
        > EstadisticasVentas { get; }
    }
}
