/*
 * Builds the zip file name for a batch and the XML name for each document in it. A zip name is "z"
 * followed by the company NIT zero-padded to 10, the technology provider id padded to 3, the last
 * two digits of the current year, and the send number padded to 8. A document name puts the
 * document-type prefix in front of the same parts and ends in .xml. SetNameParts must run before
 * ZipName or DocName; both public Get methods call it first. The parts are stored in properties,
 * so IdEnvio and Year keep the values from the last call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.FACE;


namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_NamesHelper
    {
        /// <summary>
        /// Inicializa el helper con una lista de documentos. para efectos de generar nombres.
        /// </summary>
        /// <param name="docs"></param>
        public FACE_NamesHelper(List<IFaceDoc> docs)
        {
            Documentos = docs;
        }

        /// <summary>
        /// Inicializa el helper con los datos de un documento. para efectos de generar nombres.
        /// </summary>
        /// <param name="doc"></param>
        public FACE_NamesHelper(IFaceDoc doc)
        {
            Documentos = new List<IFaceDoc> { doc };
        }

        /// <summary>
        /// The first document supplies the context for the NIT lookup and the provider id; all
        /// documents share those parts.
        /// </summary>
        List<IFaceDoc> Documentos { get; set; }
        string IdProveedorTecnologico { get; set; }
        string NitEmpresa { get; set; }
        public string IdEnvio { get; set; }
        string NamePrefix { get; set; }
        public string Year { get; set; }

        /// <summary>
        /// Retorna el nombre del archivo comprimido segun convención DIAN
        /// </summary>
        public async Task<string> GetZippedName(decimal numeroDelEnvio)
        {
            await SetNameParts(numeroDelEnvio);
            return ZipName();
        }

        /// <summary>
        /// Retorna los nombres del archivo comprimido y de los archivos xml de cada documento, segun convención DIAN
        /// </summary>
        public async Task<List<Enums.FACE_DocNames>> GetNames(decimal numeroDelEnvio)
        {
            await SetNameParts(numeroDelEnvio);
            var zipedName = ZipName();
            var names = new List<Enums.FACE_DocNames>();
            foreach (var doc in Documentos)
            {
                names.Add
                (
                    new Enums.FACE_DocNames
                    {
                        IdDocumento = doc.DocInfo.EncabezadoDoc.StrIdDocumento,
                        DocName = DocName(doc),
                        ZipName = zipedName
                    }
               );
            }
            return names;
        }

        /// <summary>
        /// Health-sector types are first mapped by AjustarTipoDocumentoSalud. The enum name
        /// returned becomes the file prefix, and ContingenciaFactura shares the Factura prefix; any
        /// type not listed throws NotImplementedException.
        /// </summary>
        public static FaceTipoDocumentoEnvio GetPrefix(Modelos.Shared.FACE.FACE_TipoDocumento tipoDoc)
        {
            tipoDoc =
               FaceFuncsGen.AjustarTipoDocumentoSalud(tipoDoc);

            switch (tipoDoc)
            {
                case Modelos.Shared.FACE.FACE_TipoDocumento.Factura:
                case Modelos.Shared.FACE.FACE_TipoDocumento.FacturaExportacion:
                    return FaceTipoDocumentoEnvio.factura;

                case Modelos.Shared.FACE.FACE_TipoDocumento.NotaCredito:
                    return FaceTipoDocumentoEnvio.notacredito;

                case Modelos.Shared.FACE.FACE_TipoDocumento.NotaDebito:
                    return FaceTipoDocumentoEnvio.notadebito;

                case Modelos.Shared.FACE.FACE_TipoDocumento.DocumentoSoporteCompra:
                    return FaceTipoDocumentoEnvio.ds;

                case Modelos.Shared.FACE.FACE_TipoDocumento.NotaCreditoDocumentoSoporteCompra:
                    return FaceTipoDocumentoEnvio.ncds;

                case Modelos.Shared.FACE.FACE_TipoDocumento.NotaCreditoServiciosPublicosDomiciliarios:
                    return FaceTipoDocumentoEnvio.pos_ncss;

                case Modelos.Shared.FACE.FACE_TipoDocumento.FacturaServiciosPublicosDomiciliarios:
                    return FaceTipoDocumentoEnvio.pos_fs;

                case Modelos.Shared.FACE.FACE_TipoDocumento.NotadebitoServiciosPublicosDomiciliarios:
                    return FaceTipoDocumentoEnvio.pos_nds;

                case Modelos.Shared.FACE.FACE_TipoDocumento.ContingenciaFactura:
                    return FaceTipoDocumentoEnvio.factura;

                case Modelos.Shared.FACE.FACE_TipoDocumento.ContingenciaNotaCredito:
                    return FaceTipoDocumentoEnvio.cnc;

                case Modelos.Shared.FACE.FACE_TipoDocumento.ContingenciaNotaDebito:
                    return FaceTipoDocumentoEnvio.cnd;

                case Modelos.Shared.FACE.FACE_TipoDocumento.AnulacionDocumentoSoporteCompra:
                    return FaceTipoDocumentoEnvio.ed;

                default:
                    throw new NotImplementedException
                    (
                        $"FACE: Tipo de documento no implementado: {tipoDoc.ToString()}"
                        );
            }

        }

        private string DocName(IFaceDoc doc)
        {
            NamePrefix = GetPrefix(doc.TipoDocumento).ToString();
            // With NIT 123456789, provider 7 and send number 42, this gives "factura" +
            // "0123456789" + "007" + two year digits + "00000042" + ".xml".
            return $"{NamePrefix}{NitEmpresa}{IdProveedorTecnologico}{Year}{IdEnvio}.xml";
        }

        private string ZipName()
        {
            return $"z{NitEmpresa}{IdProveedorTecnologico}{Year}{IdEnvio}.zip";
        }

        private async Task SetNameParts(decimal idEnvio)
        {
            var context = Documentos.FirstOrDefault().Context;
            var idProvTec = Documentos.First().DocInfo.Empresa.FACE_IdProveedorTecnologico;

            // PadLeft followed by Replace(" ", "0") zero-pads to the width; any inner spaces also
            // become zeros, and longer values are kept whole.
            IdProveedorTecnologico =

                idProvTec.Trim()
                .PadLeft(3).Replace(" ", "0")
                ;

            NitEmpresa =
                (await Cache.GetParmAsync<string>
                (
                    "StrNit",
                    context
                ))
                .Trim()
                .PadLeft(10).Replace(" ", "0")
                ;

            // Convert.ToInt64 rounds any fractional part of the send number before it is padded to
            // 8 digits.
            IdEnvio =
                Convert.ToInt64(idEnvio).ToString().Trim()
                .PadLeft(8).Replace(" ", "0");

            // The year comes from the local clock when the names are built, not from the document,
            // and only its last two characters are kept.
            var year = DateTime.Now.Year.ToString().Trim();
            Year = year.Substring(year.Length - 2, 2).PadRight(2);
        }
    }
}
