namespace EvvaRex.BussinessObjects.FilesBO
{
    /// <summary>
    /// Which part of a stored history file is wanted: the header wrapper, its decoded data, or a plain
    /// (not encoded) XML file returned as it is.
    /// </summary>
    public enum HistoriaXmlType
    {
        CABECERA,
        DATOS,
        NoCod,
    }
}
