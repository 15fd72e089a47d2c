/*
 * File kinds numbered 0 to 16 by position and 17 to 22 explicitly. Image, ReportsSSRS, RDL and
 * VfpReport alias 2, 4, 4 and 3.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum FileType
    {
        [Enum(Description = "Todos")]
        None,
        Todos,
        [Enum(Description = "Imagenes")]
        Imagenes,
        [Enum(Description = "Report VFP")]
        ReportesVfp,
        [Enum(Description = "Report ReportingService")]
        ReportesRdl,
        [Enum(Description = "Microsoft Excel")]
        Excel,
        [Enum(Description = "Sping Engine")]
        Import,
        [Enum(Description = "Report For Scripts 5.0")]
        ReportesFR,
        Merlin,
        Fortis,
        DocMerlin,
        XlsMerlin,
        ExcelMerlin,
        OtherMerlin,
        Sql,
        Report,
        Document,
        Image = Imagenes,
        ReportsSSRS = ReportesRdl,
        Attachment = 17,
        Grama = 18,
        ImageRead = 19,
        Local = 20,
        PRG = 21,
        Xml = 22,
        RDL = ReportesRdl,
        VfpReport = ReportesVfp,
    }
}
