/*
 * Builds the engine document of one employee's electronic payroll for a calendar month. An
 * NM_DocumentoNominaElectronica carries the third party's name and NIT. The document's attributes
 * come from the third party and from the company parameters in Cache, and its header is a payroll
 * calculation over that month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO.Compression;
using System.Xml.Serialization;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Dapper;
using System.Dynamic;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Enums;
using IvaTagsEnum = EvvaRex.Modelos.Shared.Enums.EvvaRexTags;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.CacheInfo;

using EvvaRex.BussinessObjects.Engine;
using System.IO;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using System.Xml.XPath;
using EvvaRex.Recursos;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using System.Net.Mail;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Inventario;
using Microsoft.Win32;
using System.ServiceModel;
using EvvaRex.BussinessObjects.Nomina;
using UblSharp;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// Utilidades de factura electronica
    /// </summary>
    public static partial class FaceFuncs
    {

        /// <summary>
        /// mes must be 1 to 12 and year must be a valid year, or the DateTime constructors throw; a
        /// null idContratoNomina leaves IdContrato at 0.
        /// </summary>
        public async static Task<EngineDocument> GenerarDocumentoNomina(Merlin_Contratos newTer, int year, int mes, DapperContext context, Modules idModulo, int idTipoDocumento, decimal? idContratoNomina)
        {
            NM_DocumentoNominaElectronica tmp = new NM_DocumentoNominaElectronica();

            // Both values are trimmed here, so newTer's StrNombreApellidos and StrNitUsuario must
            // not be null.
            tmp.StrTerceroRsocial = newTer.StrNombreApellidos.Trim();
            tmp.StrNitUsuario = newTer.StrNitUsuario.Trim();

            // The payroll type is chosen by year: 2022 or earlier gives Individual, later years
            // give NIIF. The period spans the whole month; for example, year 2024 and mes 2 give
            // 2024-02-01 to 2024-02-29, because DaysInMonth returns 29.
            EngineDocument doc = new EngineDocument(idModulo, idTipoDocumento, tmp, context)
            {
                Attributes = new DocKeyAttributes(NumeracionDocumento.DatFecha)
                {
                    IntIdExternoPerson = newTer.IntIdPerson,
                    IntIdVendedor = newTer.IntIdVendedor,
                    IntIdVendedorCataTag = newTer.IntIdVendedorCataTag,
                    IntIdFormaPago = newTer.IntIdFormaPago,
                    DatPlazo = newTer.IntPlazo,
                    IntIdCausal = Cache.GetParm<int>(CONSTANTES.IDCausalPorDefecto, context),
                    IntIdConcepto = Cache.GetParm<int>(CONSTANTES.IDConcepto, context),
                    StrSerie = Cache.GetParm<string>(CONSTANTES.StrSerie, context)
                },
                Header = new NM_CalculoNominaIndividual()
                {
                    IntIdTipoNominaElectronica = year <= 2022 ? (int)TipoNomina.Individual : (int)TipoNomina.NIIF,
                    DatFecPagoIni = new DateTime(year, mes, 1),
                    DatFecPagoFin = new DateTime(year, mes, DateTime.DaysInMonth(year, mes)),
                    IdContrato = idContratoNomina ?? default,
                    StrNitUsuario = newTer.StrNitUsuario,
                },
                Host = Cache.GetParm<string>("StrMAC", context),
                Version = Cache.GetParm<string>("DecVersion", context)
            };

            // Awaited before returning, so the caller receives the document after the header's
            // SumarizarNomina has run.
            await doc.Header.SumarizarNomina();

            return doc;
        }
    }
}
