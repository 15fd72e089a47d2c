/*
 * Builds the UBL payment sections of an electronic invoice from the wrapped IFaceDoc. The
 * transaction concept's credit flag decides both outputs: a credit sale gets one payment-means
 * entry carrying the due date and one payment-terms entry measured in days, while a non-credit
 * sale gets one payment-means entry per cash movement and no terms. Payment means for cash
 * movements are resolved through tags, and missing tags are reported to EstadoValidar instead of
 * failing. The methods share only Documento and can be called in any order.
 */
using EvvaRex.Helpers;
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_PaymentHelper
    {

        public FACE_PaymentHelper(IFaceDoc doc)
        {
            this.Documento = doc;
        }

        public IFaceDoc Documento { get; set; }
        
        public async Task<List<PaymentMeansType>> GetPaymentMeans()
        {
            List<PaymentMeansType> payments;

            // On credit the cash movements are ignored entirely, and the due date is copied
            // without any check for a missing value.
            if (Documento.DocInfo.ConceptoTrans.BitTransaccionCredito)
            {
                payments = new List<PaymentMeansType>()
                {
                    new PaymentMeansType()
                    {
                        ID = (IdentifierType)"2",
                        PaymentMeansCode = (CodeType)"ZZZ",
                        PaymentDueDate = Documento.DocInfo.EncabezadoDoc.DatFechaVencimiento
                    }
                };
            }
            else
            {
                payments = new List<PaymentMeansType>();
                // A cash movement whose payment mean has no tag only records an inconsistency and
                // is skipped, so the list can come back empty when no movement is tagged or there
                // are none.
                foreach (var movCaja in Documento.DocInfo.MovCaja)
                {
                    // The lookup is by entity type payment mean, the movement's payment-mean id
                    // and the face-code tag group; the tag's Codigo becomes the UBL code.
                    var paymentTag = await EvvaRex.BussinessObjects.DataRepository.Tags.TagExtensions.GetTagByGroup(EvvaRex.Modelos.Shared.Enums.TipoEntidadEtiquetable.MedioDePago, movCaja.IntIdmedioPago, EvvaRex.Modelos.Shared.Enums.EvvaRexTagsGroups.PaymentMeanFaceCode);
                    if (paymentTag is null)
                        Documento.EstadoValidar.AddInconsistencia("", Recursos.Lenguaje.Errores.FACE_MedioDePagoSinEtiquetar + " (" + movCaja.IntIdmedioPago.ToString().Trim() + ")");
                    else
                    {
                        // Every cash-based entry gets ID "1", so several movements produce several
                        // entries with the same ID.
                        payments.Add(
                        new PaymentMeansType()
                        {
                            ID = (IdentifierType)"1",
                            PaymentMeansCode = (CodeType)paymentTag?.Codigo.Trim()
                        });
                    }
                }
            }

            return payments;
        }

        public List<PaymentTermsType> GetPaymentTerms()
        {
            List<PaymentTermsType> terms = null;
            // Non-credit documents get null rather than an empty list.
            if (Documento.DocInfo.ConceptoTrans.BitTransaccionCredito)
            {
                // Both dates are read with Value, so a credit document missing either the due date
                // or the document date throws here.
                var diff = Documento.DocInfo.EncabezadoDoc.DatFechaVencimiento.Value.IncioDelDia() - Documento.DocInfo.EncabezadoDoc.DatFechaDocumento.Value.IncioDelDia();
                terms = new List<PaymentTermsType>()
                {
                    new PaymentTermsType()
                    {
                        ReferenceEventCode = (CodeType)"2",
                        SettlementPeriod = new PeriodType()
                        {
                            DurationMeasure = new MeasureType()
                            {
                                unitCode = "DAY",
                                Value = Convert.ToDecimal(diff.TotalDays),
                            }
                        },
                    }
                };
            }
            return terms;
        }

        /// <summary>
        /// Returns null in every case, so callers receive no prepaid payment entries.
        /// </summary>
        public List<PaymentType> GetPrepaid()
        {
            List<PaymentType> payment = null;
            return payment;
        }
    }
}
