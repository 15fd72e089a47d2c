using EvvaRex.BussinessObjects.FilesBO.Schema;

namespace EvvaRex.Recursos.Controles.Controls.Esquemas
{
    /// <summary>
    /// A control that edits one item of a schema form: the item it shows, its value as stored text, and the
    /// event it raises when the user changes that value.
    /// </summary>
    public interface ISchemaControl
    {
        EvvaRexSchemaItem SchemaItem { get; set; }
        string GetValue();
        event SchemaValuesChangedHandler ValueChanged;
    }
}
