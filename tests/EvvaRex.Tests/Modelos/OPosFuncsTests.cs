/*
 * Builds the POS print rows of a credit invoice with OPosFuncs.BuildPosDocument and checks that
 * the due date is printed. Every collection in the document data is given empty, so the rows come
 * mainly from the header and the company data, printed on a 42-character paper width.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Printing;
using Xunit;

namespace EvvaRex.Tests.Modelos
{
    public class OPosFuncsTests
    {
        [Fact]
        public void A_credit_sale_prints_its_due_date()
        {
            var empresa = new InfoEmpresa { StrRazonSocial = "EMPRESA", StrNit = "900", IntDigitoVerificacion = "1", ComentariosFactura = "GRACIAS" };
            var datos = new DocumentPrintingData
            {
                Encabezado = new DocumentoEncabezado
                {
                    StrNombreDocumento = "FACTURA", StrPrefijoDocumento = "FV", NumDocumentonumero = 7, StrEstacionDeTrabajo = "CAJA1",
                    BitTransaccionCredito = true, DatFechaGenera = new DateTime(2024, 1, 10), DatFechaVencimiento = new DateTime(2024, 2, 9)
                },
                Detalle = new ObservableCollection<DocumentoDetalle>(), Caja = new ObservableCollection<FacturaDetalleCaja>(),
                ResumenImpuestos = new ObservableCollection<FacturaImpuestos>(), Subtotales = new ObservableCollection<Subtotal>(),
                Mensajes = new List<Mensajes>(), InfoEmpresa = empresa, PosPrintingFormatInfo = new PosPrintingFormatInfo { PosPrintingPaperWidthChars = 42 }
            };

            // The company data is passed both inside the document data and as its own argument.
            var rows = OPosFuncs.BuildPosDocument(datos, empresa);

            // Exactly one row may carry the due-date label. Its text shows the due date with the
            // day before the month.
            var vence = Assert.Single(rows, r => r.Text.Contains("Vence:"));
            Assert.Contains("09/02/2024", vence.Text);
        }
    }
}
