using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrderResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder
            EditItemFromOrder { get; }
    }
}
