/*
 * Parameter input kinds, implicitly MultiSelectList 0 to Decimal 13; RangeDate and Fecha alias
 * DateRange and Date.
 */
namespace EvvaRex.Modelos.Shared.Mantenimiento
{
    public enum TipoParmetro
    {
        MultiSelectList,
        UniqueSelectList,
        Date,
        DateRange,
        Text,
        BusquedaXUno,
        BusquedaXDos,
        BusquedaXTres,
        ListBuilder,
        CheckBox,
        Lista,
        Search,
        Logico,
        Decimal,
        RangeDate = DateRange,
        Fecha = Date
    }

}
