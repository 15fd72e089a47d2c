using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ABHPermisosEspecialesData
    {
        public ABHPermisosEspecialesData(string __typename, bool? puedeModificarPedidosConfirmados = default, bool? puedeForzarLiberarBloqueo = default, bool? puedeCambiarListaAlojamiento = default, bool? puedeDarDescuentos = default, bool? puedeDarObsequios = default, bool? facturarAlCheckIn = default, bool? trasladarPosCxC = default, bool? requerirTerceroAntesDeFacturarPos = default, bool? limitarBusquedaItemsACarta = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.PuedeModificarPedidosConfirmados = puedeModificarPedidosConfirmados;
            this.PuedeForzarLiberarBloqueo = puedeForzarLiberarBloqueo;
            this.PuedeCambiarListaAlojamiento = puedeCambiarListaAlojamiento;
            this.PuedeDarDescuentos = puedeDarDescuentos;
            this.PuedeDarObsequios = puedeDarObsequios;
            this.FacturarAlCheckIn = facturarAlCheckIn;
            this.TrasladarPosCxC = trasladarPosCxC;
            this.RequerirTerceroAntesDeFacturarPos = requerirTerceroAntesDeFacturarPos;
            this.LimitarBusquedaItemsACarta = limitarBusquedaItemsACarta;
        }

        public string __typename { get; }

        public bool? PuedeModificarPedidosConfirmados { get; }

        public bool? PuedeForzarLiberarBloqueo { get; }

        public bool? PuedeCambiarListaAlojamiento { get; }

        public bool? PuedeDarDescuentos { get; }

        public bool? PuedeDarObsequios { get; }

        public bool? FacturarAlCheckIn { get; }

        public bool? TrasladarPosCxC { get; }

        public bool? RequerirTerceroAntesDeFacturarPos { get; }

        public bool? LimitarBusquedaItemsACarta { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_TiemposData
    {
        public Merlin_BR_TiemposData(string __typename, int? intIdTiempo = default, string strDescripcion = default, int? intOrden = default, decimal? numColor = default, bool? bitSistema = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IntIdTiempo = intIdTiempo;
            this.StrDescripcion = strDescripcion;
            this.IntOrden = intOrden;
            this.NumColor = numColor;
            this.BitSistema = bitSistema;
       }

        public string __typename { get; }

        public int? IntIdTiempo { get; }

        public string StrDescripcion { get; }

        public int? IntOrden { get; }

        public decimal? NumColor { get; }

        public bool? BitSistema { get; }
   }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class InfoEmpresaData
    {
        public InfoEmpresaData(string __typename, int? intIdEmpresa = default, string strRazonSocial = default, string nombreComercial = default, string logoBase64 = default, string strNit = default, string strDireccion = default, string strtelefono = default, string strEmail = default, string webSite = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IntIdEmpresa = intIdEmpresa;
            this.StrRazonSocial = strRazonSocial;
            this.NombreComercial = nombreComercial;
            this.LogoBase64 = logoBase64;
            this.StrNit = strNit;
            this.StrDireccion = strDireccion;
            this.Strtelefono = strtelefono;
            this.StrEmail = strEmail;
            this.WebSite = webSite;
        }

        public string __typename { get; }

        public int? IntIdEmpresa { get; }

        public string StrRazonSocial { get; }

        public string NombreComercial { get; }

        public string LogoBase64 { get; }

        public string StrNit { get; }

        public string StrDireccion { get; }

        public string Strtelefono { get; }

        public string StrEmail { get; }

        public string WebSite { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DocumentPrintingDataData
    {
        public DocumentPrintingDataData(string __typename, bool? escopia = default, int? numeroCopiasUbicacion = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.Escopia = escopia;
            this.NumeroCopiasUbicacion = numeroCopiasUbicacion;
        }

        public string __typename { get; }

        public bool? Escopia { get; }

        public int? NumeroCopiasUbicacion { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class PosPrintingFormatInfoData
    {
        public PosPrintingFormatInfoData(string __typename, int? posPrintingPaperWidthChars = default, int? posPrintingDecimalesMoneda = default, int? posPrintingDecimalesCantidad = default, int? posPrintingTitleFontSize = default, int? posPrintingDetailFontSize = default, bool? imprimirFacturaAlGrabar = default, int? posPrintingFeedLines = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.PosPrintingPaperWidthChars = posPrintingPaperWidthChars;
            this.PosPrintingDecimalesMoneda = posPrintingDecimalesMoneda;
            this.PosPrintingDecimalesCantidad = posPrintingDecimalesCantidad;
            this.PosPrintingTitleFontSize = posPrintingTitleFontSize;
            this.PosPrintingDetailFontSize = posPrintingDetailFontSize;
            this.ImprimirFacturaAlGrabar = imprimirFacturaAlGrabar;
            this.PosPrintingFeedLines = posPrintingFeedLines;
        }

        public string __typename { get; }

        public int? PosPrintingPaperWidthChars { get; }

        public int? PosPrintingDecimalesMoneda { get; }

        public int? PosPrintingDecimalesCantidad { get; }

        public int? PosPrintingTitleFontSize { get; }

        public int? PosPrintingDetailFontSize { get; }

        public bool? ImprimirFacturaAlGrabar { get; }

        public int? PosPrintingFeedLines { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EstadisticasCondicionesData
    {
        public EstadisticasCondicionesData(string __typename, decimal? numIdConcepto = default, int? intIdCondicion = default, int? vecesUsada = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.NumIdConcepto = numIdConcepto;
            this.IntIdCondicion = intIdCondicion;
            this.VecesUsada = vecesUsada;
        }

        public string __typename { get; }

        public decimal? NumIdConcepto { get; }

        public int? IntIdCondicion { get; }

        public int? VecesUsada { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EstadisticasVentasItemData
    {
        public EstadisticasVentasItemData(string __typename, decimal? numIdConcepto = default, decimal? cantidadVendida = default, int? orden = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.NumIdConcepto = numIdConcepto;
            this.CantidadVendida = cantidadVendida;
            this.Orden = orden;
        }

        public string __typename { get; }

        public decimal? NumIdConcepto { get; }

        public decimal? CantidadVendida { get; }

        public int? Orden { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class InfoUbicacionData
    {
        public InfoUbicacionData(string __typename, string idUltimaFactura = default, bool? isValid = default, EstadoProcesoData estadoValidar = default, Merlin_BR_MesasData ubicacion = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IdUltimaFactura = idUltimaFactura;
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
            this.Ubicacion = ubicacion;
        }

        public string __typename { get; }

        public string IdUltimaFactura { get; }

        public bool? IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }

        public Merlin_BR_MesasData Ubicacion { get; }
   }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ComandaPrintAlertData
    {
        public ComandaPrintAlertData(string __typename, string strIdDocumento = default, int? intIdMesa = default, string strNombreMesa = default, PrintVersionOptions? printVersion = default, DateTimeOffset? lastAttemptUtc = default, global::System.Collections.Generic.IReadOnlyList<ComandaCenPrintFailureData> failedCens = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.StrIdDocumento = strIdDocumento;
            this.IntIdMesa = intIdMesa;
            this.StrNombreMesa = strNombreMesa;
            this.PrintVersion = printVersion;
            this.LastAttemptUtc = lastAttemptUtc;
            this.FailedCens = failedCens;
        }

        public string __typename { get; }

        public string StrIdDocumento { get; }

        public int? IntIdMesa { get; }

        public string StrNombreMesa { get; }

        public PrintVersionOptions? PrintVersion { get; }

        public DateTimeOffset? LastAttemptUtc { get; }

        public global::System.Collections.Generic.IReadOnlyList<ComandaCenPrintFailureData> FailedCens { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ComandaCenPrintFailureData
    {
        public ComandaCenPrintFailureData(string __typename, int? intIdCEN = default, string strNombreCEN = default, string message = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IntIdCEN = intIdCEN;
            this.StrNombreCEN = strNombreCEN;
            this.Message = message;
        }

        public string __typename { get; }

        public int? IntIdCEN { get; }

        public string StrNombreCEN { get; }

        public string Message { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ComandaPrintStatusData
    {
         public ComandaPrintStatusData(string __typename, string strIdDocumento = default, bool? isPrinting = default, string strPrintingBy = default)
         {
             this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
             this.StrIdDocumento = strIdDocumento;
             this.IsPrinting = isPrinting;
             this.StrPrintingBy = strPrintingBy;
         }

        public string __typename { get; }

        public string StrIdDocumento { get; }

        public bool? IsPrinting { get; }

        public string StrPrintingBy { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenSessionInfoData
    {
        public ParkingOpenSessionInfoData(string __typename, string strIdDocumento = default, string strIdDocumentoFinal = default, string strPlaca = default, DateTimeOffset? datEntrada = default, bool? bitSalidaGratuita = default, bool? bitSesionCerrada = default, bool? bitRequiereCobroOperador = default, ParkingCargoResultData cargo = default, global::System.Collections.Generic.IReadOnlyList<ParkingMedioPagoOptionData> mediosPago = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.StrIdDocumento = strIdDocumento;
            this.StrIdDocumentoFinal = strIdDocumentoFinal;
            this.StrPlaca = strPlaca;
            this.DatEntrada = datEntrada;
            this.BitSalidaGratuita = bitSalidaGratuita;
            this.BitSesionCerrada = bitSesionCerrada;
            this.BitRequiereCobroOperador = bitRequiereCobroOperador;
            this.Cargo = cargo;
            this.MediosPago = mediosPago;
        }

        public string __typename { get; }

        public string StrIdDocumento { get; }

        public string StrIdDocumentoFinal { get; }

        public string StrPlaca { get; }

        public DateTimeOffset? DatEntrada { get; }

        public bool? BitSalidaGratuita { get; }

        public bool? BitSesionCerrada { get; }

        public bool? BitRequiereCobroOperador { get; }

        public ParkingCargoResultData Cargo { get; }

        public global::System.Collections.Generic.IReadOnlyList<ParkingMedioPagoOptionData> MediosPago { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingCargoResultData
    {
        public ParkingCargoResultData(string __typename, int? minutosEstacionados = default, int? minutosFacturables = default, int? periodosTarifa = default, decimal? valorUnitarioPeriodo = default, decimal? montoCargo = default, bool? bitCortesiaReduceCargo = default, bool? bitCortesiaVistaPrevia = default, bool? bitGraciaEntradaSinFactura = default, bool? bitGraciaSalidaSinFactura = default, bool? bitGraciaExpiradaDespuesFacturaPos = default, bool? bitCargoPendienteSinFactura = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.MinutosEstacionados = minutosEstacionados;
            this.MinutosFacturables = minutosFacturables;
            this.PeriodosTarifa = periodosTarifa;
            this.ValorUnitarioPeriodo = valorUnitarioPeriodo;
            this.MontoCargo = montoCargo;
            this.BitCortesiaReduceCargo = bitCortesiaReduceCargo;
            this.BitCortesiaVistaPrevia = bitCortesiaVistaPrevia;
            this.BitGraciaEntradaSinFactura = bitGraciaEntradaSinFactura;
            this.BitGraciaSalidaSinFactura = bitGraciaSalidaSinFactura;
            this.BitGraciaExpiradaDespuesFacturaPos = bitGraciaExpiradaDespuesFacturaPos;
            this.BitCargoPendienteSinFactura = bitCargoPendienteSinFactura;
        }

        public string __typename { get; }

        public int? MinutosEstacionados { get; }

        public int? MinutosFacturables { get; }

        public int? PeriodosTarifa { get; }

        public decimal? ValorUnitarioPeriodo { get; }

        public decimal? MontoCargo { get; }

        public bool? BitCortesiaReduceCargo { get; }

        public bool? BitCortesiaVistaPrevia { get; }

        public bool? BitGraciaEntradaSinFactura { get; }

        public bool? BitGraciaSalidaSinFactura { get; }

        public bool? BitGraciaExpiradaDespuesFacturaPos { get; }

        public bool? BitCargoPendienteSinFactura { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingMedioPagoOptionData
    {
        public ParkingMedioPagoOptionData(string __typename, int? intIdmedioPago = default, string strDescripcionMedioPago = default, bool? bitEfectivo = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IntIdmedioPago = intIdmedioPago;
            this.StrDescripcionMedioPago = strDescripcionMedioPago;
            this.BitEfectivo = bitEfectivo;
        }

        public string __typename { get; }

        public int? IntIdmedioPago { get; }

        public string StrDescripcionMedioPago { get; }

        public bool? BitEfectivo { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenSessionsPageResultData
    {
        public ParkingOpenSessionsPageResultData(string __typename, int? totalCount = default, bool? hasMore = default, global::System.Collections.Generic.IReadOnlyList<ParkingOpenSessionListItemData> items = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.TotalCount = totalCount;
            this.HasMore = hasMore;
            this.Items = items;
        }

        public string __typename { get; }

        public int? TotalCount { get; }

        public bool? HasMore { get; }

        public global::System.Collections.Generic.IReadOnlyList<ParkingOpenSessionListItemData> Items { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenSessionListItemData
    {
        public ParkingOpenSessionListItemData(string __typename, string strPlaca = default, DateTimeOffset? datEntrada = default, string strIdDocumentoFinal = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.StrPlaca = strPlaca;
            this.DatEntrada = datEntrada;
            this.StrIdDocumentoFinal = strIdDocumentoFinal;
        }

        public string __typename { get; }

        public string StrPlaca { get; }

        public DateTimeOffset? DatEntrada { get; }

        public string StrIdDocumentoFinal { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingSaveCheckInPhotoResultData
    {
        public ParkingSaveCheckInPhotoResultData(string __typename, string strIdArchivoFoto = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.StrIdArchivoFoto = strIdArchivoFoto;
        }

        public string __typename { get; }

        public string StrIdArchivoFoto { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingCheckInResultData
    {
        public ParkingCheckInResultData(string __typename, bool? isValid = default, EstadoProcesoData estadoValidar = default, string strIdDocumento = default, string strPlaca = default, string printEscPosBase64 = default, string printBarcodeEscPosBase64 = default, string printBarcodeScanValue = default, global::System.Collections.Generic.IReadOnlyList<PrintingRowData> printRows = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
            this.StrIdDocumento = strIdDocumento;
            this.StrPlaca = strPlaca;
            this.PrintEscPosBase64 = printEscPosBase64;
            this.PrintBarcodeEscPosBase64 = printBarcodeEscPosBase64;
            this.PrintBarcodeScanValue = printBarcodeScanValue;
            this.PrintRows = printRows;
        }

        public string __typename { get; }

        public bool? IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }

        public string StrIdDocumento { get; }

        public string StrPlaca { get; }

        public string PrintEscPosBase64 { get; }

        public string PrintBarcodeEscPosBase64 { get; }

        public string PrintBarcodeScanValue { get; }

        public global::System.Collections.Generic.IReadOnlyList<PrintingRowData> PrintRows { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class PrintingRowData
    {
        public PrintingRowData(string __typename, string text = default, string oPosText = default, OPosFontWeigths? fontWeigth = default, OPosAlignments? textAlignment = default, PrintFunction? function = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.Text = text;
            this.OPosText = oPosText;
            this.FontWeigth = fontWeigth;
            this.TextAlignment = textAlignment;
            this.Function = function;
        }

        public string __typename { get; }

        public string Text { get; }

        public string OPosText { get; }

        public OPosFontWeigths? FontWeigth { get; }

        public OPosAlignments? TextAlignment { get; }

        public PrintFunction? Function { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingValidateExitResultData
    {
        public ParkingValidateExitResultData(string __typename, bool? isValid = default, EstadoProcesoData estadoValidar = default, ParkingCargoResultData cargo = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
            this.Cargo = cargo;
        }

        public string __typename { get; }

        public bool? IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }

        public ParkingCargoResultData Cargo { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingCollectPaymentResultData
    {
        public ParkingCollectPaymentResultData(string __typename, bool? isValid = default, EstadoProcesoData estadoValidar = default, string strIdDocumento = default, string strIdDocumentoFactura = default, bool? bitSoloVistaPreviaCobro = default, bool? bitSesionCerrada = default, string printEscPosBase64 = default, global::System.Collections.Generic.IReadOnlyList<PrintingRowData> printRows = default, ParkingCargoResultData cargo = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
            this.StrIdDocumento = strIdDocumento;
            this.StrIdDocumentoFactura = strIdDocumentoFactura;
            this.BitSoloVistaPreviaCobro = bitSoloVistaPreviaCobro;
            this.BitSesionCerrada = bitSesionCerrada;
            this.PrintEscPosBase64 = printEscPosBase64;
            this.PrintRows = printRows;
            this.Cargo = cargo;
        }

        public string __typename { get; }

        public bool? IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }

        public string StrIdDocumento { get; }

        public string StrIdDocumentoFactura { get; }

        public bool? BitSoloVistaPreviaCobro { get; }

        public bool? BitSesionCerrada { get; }

        public string PrintEscPosBase64 { get; }

        public global::System.Collections.Generic.IReadOnlyList<PrintingRowData> PrintRows { get; }

        public ParkingCargoResultData Cargo { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingLinkPosInvoiceResultData
    {
        public ParkingLinkPosInvoiceResultData(string __typename, bool? isValid = default, EstadoProcesoData estadoValidar = default, string strIdDocumentoPedido = default, string strIdDocumentoPos = default, bool? bitYaVinculado = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
            this.StrIdDocumentoPedido = strIdDocumentoPedido;
            this.StrIdDocumentoPos = strIdDocumentoPos;
            this.BitYaVinculado = bitYaVinculado;
        }

        public string __typename { get; }

        public bool? IsValid { get; }

        public EstadoProcesoData EstadoValidar { get; }

        public string StrIdDocumentoPedido { get; }

        public string StrIdDocumentoPos { get; }

        public bool? BitYaVinculado { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EvvaRex_PreferenciasUsuarioData
    {
        public EvvaRex_PreferenciasUsuarioData(string __typename, int? idPreferencia = default, string prefKey = default, string tipoDatoPreferencia = default, int? intValue = default, bool? bitValue = default, string stringValue = default, decimal? numValue = default, DateTimeOffset? dateValue = default)
        {
            this.__typename = __typename ?? throw new System.ArgumentNullException(nameof(__typename));
            this.IdPreferencia = idPreferencia;
            this.PrefKey = prefKey;
            this.TipoDatoPreferencia = tipoDatoPreferencia;
            this.IntValue = intValue;
            this.BitValue = bitValue;
            this.StringValue = stringValue;
            this.NumValue = numValue;
            this.DateValue = dateValue;
        }

        public string __typename { get; }

        public int? IdPreferencia { get; }

        public string PrefKey { get; }

        public string TipoDatoPreferencia { get; }

        public int? IntValue { get; }

        public bool? BitValue { get; }

        public string StringValue { get; }

        public decimal? NumValue { get; }

        public DateTimeOffset? DateValue { get; }
    }

    /// <summary>
    /// Provee serialización e hidratación de identificadores de entidades
    /// utilizadas por <see cref="StrawberryShake" /> para representar entidades de tipo consulta.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AbhGraphQLClientEntityIdFactory : StrawberryShake.IEntityIdSerializer
    {
        private static readonly global::System.Text.Json.JsonWriterOptions _options = new global::System.Text.Json.JsonWriterOptions
        {
            Indented = false
        };

        /// <summary>
        /// Convierte una representación JSON de <param name="obj" /> en
        /// <see cref="global::StrawberryShake.EntityId" />.
        /// </summary>
        /// <param name="obj">
        /// La representación JSON de <see cref="global::StrawberryShake.EntityId" />.
        /// </param>
        /// <returns>
        /// Siempre lanza <see cref="global::System.NotSupportedException" />
        /// </returns>
        /// <exception cref="global::System.NotSupportedException">
        /// No hay ningún identificador de entidad mapeado a un tipo de entidad
        /// </exception>
        [return: global::System.Diagnostics.CodeAnalysis.NotNullAttribute()]
        public StrawberryShake.EntityId Parse(global::System.Text.Json.JsonElement obj)
        {
            var typeName = obj.GetProperty("__typename").GetString();
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Formatea un <see cref="global::StrawberryShake.EntityId" /> en una
        /// cadena de texto que puede ser utilizada como identificador único de la entidad.
        /// </summary>
        /// <param name="entityId">
        /// El identificador de entidad
        /// </param>
        /// <returns>
        /// Siempre lanza <see cref="global::System.NotSupportedException" />
        /// </returns>
        [return: global::System.Diagnostics.CodeAnalysis.NotNullAttribute()]
        public string Format([global::System.Diagnostics.CodeAnalysis.NotNullAttribute()] StrawberryShake.EntityId entityId)
        {
            var span = entityId.Name.AsSpan();
            switch (span.Length)
            {
                default:
                    throw new global::System.NotSupportedException();
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AbhGraphQLClientStoreAccessor
        : global::StrawberryShake.StoreAccessor
    {
        public AbhGraphQLClientStoreAccessor(
            global::StrawberryShake.IOperationStore operationStore,
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer entityIdSerializer,
            global::System.Collections.Generic.IEnumerable<global::StrawberryShake.IOperationRequestFactory> requestFactories,
            global::System.Collections.Generic.IEnumerable<global::StrawberryShake.IOperationResultDataFactory> resultDataFactories)
        : base (
            operationStore,
            entityStore,
            entityIdSerializer,
            requestFactories,
            resultDataFactories)
        {
        }
    }
}
