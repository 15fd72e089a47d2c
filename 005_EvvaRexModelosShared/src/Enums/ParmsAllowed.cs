namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Values are implicit positions written out explicitly; reordering members would change stored
    /// numbers.
    /// </summary>
    public enum ParmsAllowed
    {
        StrIdDocumento = 0,
        StrIdDocumento2 = 1,
        StrIdDocumento3 = 2,
        StrIdDocumento4 = 3,
        DataSource = 4,
        Logo = 5,
        Logo2 = 6,
        Report = 7,
        Resource = 8,
        Fecha = 9,
        FechaInicial = 10,
        FechaFinal = 11,
        EstacionDeTrabajo = 12,
        NumIdServicio = 13,
        NumContratoNumero = 14,
        NumIdTercero = 15,
        IdInventario = 16,
        ModoOrdenar = 17,
        Ocultarinactivos = 18,
        OcultarItemsCero = 19,
        MostrarTeorico = 20,
        ListaPrecios = 21,
        TipoCosto = 22,
        Modulo = 23,
        Anio = 24,
        NumIdCorteX = 25,
        IdCiclo = 26,
        IdContrato = 27,
        GrupoItems = 28,
        LineaItems = 29,
        IdItem = 30,
        ModoImpresionEtiquetaEstanteria = 31,
        ListaSeparadaPorComas = 32,
        Cantidad=33,
        Booleano = 34,
        Ruta = 35,
        IntIdEventoESP = 36,
        Observaciones=37
    }

}
