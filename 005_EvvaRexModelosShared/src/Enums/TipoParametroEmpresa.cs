/*
 * Control kinds for a parameter, implicitly CheckBox 0 to TxtFind 6.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoParametroEmpresa
    {
        CheckBox,
        Combobox,
        DatePicker,
        EditBox,
        Spinner,
        TextBox,
        TxtFind
    }
}
