namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum TipoHorario
    {
        /// <summary>
        /// Bit-like layout: adding 1 marks night and 2 marks holiday, so ExtraNocturnoFestivo is 4
        /// plus 1 plus 2, which gives 7.
        /// </summary>
        Diurno=0,
        Nocturno=1,
        DiurnoFestivo=2,
        NocturnoFestivo=3,
        ExtraDiurno=4,
        ExtraNocturno=5,
        ExtraDiurnoFestivo=6,
        ExtraNocturnoFestivo=7
    }
}
