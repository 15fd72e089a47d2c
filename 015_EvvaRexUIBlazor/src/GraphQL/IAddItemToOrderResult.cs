using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IAddItemToOrderResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder
            AddItemToOrder { get; }
    }
}
