/*
 * Builds the optional invoice period for an electronic invoice from a date range read through
 * FACERepository. GetPeriodType resets the shared Period list, picks the range source by the
 * header's module, and returns null instead of an empty list when no period was added.
 * Acueducto_BK_Alcantarilla_NT_P55 reads the range by billing cycle, while Ventas and
 * Muebles_hogar read it by document id; any other module adds nothing. Dates are cast to UBL
 * dates, and times are converted with UtfDate using the company's FACE_ZonaHoraria.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Helpers;
using System.Linq;
using EvvaRex.Modelos.DataRepository;
using FACERepository = EvvaRex.BussinessObjects.DataRepository.FACERepository;
using EvvaRex.Modelos;
using System;

namespace EvvaRex.FacturaElectronica.Helpers
{

    public class FACE_InvoicePeriodHelper
    {

        public FACE_InvoicePeriodHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        private IFaceDoc Documento;

        /// <summary>
        /// The private helpers add to this list, so it only exists once GetPeriodType has created
        /// it, and each call starts from a new list.
        /// </summary>
        private List<PeriodType> Period { get; set; }

        public async Task<List<PeriodType>> GetPeriodType()
        {
            Period = new List<PeriodType>();
            var mod = (Modules)Documento.DocInfo.EncabezadoDoc.IntIdModulo;
            switch (mod)
            {
               case Modules.Acueducto_BK_Alcantarilla_NT_P55:
                    await GetFactAutomaticaPeriod();
                    break;
                case Modules.Ventas: 
                    await GetFacturaPeriod();
                    break;
                case Modules.Muebles_hogar:
                    await GetFacturaPeriod();
                    break;

            }

            // Returns null when no period was added, for example for an unlisted module or for a
            // document range without a start date.
            return Period.Count() == 0 ? null : Period;
        }

        private async Task GetFacturaPeriod()
        {
            // The document's StrIdDocumento selects the range here, unlike the cycle lookup used
            // for automatic billing.
            var range = await FACERepository.GetPeridoFactByDocIdAsync(Documento.DocInfo.EncabezadoDoc.StrIdDocumento, Documento.Context);
            // The start date decides whether a period is added at all; the end time is left empty
            // when there is no end date.
            if ( range.StartDate != null)
            {
                Period.Add(new PeriodType
                {
                    StartDate = range.StartDate.HasValue ? (DateType)range.StartDate.GetValueOrDefault() : null,
                    StartTime = (TimeType)range.StartDate.Value.UtfDate(Documento.DocInfo.Empresa.FACE_ZonaHoraria),
                    EndDate = range.EndDate.HasValue ? (DateType)range.EndDate.GetValueOrDefault() : null,
                    EndTime = range.EndDate.HasValue ? (TimeType)range.EndDate.Value.UtfDate(Documento.DocInfo.Empresa.FACE_ZonaHoraria) : null
                });
            }
        }

        private  async Task GetFactAutomaticaPeriod()
        {
            var range = await FACERepository.GetPeridoFactByCicloAsync(Documento.DocInfo.EncabezadoDoc.IdCicloFacturaESP, Documento.Context);
                    // This path has no start-date check: StartTime and EndTime both read .Value,
                    // so a cycle range missing either date throws InvalidOperationException.
                    Period.Add(new PeriodType
                    {
                StartDate = range.StartDate.HasValue ? 
                            (DateType)range.StartDate.GetValueOrDefault() : null,
                StartTime = (TimeType)range.StartDate.Value.UtfDate(Documento.DocInfo.Empresa.FACE_ZonaHoraria),
                EndDate = range.EndDate.HasValue ? 
                            (DateType)range.EndDate.GetValueOrDefault() : null,
                EndTime = (TimeType)range.EndDate.Value.UtfDate(Documento.DocInfo.Empresa.FACE_ZonaHoraria)
                    });
        }
    }
}
