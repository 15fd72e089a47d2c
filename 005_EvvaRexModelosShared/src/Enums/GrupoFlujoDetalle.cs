/*
 * Detail stages numbered 1–22, each named by a flow prefix that matches a FlujosDemanda member
 * plus a stage suffix. Nothing in the code ties the two enums together.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum GrupoFlujoDetalle
    {
        Estandar_Cotizacion = 1,
        Estandar_Cerrado = 2,
        RentaActivosherramientayEquipo_Cotizacion = 3,
        RentaActivosherramientayEquipo_Reserva = 4,
        RentaActivosherramientayEquipo_Entregado = 5,
        RentaActivosherramientayEquipo_Cerrado = 6,
        RentaActivosBanquetes_Cotizacion = 7,
        RentaActivosBanquetes_Reserva = 8,
        RentaActivosBanquetes_Entregado = 9,
        RentaActivosBanquetes_Recogiendo = 10,
        RentaActivosBanquetes_Cerrado = 11,
        Exportaciones_Grabando = 12,
        Exportaciones_Aprobado = 13,
        Exportaciones_Enproceso = 14,
        Exportaciones_Transporte = 15,
        Exportaciones_Cerrado = 16,
        /// <summary>
        /// Numbers within a flow are not contiguous: RentaActivosherramientayEquipo holds 3–6, 17
        /// and 19, and ConLiquidacionesParciales (22) has no flow prefix.
        /// </summary>
        RentaActivosherramientayEquipo_Enrevision = 17,
        AlimentosBebidas_Cerrado = 18,
        RentaActivosherramientayEquipo_LiqParcialxFecha = 19,
        Parqueadero_Ocupado = 20,
        Parqueadero_Disponible = 21,
        ConLiquidacionesParciales = 22,
    }
}
