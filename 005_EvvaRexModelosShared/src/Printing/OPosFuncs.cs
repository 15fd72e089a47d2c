/*
 * Turns document and kitchen-order data into lists of PrintingRow objects for ESC/POS receipt
 * printers, with each row cut or padded to the configured paper width. The public entry points
 * BuildPosDocument and BuildComanda first call ReloadInfo, which copies widths, number formats and
 * feed-line counts from a PosPrintingFormatInfo into static properties. Every later helper reads
 * those shared statics instead of taking parameters. A document is built section by section:
 * header, detail, subtotals, cash movements, taxes and footer. Each section sends its rows through
 * AddRow, which splits and aligns the text in Alinear and wraps it in escape commands in
 * FormatearLinea.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvvaRex.Modelos.Shared.Printing
{
  /// <summary>
  /// All state is static, so every caller in the process shares one set of layout settings. A
  /// change made through ReloadInfo or the public setters affects all later builds.
  /// </summary>
  public static class OPosFuncs
  {
    #region Properties

    public static int SubTitleFontSize { get; set; }
    private static int TitleFontSize { get; set; }
    private static int DetailFontSize { get; set; }
    private static int FooterFontSize { get; set; }
    public static string DateTimeFormat { get; set; }
    /// <summary>
    /// Holds 199 spaces, filled by the static constructor. TrimToSizeAndPadRight takes a prefix of
    /// it for null text, so lenTo must not exceed 199 in that case or Substring throws.
    /// </summary>
    private static string SpacesBase { get; set; }
    /// <summary>
    /// Set to "N" plus the configured quantity decimals. For example, 2 decimals gives "N2", so 3.5
    /// prints as 3.50 with the current culture's separators.
    /// </summary>
    private static string FormatoNumerico { get; set; }
    /// <summary>
    /// Same scheme as FormatoNumerico, but uses the money decimals and is applied to prices, totals
    /// and tax amounts.
    /// </summary>
    public static string FormatoMoneda { get; set; }
    /// <summary>
    /// Width of a money column. Totals and line values use one extra character (MonedaTrimmerTo +
    /// 1).
    /// </summary>
    public static int MonedaTrimmerTo { get; set; }
    public static int NumericTrimmerTo { get; set; }
    public static int DetailTrimmerTo { get; set; }
    public static int ItemCodeTrimmerTo { get; set; }
    public static int UMTrimmerTo { get; set; }
    /// <summary>
    /// Characters per line at normal width. Alinear halves it for double-wide rows, and GetLine
    /// repeats a character this many times.
    /// </summary>
    public static int PaperWidthChars { get; set; }
    /// <summary>
    /// Number of single-space rows that AddFeedLines appends at the end of a ticket.
    /// </summary>
    private static int PosPrintingFeedLines { get; set; }
    /// <summary>
    /// Number of empty rows placed at the top of each comanda before the document number.
    /// </summary>
    private static int PosPrintingComandaHeaderLines { get; set; }
    #endregion Properties

    #region Variables Estaticas
    /// <summary>
    /// Module ids for which HeaderShowThirdPartyInfo compares the contract with the POS default
    /// third party.
    /// </summary>
    private static readonly int[] PosModules = new int[] { (int)ModulosISystem.PosArmenia, (int)ModulosISystem.VentasPos, (int)ModulosISystem.VentasKiosko };
    /// <summary>
    /// Only subtotals whose Orden appears in this list are printed. The order of the list does not
    /// matter, because printing is sorted by OrdenLogico.
    /// </summary>
    private static List<int> TiposSubtotalIncluidos = new List<int> { 0, 1, 4, 6, 12, 5 };

    /// <summary>
    /// ReloadInfo copies settings only while this is true and then sets it to false. Setting it to
    /// true makes the next ReloadInfo call apply its settings again.
    /// </summary>
    public static bool Reload { get; set; }

    /// <summary>
    /// Two spaces used to indent sub-rows such as conditions, kit components and gifts.
    /// </summary>
    private static string Tab { get; set; } = "  ";

    #endregion

    #region Constructors

    /// <summary>
    /// Builds SpacesBase and loads the catalog's default printing parameters so the statics have
    /// values before any builder runs. If the catalog supplies settings, Reload ends false here,
    /// and later calls keep these settings until Reload is set to true again.
    /// </summary>
    static OPosFuncs()
    {
      var baseSpacesCounter = 0;
      while (baseSpacesCounter < 199)
      {
        SpacesBase = SpacesBase + " ";
        baseSpacesCounter++;
      }
      Reload = true;
      ReloadInfo(EvvaRex_InMemoryCatalog.PosPrintingParams);
    }

    #endregion Constructors

    #region Métodos

    /// <summary>
    /// Returns one ComandaPrintInfo per assembly center, in CentrosEnsamble order. Centers without
    /// BitUseImpresora are still returned, but with an empty Rows list. The three heading flags are
    /// shared by the local functions below. They are cleared only when a product line with Cantidad
    /// &gt; 0 is printed, so each product shows its ADICIONES, COMPONENTES and CONDICIONES headings
    /// at most once.
    /// </summary>
    public static List<ComandaPrintInfo> BuildComanda(ComandaPrintingData data)
    {
      var encabezadoAdicionesSet = false;
      var encabezadoComponentesSet = false;
      var encabezadoCondicionesSet = false;

      // A null input gives null, not an empty list.
      if (data is null) return null;
      // Falls back to the catalog parameters when the data carries none. It has effect only while
      // Reload is true.
      ReloadInfo(data.PosPrintingFormatInfo);
      var result = AddCenInfoToComanda();

      foreach (var cen in result)
      {
        // Centers that do not print are skipped here but stay in the returned list.
        if (!cen.Cen.BitUseImpresora) continue;

        // Each center's ticket goes in this order: dashed line, header, courses with their items,
        // change notice, dotted line, feed lines.
        AddRow(cen.Rows, GetLine('-'));

        AddEncabezadoComanda(cen);

        AddTiemposDetalleComanda(cen);

        AddLeyendaCambioDeOpinion(cen);

        AddRow(cen.Rows, GetLine('.'));
        AddFeedLines(cen.Rows);
      }
      return result;

      // Takes this center's detail rows sorted by Orden and prints a course heading each time
      // IntIdTiempo changes. idTiempoAnterior starts at the first item's course, and AddTiempo is
      // called once before the loop so the first heading still prints. For courses 1, 1, 2: the
      // pre-call prints course 1, the first two items match and print nothing, and the third item
      // differs, so course 2 prints.
      void AddTiemposDetalleComanda(ComandaPrintInfo cen)
      {
        var primerTiempoSet = false;
        var detalles = data.Detalle
          .Where(x => x.IdCen == cen.Cen.IntIdCEN)
          .OrderBy(o => o.Orden);
        int? idTiempoAnterior = detalles.FirstOrDefault().IntIdTiempo;

        AddTiempo(detalles.First(), idTiempoAnterior, idTiempoAnterior);

        foreach (var item in detalles)
        {
          AddTiempo(item, item.IntIdTiempo, idTiempoAnterior);
          AddCantidadDescripcionComanda(item);
          AddComponenteKitComanda(item);
          AddCantidadEnElKitDescripcionComanda(item);
          AddCondicionComanda(item);

          idTiempoAnterior = item.IntIdTiempo;
        }

        // A null course id is looked up as 0. On the first call the comparison is ignored. Later
        // calls print nothing when idActual equals idAnterior, and two null ids count as equal. No
        // heading is printed when no matching entry exists in data.Tiempos.
        void AddTiempo(EvvaRex_ABH_Comanda item, int? idActual, int? idAnterior)
        {
          int? tmpIdactual = idActual ?? 0;
          var tiempo = !primerTiempoSet ? data.Tiempos.Where(x => x.IntIdTiempo == tmpIdactual).FirstOrDefault() :
             idActual == idAnterior ? null :
             data.Tiempos.Where(x => x.IntIdTiempo == tmpIdactual).FirstOrDefault();
          if (tiempo != null)
          {
            AddRow(cen.Rows, GetLine('_'));
            // The heading weight depends on whether the item is marked Eliminado.
            AddRow(cen.Rows, new PrintingRow(tiempo.StrDescripcion.Trim(), OPosAlignments.Left, PrintFunction.Text) { FontWeigth = (OPosFontWeigths)(item.Eliminado ? 3 : 5), TextAlignment = OPosAlignments.Center });
          }
          // Set after the first call so that later calls print a heading only when the course
          // changes.
          primerTiempoSet = true;
        }

        // Conditions are indented under a CONDICIONES heading, which is printed once for the
        // current product.
        void AddCondicionComanda(EvvaRex_ABH_Comanda item)
        {
          if (!item.Condicion.IsNullOrEmptyOrWhiteSpace())
          {
            if (!encabezadoCondicionesSet)
            {
              AddRow(cen.Rows, new PrintingRow($".{Tab}CONDICIONES:", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Bold });
              encabezadoCondicionesSet = true;
            }
            AddRow(cen.Rows, new PrintingRow($".{Tab}{Tab}{item.Condicion}", OPosAlignments.Left, PrintFunction.Text));
          }
        }

        // Items with a kit quantity and no parent transaction are listed once-indented under
        // COMPONENTES. The IsNull check makes this the mirror of
        // AddCantidadEnElKitDescripcionComanda, so an item goes to exactly one of the two.
        void AddComponenteKitComanda(EvvaRex_ABH_Comanda item)
        {
          if (item.CantidadEnElkit > 0 && item.NumIdtransaccionParent.IsNull())
          {
            if (!encabezadoComponentesSet)
            {
              AddRow(cen.Rows, new PrintingRow($"{Tab}COMPONENTES:", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Bold });
              encabezadoComponentesSet = true;
            }
            var cantidad = TrimToSizeAndPadRight(item.CantidadEnElkit, FormatoNumerico, NumericTrimmerTo);
            AddRow(cen.Rows, new PrintingRow(('.' + Tab + '[' + cantidad + "] " + item.ComponenteKit), OPosAlignments.Left, PrintFunction.Text));
          }
        }

        // Items with a kit quantity and a parent transaction are listed twice-indented under
        // ADICIONES.
        void AddCantidadEnElKitDescripcionComanda(EvvaRex_ABH_Comanda item)
        {
          if (item.CantidadEnElkit > 0 && !item.NumIdtransaccionParent.IsNull())
          {
            if (!encabezadoAdicionesSet)
            {
              AddRow(cen.Rows, new PrintingRow($".{Tab}ADICIONES:", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Bold });
              encabezadoAdicionesSet = true;
            }
            var cantidad = TrimToSizeAndPadRight(item.CantidadEnElkit, FormatoNumerico, NumericTrimmerTo);
            AddRow(cen.Rows, new PrintingRow(('.' + Tab + Tab + '[' + cantidad + "] " + item.ComponenteKit), OPosAlignments.Left, PrintFunction.Text));
          }
        }

        // A positive Cantidad starts a new product, so all three heading flags are cleared for the
        // items after it. With FormatoNumerico "N0" and NumericTrimmerTo 5, a quantity of 2 prints
        // as "(2    ) " followed by the product name.
        void AddCantidadDescripcionComanda(EvvaRex_ABH_Comanda item)
        {
          if (item.Cantidad > 0)
          {
            encabezadoAdicionesSet = false;
            encabezadoComponentesSet = false;
            encabezadoCondicionesSet = false;

            var cantidad = TrimToSizeAndPadRight(item.Cantidad, FormatoNumerico, NumericTrimmerTo);
            AddRow(cen.Rows, new PrintingRow('(' + cantidad + ')' + ' ' + item.DescripcionProducto, OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Bold });
          }
        }
      }

      // Header order on the ticket: blank lines, number and copy marker, date, center and user,
      // table, then delivery or pickup client data.
      void AddEncabezadoComanda(ComandaPrintInfo cen)
      {
        AddEncabezadoComandaFeedLines(cen);
        AddInfoDocumentoComanda(cen);
        AddInfoFechaDocumentoComanda(cen);
        AddInfoCentroEnsambleComanda(cen);
        AddInfoDeMesaAComanda(cen);
        AddInfoDomicilioPickUpAComanda(cen);
      }

      // Adds the double-size notice only when the document's Version is greater than 1.
      void AddLeyendaCambioDeOpinion(ComandaPrintInfo cen)
      {
        if (data.Doc.Version > 1)
        {
          AddRow(cen.Rows, new PrintingRow("Cambio de opinión", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.DowbleWideAndHeight });
        }
      }

      // Client id, phone, name and address are printed only for location types "D" and "P".
      void AddInfoDomicilioPickUpAComanda(ComandaPrintInfo cen)
      {
        if (data.Ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion == "D" || data.Ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion == "P")
        {
          AddRow(cen.Rows, new PrintingRow($"Id {data.Tercero.StrNitUsuario.Trim()} Tel:{data.Tercero.StrTelefono}", OPosAlignments.Left, PrintFunction.Text));
          AddRow(cen.Rows, new PrintingRow(data.Tercero.StrNombreUsuario ?? "", OPosAlignments.Left, PrintFunction.Text));
          AddRow(cen.Rows, new PrintingRow(data.Tercero.StrDireccion ?? "", OPosAlignments.Left, PrintFunction.Text));
        }
      }

      void AddInfoDeMesaAComanda(ComandaPrintInfo cen)
      {
        // Printed double width and height, so Alinear fits it into half of PaperWidthChars.
        AddRow(cen.Rows, new PrintingRow(data.Ubicacion.StrNombreMesa.Trim(), OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.DowbleWideAndHeight });
      }

      void AddInfoCentroEnsambleComanda(ComandaPrintInfo cen)
      {
        // Uses the attending user, or the generating user when that is null.
        AddRow(cen.Rows, new PrintingRow($@"CEN: {cen.Cen.StrNombreCEN.Trim().ToPropper()}. ({(data.Doc.StrUsuarioAtiende ?? data.Doc.StrUsuarioGenera).Trim()})", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Bold });
      }

      void AddInfoFechaDocumentoComanda(ComandaPrintInfo cen)
      {
        // The en-GB culture gives day/month/year with a 24-hour time, whatever the machine culture
        // is.
        AddRow(cen.Rows, new PrintingRow($@"{data.Doc.DatFechaDocumento.Value.ToString(new CultureInfo("en-GB"))}", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.DoubleWide });
      }

      void AddInfoDocumentoComanda(ComandaPrintInfo cen)
      {
        // Marks reprints: when BitEstadoImpreso is already set, "!COPIA!" follows the number.
        var extraInfo = data.Doc.BitEstadoImpreso ? "!" + "Copia".ToUpper() + "!" : "";
        // Document 123 for the 2nd of 3 printing centers gives "0000000123 2/3". The total counts
        // only centers with BitUseImpresora.
        AddRow(cen.Rows, new PrintingRow($@"{data.Doc.NumDocumentonumero.ToString().PadLeft(10, '0')} {cen.Id}/{data.CentrosEnsamble.Where(x => x.BitUseImpresora).Count()} {extraInfo}", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.DowbleWideAndHeight });
      }

      // Adds PosPrintingComandaHeaderLines empty rows; zero or a negative value adds none.
      void AddEncabezadoComandaFeedLines(ComandaPrintInfo cen)
      {
        var lines = PosPrintingComandaHeaderLines;
        while (lines > 0)
        {
          AddRow(cen.Rows, new PrintingRow(string.Empty, OPosAlignments.Left, PrintFunction.Text));
          lines--;
        }
      }

      // Numbers the centers from 1 in CentrosEnsamble order, counting every center, including
      // those without a printer.
      List<ComandaPrintInfo> AddCenInfoToComanda()
      {
        var comandas = new List<ComandaPrintInfo>();
        var id = 1;

        foreach (var item in data.CentrosEnsamble)
        {
          comandas.Add(
            new ComandaPrintInfo
            {
              Id = id,
              Cen = item,
              Rows = new List<PrintingRow>(),
            });
          id++;
        }
        return comandas;
      }
    }

    /// <summary>
    /// Writes the column header once. Then, for each detail row, it writes the code and
    /// description, the quantity and value line, an optional gift line and, when enabled, the
    /// production materials.
    /// </summary>
    private static List<PrintingRow> ConvertDetalleToString(List<DocumentoDetalle> datos)
    {
      var resultado = new List<PrintingRow>();
      AddLineaDeEncabezadoDetalle(resultado);

      foreach (var detalle in datos)
      {
        AddLineaDeEncabezadoDesccripcion(detalle, resultado);
        AddCantidadDescripcionLinea(detalle, resultado);
        AddSiObsequioExiste(detalle, resultado);
        AddMaterialesASerDescontados(detalle, resultado);
      }
      return resultado;
    }

    /// <summary>
    /// Two columns per subtotal: the description, cut to LengthSubtotalDescription, and the amount,
    /// right-aligned in MonedaTrimmerTo + 1 characters.
    /// </summary>
    private static List<PrintingRow> ConvertSubtotalesToString(List<Subtotal> subtotals)
    {
      var resultado = new List<PrintingRow>();
      AddRow(resultado, GetLine('_'));

      var secondPartLength = MonedaTrimmerTo + 1;
      var subtotalDescriptionLength = LengthSubtotalDescription();

      // Filters by Orden, then sorts by OrdenLogico, so the printed order can differ from the
      // order of the filter list.
      foreach (var item in subtotals.Where(x => TiposSubtotalIncluidos.Contains(x.Orden))
        .ToList().OrderBy(o => o.OrdenLogico)
        .ToList())
      {
        var linea = TrimToSizeAndPadRight(item.Descripcion, subtotalDescriptionLength) +
          TrimToSizeAndPadLeft(item.ValorMonTran, FormatoMoneda, secondPartLength);

        AddRow(resultado, new PrintingRow(linea, OPosAlignments.Left, PrintFunction.Text));
      }
      return resultado;
    }

    /// <summary>
    /// Reserves 17 characters, or 10 on papers narrower than 35. With 42 columns and
    /// MonedaTrimmerTo 12 the result is 42 - 12 + 1 - 17 = 14. With 32 columns it is 32 - 12 + 1 -
    /// 10 = 11.
    /// </summary>
    private static int LengthSubtotalDescription()
    {
      var lengthNroResolucion = PaperWidthChars < 35 ? 10 : 17;
      return PaperWidthChars - MonedaTrimmerTo + 1 - lengthNroResolucion;
    }

    /// <summary>
    /// Column widths for the tax summary. Stacked means the description gets its own line above the
    /// base, rate and value.
    /// </summary>
    private sealed class ImpuestosPrintLayout
    {
      public int LenDescripcion { get; set; }
      public int LenBase { get; set; }
      public int LenTasa { get; set; }
      public int LenValor { get; set; }
      public bool Stacked { get; set; }
    }

    /// <summary>
    /// First tries one line per tax: the rate takes 4 to 6 characters, base and value share the
    /// rest, and the description gets what is left. With 42 columns, NumericTrimmerTo 5 and
    /// MonedaTrimmerTo 12 this gives rate 6, base 12, value 12 and description 42 - 24 - 6 = 12.
    /// Below 4 description characters it switches to the stacked layout.
    /// </summary>
    private static ImpuestosPrintLayout ResolveImpuestosPrintLayout()
    {
      var lenTasa = Math.Max(4, Math.Min(NumericTrimmerTo + 1, 6));
      var lenBase = Math.Max(6, Math.Min(MonedaTrimmerTo, Math.Max(6, (PaperWidthChars - lenTasa - 4) / 2)));
      var lenValor = lenBase;
      var lenDesc = PaperWidthChars - lenBase * 2 - lenTasa;

      if (lenDesc >= 4)
      {
        return new ImpuestosPrintLayout
        {
          LenDescripcion = lenDesc,
          LenBase = lenBase,
          LenTasa = lenTasa,
          LenValor = lenValor,
          Stacked = false,
        };
      }

      // Stacked fallback, reached on narrow paper. With 20 columns and NumericTrimmerTo 5, the
      // first attempt leaves 20 - 12 - 6 = 2 characters for the description. Here base = 20 / 3 =
      // 6, rate = 5 and value = 20 - 6 - 5 = 9, which sums to exactly 20.
      lenBase = Math.Max(4, PaperWidthChars / 3);
      lenTasa = Math.Max(3, Math.Min(5, NumericTrimmerTo));
      lenValor = Math.Max(4, PaperWidthChars - lenBase - lenTasa);
      // The minimum widths of 4 can push the sum past the paper width. In that case base and value
      // split the space left after a 4-character rate.
      if (lenBase + lenTasa + lenValor > PaperWidthChars)
      {
        lenBase = Math.Max(4, (PaperWidthChars - 4) / 2);
        lenTasa = 4;
        lenValor = Math.Max(4, PaperWidthChars - lenBase - lenTasa);
      }

      return new ImpuestosPrintLayout
      {
        LenDescripcion = PaperWidthChars,
        LenBase = lenBase,
        LenTasa = lenTasa,
        LenValor = lenValor,
        Stacked = true,
      };
    }

    /// <summary>
    /// A centered bold title, then one or two rows per tax depending on the layout. Taxes with a
    /// null concept description are skipped.
    /// </summary>
    private static List<PrintingRow> ConvertImpuestosToString(List<FacturaImpuestos> impuestos)
    {
      var resultado = new List<PrintingRow>();
      var layout = ResolveImpuestosPrintLayout();

      AddRow(resultado, new PrintingRow("RESUMEN IMPUESTOS", OPosAlignments.Left, PrintFunction.Text)
      {
        FontWeigth = OPosFontWeigths.Bold,
        TextAlignment = OPosAlignments.Center,
      });

      // The column header is printed only in the single-line layout, because stacked rows have no
      // column for the description.
      if (!layout.Stacked)
      {
        var encabezado = TrimToSizeAndPadRight("Descripcion", layout.LenDescripcion) +
          TrimToSizeAndPadLeft("Base", layout.LenBase) +
          TrimToSizeAndPadLeft("Tasa", layout.LenTasa) +
          TrimToSizeAndPadLeft("Valor", layout.LenValor);

        AddRow(resultado, new PrintingRow(encabezado, OPosAlignments.Left, PrintFunction.Text)
        {
          FontWeigth = OPosFontWeigths.Bold,
        });
      }

      foreach (var item in impuestos.Where(x => x.StrDescripcionConcepto != null).ToList())
      {
        var descripcion = TrimToSizeAndPadRight(item.StrDescripcionConcepto, layout.LenDescripcion);

        if (layout.Stacked)
        {
          AddRow(resultado, new PrintingRow(descripcion, OPosAlignments.Left, PrintFunction.Text));

          // The rate is formatted with "N0", so a rate such as 19.5 is rounded to a whole number
          // on paper.
          var detalle = TrimToSizeAndPadLeft(item.BaseImpuesto, FormatoMoneda, layout.LenBase) +
            TrimToSizeAndPadLeft(item.NumTasa.ToString("N0"), layout.LenTasa) +
            TrimToSizeAndPadLeft(item.NumValorImpuesto, FormatoMoneda, layout.LenValor);

          AddRow(resultado, new PrintingRow(detalle, OPosAlignments.Left, PrintFunction.Text));
        }
        else
        {
          var line = descripcion +
            TrimToSizeAndPadLeft(item.BaseImpuesto, FormatoMoneda, layout.LenBase) +
            TrimToSizeAndPadLeft(item.NumTasa.ToString("N0"), layout.LenTasa) +
            TrimToSizeAndPadLeft(item.NumValorImpuesto, FormatoMoneda, layout.LenValor);

          AddRow(resultado, new PrintingRow(line, OPosAlignments.Left, PrintFunction.Text));
        }
      }

      return resultado;
    }

    /// <summary>
    /// Returns an empty list when there are no cash movements. Rows are right-aligned money lines
    /// in the same widths as the subtotals.
    /// </summary>
    private static List<PrintingRow> ConvertMovCajaToString(DocumentPrintingData data)
    {
      var resultado = new List<PrintingRow>();
      if (data.Caja == null) return resultado;

      // Sorting descending by StrIdCr_Db puts "D" rows before "C" rows.
      var detalles = data.Caja
        .OrderByDescending(o => o.StrIdCr_Db)
        .ToList();

      if (detalles.Count() > 0)
      {
        // When no "C" row exists, a zero "Cambio" row is appended after the sort, so a change line
        // is always printed.
        if (detalles.Where(x => x.StrIdCr_Db == "C").Count() == 0)
          detalles.Add(new FacturaDetalleCaja { StrDescripcionMedioPago = "Cambio", StrIdCr_Db = "C", NumValor = 0 });

        var segundaParte = MonedaTrimmerTo + 1;
        var maxIzqCaja = LengthSubtotalDescription();
        foreach (var item in detalles)
        {
          string descripcion = item.StrDescripcionMedioPago.Trim();
          // "C" rows are relabeled "Cambio", except in the CreditoWeb module, which keeps the
          // payment method's description.
          if (item.StrIdCr_Db == "C"
            && !(data.Encabezado.IntIdModulo == (int)ModulosISystem.CreditoWeb)) descripcion = "Cambio";

          var line = TrimToSizeAndPadRight(descripcion, maxIzqCaja) +
            TrimToSizeAndPadLeft(item.NumValor, FormatoMoneda, segundaParte);

          AddRow(resultado, new PrintingRow(line, OPosAlignments.Left, PrintFunction.Text)
          {
            FontWeigth = OPosFontWeigths.ExtraBlack
          });
        }
      }
      return resultado;
    }

    private static List<PrintingRow> ConvertPieDePaginaToString(DocumentPrintingData data)
    {
      var resultado = new List<PrintingRow>();

      if (!data.Encabezado.StrObservacionDocumento.IsNullOrEmptyOrWhiteSpace())
      {
        AddRow(resultado, GetLine('_'));
        AddRow(resultado, new PrintingRow(data.Encabezado.StrObservacionDocumento, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });
        AddRow(resultado, GetLine('='));
      }

      AddRow(resultado, new PrintingRow(data.Encabezado.TextoResolucion, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });
      if (data.Encabezado.IntIdModulo == (int)ModulosISystem.PosArmenia) AddMensajes(MensajesUsuario.POSPROPSUG, posFontWeigth: OPosFontWeigths.Normal, alignment: OPosAlignments.Center);
      AddRow(resultado, GetLine('_'));
      AddInfoFacturacionElectronica();
      AddMensajes(MensajesUsuario.INFOSOFTWARE, posFontWeigth: OPosFontWeigths.Normal, alignment: OPosAlignments.Center);
      AddMensajes(MensajesUsuario.COPYRIGTHINFO, posFontWeigth: OPosFontWeigths.Bold, alignment: OPosAlignments.Center);

      if (data.Encabezado.EsDocumentoElectronico)
      {
        AddRow(resultado, GetLine('_'));
        AddMensajes(MensajesUsuario.POSENVIOFE, posFontWeigth: OPosFontWeigths.Bold, alignment: OPosAlignments.Center);
      }
      return resultado;

      // Looks up the text of the message id in data.Mensajes and adds a row only when the text is
      // not blank.
      void AddMensajes(MensajesUsuario idMensaje, OPosFontWeigths posFontWeigth = OPosFontWeigths.Normal,
        OPosAlignments alignment = OPosAlignments.None)
      {
        var texto = data.Mensajes.Where(x => x.NumIdMensaje == (int)idMensaje).Select(s => s.TxtMensaje).FirstOrDefault();
        AddRow(resultado, !texto.IsNullOrEmptyOrWhiteSpace(), new PrintingRow(texto, OPosAlignments.Left, PrintFunction.Text)
        {
          FontWeigth = posFontWeigth,
          TextAlignment = alignment
        });
      }

      // Runs only for electronic documents. A null FechaEnvioDian prints "en proceso DIAN" instead
      // of a date.
      void AddInfoFacturacionElectronica()
      {
        if (!data.Encabezado.EsDocumentoElectronico) return;
        var info = data.InfoDocumentoElectronico;
        var enviodian = info.FechaEnvioDian is null ? "en proceso DIAN" : info.FechaEnvioDian.Value.ToString(DateTimeFormat);

        AddRow(resultado, new PrintingRow(string.Empty, OPosAlignments.Left, PrintFunction.Text));

        // A real QR row is emitted only with the full ESC/POS command set. Otherwise a notice and
        // the URL are printed as plain text.
        if ((data.PosPrintingFormatInfo ?? EvvaRex_InMemoryCatalog.PosPrintingParams)?.PosPrintingCommandSet == EscPosCommandSet.FullCommandSet)
          AddRow(resultado, new PrintingRow(info.UrlQrCode, OPosAlignments.Left, PrintFunction.QrCode));
        else
        {
          AddRow(resultado, new PrintingRow(";( CAN'T PRINT QR", OPosAlignments.Center, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Bold });
          AddRow(resultado, new PrintingRow(info.UrlQrCode, OPosAlignments.Left, PrintFunction.Text));
        }
        AddRow(resultado, new PrintingRow(string.Empty, OPosAlignments.Left, PrintFunction.Text));
        AddRow(resultado, new PrintingRow("UUID: " + info.UUIDDocElectronico, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });
        AddRow(resultado, new PrintingRow("Enviado a la Dian: " + enviodian, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });
        AddRow(resultado, new PrintingRow(info.ModoFacturacionElectronica, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });
        AddRow(resultado, new PrintingRow("Id software: " + info.NombreSoftwareFacturacionElectronica, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });

        AddRow(resultado, new PrintingRow("Firmado electrónicamente por: " + info.StrNitRepresentanteLegal.Trim() + "-" + info.StrRepresentanteLegal.Trim(),
          OPosAlignments.Left, PrintFunction.Text)
        { TextAlignment = OPosAlignments.Center });
      }
    }

    /// <summary>
    /// Appends the company block to an existing list. It starts with the printer-initialize command
    /// sent as a text row. The trade name is optional. Invoice comments are split on ';' into
    /// separate centered bold rows.
    /// </summary>
    public static void InfoEmpresa(List<PrintingRow> sourceData, InfoEmpresa empresa)
    {
      AddRow(sourceData, new PrintingRow(EscCmd.InitializePrinter, OPosAlignments.Left, PrintFunction.Text));
      if (!empresa.NombreComercial.IsNullOrEmptyOrWhiteSpace())
        AddRow(sourceData, new PrintingRow(empresa.NombreComercial.Trim(), OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center, FontWeigth = OPosFontWeigths.DoubleWide });
      AddRow(sourceData, new PrintingRow(empresa.StrRazonSocial.Trim(), OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center, FontWeigth = OPosFontWeigths.Bold });
      AddRow(sourceData, new PrintingRow(empresa.StrNit.Trim() + "-" + empresa.IntDigitoVerificacion.Trim(), OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });
      AddRow(sourceData, new PrintingRow(empresa.StrDireccion?.Trim() ?? "", OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.Center });
      AddRow(sourceData, new PrintingRow(empresa.Strtelefono?.Trim() ?? "", OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.ExtraBlack, TextAlignment = OPosAlignments.Center });
      AddRowsFromStringList(sourceData, empresa.ComentariosFactura, ';', OPosFontWeigths.Bold, OPosAlignments.Center);
      AddRow(sourceData, GetLine('_'));
    }

    /// <summary>
    /// Runs the company, document, client, cash-register and table sections in this order. An
    /// exception in any step ends the header early, and the rows added so far are still returned.
    /// </summary>
    private static List<PrintingRow> BuildInvoiceHeader(DocumentPrintingData datos, InfoEmpresa empresa)
    {
      var sourceData = new List<PrintingRow>();
      try
      {
        InfoEmpresa(sourceData, empresa);
        AddInvoiceDocumentInfo();
        AddClientInfo();
        AddCajaInfo();
        AddMesaInfo();

        void AddInvoiceDocumentInfo()
        {
          AddRow(
            sourceData,
            new PrintingRow(
              $"{datos.Encabezado.StrNombreDocumento.Trim()}: {datos.Encabezado.StrPrefijoDocumento.Trim()}{datos.Encabezado.NumDocumentonumero:G0}",
              OPosAlignments.Left,
              PrintFunction.Text
            )
            {
              FontWeigth = OPosFontWeigths.Bold,
              TextAlignment = OPosAlignments.Center
            });

          if (datos.Escopia)
            AddRow(
              sourceData,
              new PrintingRow(
                $"{"COPIA"}",
                OPosAlignments.Left,
                PrintFunction.Text
              )
              {
                TextAlignment = OPosAlignments.Center,
                FontWeigth = OPosFontWeigths.Bold
              });

          AddRow(
            sourceData,
            new PrintingRow(
              $"Generado: {datos.Encabezado.DatFechaGenera.ToString(DateTimeFormat)}",
              OPosAlignments.Left,
              PrintFunction.Text
            )
            {
              TextAlignment = OPosAlignments.Center,
              FontWeigth = OPosFontWeigths.Bold
            });

          // Credit sales also print their due date. A null due date leaves the date part empty.
          if (datos.Encabezado.BitTransaccionCredito)
          {
            AddRow(sourceData, new PrintingRow("VENTA A CREDITO", OPosAlignments.Center, PrintFunction.Text));
            AddRow(
              sourceData,
              new PrintingRow(
                $"Vence: {datos.Encabezado.DatFechaVencimiento?.ToString(DateTimeFormat)}",
                OPosAlignments.Left,
                PrintFunction.Text
              )
              {
                TextAlignment = OPosAlignments.Center,
                FontWeigth = OPosFontWeigths.Bold
              });
          }
          else
          {
            AddRow(sourceData, new PrintingRow("VENTA DE CONTADO", OPosAlignments.Center, PrintFunction.Text));
          }

          // The print time comes from the local clock, so it differs from the generation time on
          // reprints.
          AddRow(
            sourceData,
            new PrintingRow(
              $"Impreso: {DateTime.Now.ToString(DateTimeFormat)}",
              OPosAlignments.Left,
              PrintFunction.Text
            )
            {
              TextAlignment = OPosAlignments.Center,
              FontWeigth = OPosFontWeigths.Bold
            });
        }

        void AddClientInfo()
        {
          // Client block, framed by '=' rules, shown only when HeaderShowThirdPartyInfo allows it.
          var mostrarInfoTercero = HeaderShowThirdPartyInfo(datos, posModules: PosModules);
          if (mostrarInfoTercero)
          {
            AddRow(sourceData, GetLine('='));
            AddRow(sourceData, new PrintingRow(
              "CLIENTE",
              OPosAlignments.Left,
              PrintFunction.Text
            )
            { FontWeigth = OPosFontWeigths.Bold });

            AddRow(
              sourceData,
              new PrintingRow(
                datos.Encabezado.StrNitUsuario.Trim() + "-" + datos.Encabezado.StrNombreUsuario.Trim(),
                OPosAlignments.Left,
                PrintFunction.Text
              )
              { FontWeigth = OPosFontWeigths.Normal });

            // LeftNoTrim makes Alinear wrap the address into several double-wide lines instead of
            // cutting it to one.
            AddRow(
              sourceData,
              new PrintingRow(
                datos.Encabezado.StrDireccion?.Trim() ?? "",
                OPosAlignments.LeftNoTrim,
                PrintFunction.Text)
              { FontWeigth = OPosFontWeigths.DoubleWide });

            if (!datos.Encabezado.StrTelefono.IsNullOrEmptyOrWhiteSpace())
              AddRow(sourceData, new PrintingRow("☎" + datos.Encabezado.StrTelefono.Trim(),
                OPosAlignments.Left, PrintFunction.Text)
              { FontWeigth = OPosFontWeigths.DoubleWide });

            if (!datos.Encabezado.StrTeleFonoMoviltercero.IsNullOrEmptyOrWhiteSpace())
              AddRow(sourceData, new PrintingRow("☎" + datos.Encabezado.StrTeleFonoMoviltercero,
                OPosAlignments.Left, PrintFunction.Text)
              { FontWeigth = OPosFontWeigths.DoubleWide });

            AddRow(sourceData, GetLine('='));
          }
        }

        void AddCajaInfo()
        {
          if (!datos.Encabezado.StrNombreVendedor.IsNullOrEmptyOrWhiteSpace())
          {
            AddRow(sourceData, new PrintingRow(
              $"Atendido por: {datos.Encabezado.StrNombreVendedor?.Trim().ToUpper()}",
              OPosAlignments.Left,
              PrintFunction.Text
            ));
          }

          AddRow(
            sourceData,
            new PrintingRow(
              $"CAJA: {datos.Encabezado.StrEstacionDeTrabajo.Trim().ToUpper()}",
              OPosAlignments.Left,
              PrintFunction.Text
            )
          );

          // The cashier is the creating user of the first cash movement. The row is skipped when
          // that name is blank.
          var usuario = datos.Caja.Select(s => s.StrUsuaRiocrea).FirstOrDefault();
          AddRow(sourceData,
            !usuario.IsNullOrEmptyOrWhiteSpace(),
            new PrintingRow(
              $"CAJERO: {usuario?.Trim().ToUpper()}",
              OPosAlignments.Left,
              PrintFunction.Text
            )
          );
        }

        void AddMesaInfo()
        {
          if (!datos.Encabezado.StrNombreMesa.IsNullOrEmptyOrWhiteSpace())
          {
            AddRow(sourceData, new PrintingRow(
              datos.Encabezado.StrNombreMesa?.Trim().ToUpper() ?? "",
              OPosAlignments.Left,
              PrintFunction.Text
            )
            { FontWeigth = OPosFontWeigths.DoubleWide });
          }
        }
      }
      catch (Exception)
      {
      }

      return sourceData;
    }

    /// <summary>
    /// For PosArmenia, client data shows for delivery locations or when the table's third party
    /// differs from the contract. For other modules in posModules, it shows when the contract
    /// differs from the POS default third party. Any other module returns false.
    /// </summary>
    private static bool HeaderShowThirdPartyInfo(DocumentPrintingData datos, int[] posModules)
    {
      var mostrar = false;
      if (datos.Encabezado.IntIdModulo == (int)ModulosISystem.PosArmenia)
        mostrar = datos.Encabezado.StrTipoUbicacion == "D" || datos.Encabezado.NumIdTerceroMesa != datos.Encabezado.NumIdContrato;
      else
      {
        if (posModules.Contains(datos.Encabezado.IntIdModulo)) mostrar = datos.Encabezado.NumIdContrato != datos.Encabezado.NumIdTercero_POS;
      }
      return mostrar;
    }

    /// <summary>
    /// Treasury ticket: header, debit/credit detail, subtotals, cash movements, rule, footer and
    /// feed lines. It has no tax summary.
    /// </summary>
    private static List<PrintingRow> BuildPosTesoreriaDocument(DocumentPrintingData data, InfoEmpresa empresa)
    {
      var sourceData = new List<PrintingRow>();
      sourceData.AddRange(BuildInvoiceHeader(data, empresa));
      sourceData.AddRange(ConvertDetalleTesoreriaToString(data.Detalle.ToList()));
      sourceData.AddRange(ConvertSubtotalesToString(data.Subtotales.ToList()));
      sourceData.AddRange(ConvertMovCajaToString(data));

      AddRow(sourceData, GetLine('_'));

      sourceData.AddRange(ConvertPieDePaginaToString(data));

      AddFeedLines(sourceData);
      return sourceData;
    }
    /// <summary>
    /// Regular POS invoice: the header followed by BuildInvoiceDetail, then feed lines.
    /// </summary>
    private static List<PrintingRow> BuildPosInvoice(DocumentPrintingData datos, InfoEmpresa empresa)
    {
      var sourceData = new List<PrintingRow>();
      sourceData.AddRange(BuildInvoiceHeader(datos, empresa));
      sourceData.AddRange(BuildInvoiceDetail(datos));
      AddFeedLines(sourceData);
      return sourceData;
    }

    /// <summary>
    /// Section order below the header: items, subtotals, cash movements, a rule, tax summary and
    /// footer.
    /// </summary>
    private static List<PrintingRow> BuildInvoiceDetail(DocumentPrintingData datos)
    {
      var sourceData = ConvertDetalleToString(datos.Detalle.ToList());
      sourceData.AddRange(ConvertSubtotalesToString(datos.Subtotales.ToList()));
      sourceData.AddRange(ConvertMovCajaToString(datos));
      AddRow(sourceData, GetLine('_'));
      sourceData.AddRange(ConvertImpuestosToString(datos.ResumenImpuestos.ToList()));
      sourceData.AddRange(ConvertPieDePaginaToString(datos));
      return sourceData;
    }

    /// <summary>
    /// Null data gives null. The PosFIC module uses the treasury layout, and every other module
    /// uses the invoice layout.
    /// </summary>
    public static List<PrintingRow> BuildPosDocument(DocumentPrintingData datos, InfoEmpresa empresa)
    {
      if (datos is null) return null;
      ReloadInfo(datos.PosPrintingFormatInfo);
      if (datos.Encabezado.IntIdModulo == (int)ModulosISystem.PosFIC) return BuildPosTesoreriaDocument(datos, empresa);
      return BuildPosInvoice(datos, empresa);
    }

    /// <summary>
    /// Splits rowsInfo with the ComaSepToListString extension and adds each piece as its own row
    /// with the given weight and alignment.
    /// </summary>
    private static void AddRowsFromStringList(List<PrintingRow> list, string rowsInfo, char separator, OPosFontWeigths weigth, OPosAlignments alignment)
    {
      var rowsList = rowsInfo.ComaSepToListString(separator);
      foreach (var item in rowsList)
      {
        AddRow(list, new PrintingRow(item, OPosAlignments.Left, PrintFunction.Text) { FontWeigth = weigth, TextAlignment = alignment });
      }
    }

    /// <summary>
    /// Appends PosPrintingFeedLines rows of one space so the paper advances past the cutter. Zero
    /// or a negative count adds nothing.
    /// </summary>
    private static void AddFeedLines(this List<PrintingRow> sourceData)
    {
      for (var i = 0; i < PosPrintingFeedLines; i++)
      {
        AddRow(sourceData, new PrintingRow(" ", OPosAlignments.Left, PrintFunction.Text));
      }
    }

    /// <summary>
    /// A null argument falls back to the catalog parameters. Nothing changes unless Reload is true.
    /// </summary>
    public static void ReloadInfo(PosPrintingFormatInfo printingInfo)
    {
      printingInfo = printingInfo ?? EvvaRex_InMemoryCatalog.PosPrintingParams;
      if (Reload && printingInfo != null)
      {
        // Stored on EscCmd before any row is built, because the footer reads the command set to
        // decide whether a QR row can be used.
        EscCmd.CommandSetType = printingInfo.PosPrintingCommandSet;
        FormatoNumerico = "N" + printingInfo.PosPrintingDecimalesCantidad.ToString().Trim();
        FormatoMoneda = "N" + printingInfo.PosPrintingDecimalesMoneda.ToString().Trim();
        MonedaTrimmerTo = printingInfo.PosPrintingMonedaLength;
        NumericTrimmerTo = printingInfo.PosPrintingCantidadLength;
        PosPrintingFeedLines = printingInfo.PosPrintingFeedLines;
        PosPrintingComandaHeaderLines = printingInfo.PosPrintingComandaHeaderLines;
        // The code and UM columns have fixed widths. The description column takes the rest of the
        // line: with 42 columns DetailTrimmerTo is 34, so code plus description fill exactly one
        // line.
        ItemCodeTrimmerTo = 8;
        UMTrimmerTo = 3;
        DetailTrimmerTo = printingInfo.PosPrintingPaperWidthChars - ItemCodeTrimmerTo;
        PaperWidthChars = printingInfo.PosPrintingPaperWidthChars;
        SubTitleFontSize = printingInfo.PosPrintingSubTitleFontSize;
        TitleFontSize = printingInfo.PosPrintingTitleFontSize;
        DetailFontSize = printingInfo.PosPrintingDetailFontSize;
        FooterFontSize = printingInfo.PosPrintingSubFooterFontSize;
        // The date format is fixed here rather than read from the settings.
        DateTimeFormat = "dd/MM/yyyy HH:mm:ss";
        Reload = false; //Para que no vuelva a consultar_la info
      }
    }

    /// <summary>
    /// Builds a full-width rule; with 42 columns, GetLine('-') is 42 dashes.
    /// </summary>
    public static PrintingRow GetLine(char lineChar = '_')
    {
      var result = new PrintingRow(new string(lineChar, PaperWidthChars), OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Normal };
      return result;
    }

    /// <summary>
    /// Trims the text, then cuts it or pads it on the right to exactly lenTo characters. "Cafe"
    /// with 6 gives "Cafe  ", "Hamburguesa" with 6 gives "Hambur", and null gives 6 spaces.
    /// </summary>
    public static string TrimToSizeAndPadRight(string text, int lenTo)
    {
      var result = string.Empty;
      if (text == null) result += SpacesBase.Substring(0, lenTo);
      else result = (text.Trim().Length > lenTo ? text.Trim().Substring(0, lenTo) : text.Trim().PadRight(lenTo));
      return result;
    }

    /// <summary>
    /// Wraps instead of cutting: every piece from ObtenerLineas is padded on the right to lenTo, so
    /// each printed line has the same width.
    /// </summary>
    public static List<string> AlignLeft(string text, int lenTo)
    {
      var lineas = ObtenerLineas(text, lenTo);
      var resultado = new List<string>();
      foreach (var line in lineas)
      {
        var cerosAAgregar = lenTo - line.Length;
        resultado.Add(cerosAAgregar == 0 ? line : line.PadRight(lenTo));
      }
      return resultado;
    }

    /// <summary>
    /// Trims the text and hands the width to the Split(int) extension. The pieces it returns become
    /// the printed lines.
    /// </summary>
    public static List<string> ObtenerLineas(string text, int lenTo)
    {
      var result = text.Trim().Split(lenTo);
      return result;
    }

    /// <summary>
    /// Splits the text at PaperWidthChars, then centers each piece in lenTo chars. An odd leftover
    /// space goes on the right. For example, "abc" in 10 chars gives 3 spaces + "abc" + 4 spaces.
    /// </summary>
    /// <summary>
    /// Pads the text on the left to lenTo characters; longer text stays whole.
    /// </summary>
    public static string AlignRight(this string text, int lenTo) => (text ?? string.Empty).PadLeft(lenTo);

    /// <summary>
    /// Centers one line in the paper width as CenterText does; longer text stays whole.
    /// </summary>
    public static string AlignCentre(this string text)
    {
      var line = (text ?? string.Empty).Trim();
      var diferencia = PaperWidthChars - line.Length;
      // With 42 columns and a 39-character line, the difference is 3: 1 space goes on the left and
      // 2 on the right.
      return diferencia > 0 ? new string(' ', diferencia / 2) + line + new string(' ', diferencia - diferencia / 2) : line;
    }

    /// <summary>
    /// The text is split at PaperWidthChars, but each piece is centered within lenTo. Pieces not
    /// shorter than lenTo are added unchanged.
    /// </summary>
    public static List<string> CenterText(string text, int lenTo)
    {
      var result = text.Trim().Split(PaperWidthChars);
      var resultado = new List<string>();
      foreach (var item in result)
      {
        var diferencia = lenTo - item.Trim().Length;
        if (diferencia > 0)
        {
          // An odd leftover space goes to the right side. For lenTo 10 and "abcd", 3 spaces go on
          // the left and 3 on the right.
          var sobran = diferencia % 2;
          var sideLenght = (diferencia - sobran) / 2;
          var newLine = "".PadLeft(sideLenght, 'X').Replace("X", " ") + item + "".PadRight(sideLenght + sobran, 'X').Replace("X", " ");
          resultado.Add(newLine);
        }
        else resultado.Add(item);
      }
      return resultado;
    }

    /// <summary>
    /// Formats the number first, then cuts or pads it as text. For example, 2 with "N2" and width 6
    /// gives "2.00  " with a dot decimal separator.
    /// </summary>
    public static string TrimToSizeAndPadRight(decimal number, string format, int lenTo)
    {
      var text = number.ToString(format);
      return TrimToSizeAndPadRight(text, lenTo);
    }

    /// <summary>
    /// Right-aligns a formatted number. 1234.5 with "N2" and width 10 gives "  1,234.50" in a
    /// culture using comma grouping.
    /// </summary>
    public static string TrimToSizeAndPadLeft(decimal number, string format, int lenTo)
    {
      var text = number.ToString(format);
      return TrimToSizeAndPadLeft(text, lenTo);
    }

    /// <summary>
    /// Pads on the left, but text longer than lenTo keeps its leftmost characters: "1,234,567.89"
    /// with 8 gives "1,234,56".
    /// </summary>
    public static string TrimToSizeAndPadLeft(string text, int lenTo)
    {
      var result = (text.Trim().Length > lenTo ? text.Trim().Substring(0, lenTo) : text.Trim().PadLeft(lenTo));
      return result;
    }

    /// <summary>
    /// Text rows may expand into several formatted rows. QR and barcode rows are appended
    /// unchanged. Any other PrintFunction throws NotImplementedException.
    /// </summary>
    public static void AddRow(this List<PrintingRow> rowlist, PrintingRow row)
    {
      switch (row.Function)
      {
        case PrintFunction.Text:
          {
            rowlist.AddRange(FormatearLinea(row));
            break;
          }

        case PrintFunction.QrCode:
        case PrintFunction.Barcode:
          {
            rowlist.Add(row);
            break;
          }

        default:
          throw new NotImplementedException();
      }
    }
    /// <summary>
    /// Conditional overload: adds the row only when expresion is true, and always formats it as
    /// text.
    /// </summary>
    private static void AddRow(this List<PrintingRow> rowlist, bool expresion, PrintingRow row)
    {
      if (expresion) rowlist.AddRange(FormatearLinea(row));
    }

    #region Formatear linea y alinear texto
    /// <summary>
    /// Sets OPosText by wrapping each aligned line in the escape pair for its weight. Only four
    /// weights get a wrapper, and both single-dimension widenings close with DoubleOff. Other
    /// weights leave OPosText as Alinear created it.
    /// </summary>
    private static List<PrintingRow> FormatearLinea(PrintingRow row)
    {
      var rowList = Alinear(row);
      foreach (var tabrow in rowList)
      {
        if (row.FontWeigth == OPosFontWeigths.DowbleWideAndHeight) tabrow.OPosText = EscCmd.DoubleOn + tabrow.Text + EscCmd.DoubleOff;
        if (row.FontWeigth == OPosFontWeigths.Bold) tabrow.OPosText = EscCmd.BoldOn + tabrow.Text + EscCmd.BoldOff;
        if (row.FontWeigth == OPosFontWeigths.DoubleHeight) tabrow.OPosText = EscCmd.DoubleHOn + tabrow.Text + EscCmd.DoubleOff;
        if (row.FontWeigth == OPosFontWeigths.DoubleWide) tabrow.OPosText = EscCmd.DoubleWOn + tabrow.Text + EscCmd.DoubleOff;
      }
      return rowList;
    }

    /// <summary>
    /// A null Text yields no rows. Left and Right alignment give exactly one line cut to width.
    /// Center and LeftNoTrim can yield several lines. Any other alignment uses the raw pieces from
    /// ObtenerLineas without padding.
    /// </summary>
    private static List<PrintingRow> Alinear(PrintingRow row)
    {
      if (row.Text == null) return new List<PrintingRow>();
      var resulltado = new List<PrintingRow>();
      List<string> lineas = new List<string>();
      // Double-wide characters take two columns, so 42 columns hold 21 of them.
      int papelanchoCaracteres = (row.FontWeigth == OPosFontWeigths.DoubleWide || row.FontWeigth == OPosFontWeigths.DowbleWideAndHeight) ? PaperWidthChars / 2 : PaperWidthChars;
      switch (row.TextAlignment)
      {
        case OPosAlignments.Center:
          lineas = CenterText(row.Text, papelanchoCaracteres);
          break;

        case OPosAlignments.Left:
          lineas = new List<string> { TrimToSizeAndPadRight(row.Text, papelanchoCaracteres) };
          break;

        case OPosAlignments.Right:
          lineas = new List<string> { TrimToSizeAndPadLeft(row.Text, papelanchoCaracteres) };
          break;

        case OPosAlignments.LeftNoTrim:
          lineas = AlignLeft(row.Text, papelanchoCaracteres);
          break;

        default:
          lineas = ObtenerLineas(row.Text, papelanchoCaracteres);
          break;
      }
      foreach (var linea in lineas)
      {
        // Each line becomes a new row that keeps the original alignment, weight and function, so
        // FormatearLinea can wrap it afterwards.
        resulltado.Add(new PrintingRow(linea, OPosAlignments.Left, PrintFunction.Text)
        {
          TextAlignment = row.TextAlignment,
          FontWeigth = row.FontWeigth,
          Function = row.Function
        });
      }
      return resulltado;
    }

    #endregion Formatear linea y alinear texto

    #endregion Métodos

    #region DetalleTesoreria
    /// <summary>
    /// Treasury layout with three equal columns of PaperWidthChars / 3: a blank first column, then
    /// Debito and Credito. With 42 columns each column is 14 characters wide.
    /// </summary>
    internal static List<PrintingRow> ConvertDetalleTesoreriaToString(List<DocumentoDetalle> datos)
    {
      var padLeft = PaperWidthChars / 3;
      // A run of padLeft spaces that fills the empty first column on the header and the amount
      // rows.
      var empty = new string('x', padLeft).Replace("x", " ");

      List<PrintingRow> resultado = new List<PrintingRow>();
      AddLineaDeEncabezadoDetalleTesoreria();
      foreach (var detalle in datos)
      {
        AddLineaDeEncabezadoDesccripcionTesoreria(detalle);
        AddCantidadDescripcionLineaTesoreria(detalle);
      }
      return resultado;

      #region Enbezado detalle Tesoreria
      void AddLineaDeEncabezadoDetalleTesoreria()
      {
        AddRow(resultado, GetLine('_'));
        var encabezado = TrimToSizeAndPadRight("DESCRIPCION", DetailTrimmerTo) ?? "";
        AddRow(resultado, new PrintingRow(encabezado, OPosAlignments.Left, PrintFunction.Text)
        { FontWeigth = OPosFontWeigths.Bold, TextAlignment = OPosAlignments.None });

        var encabezado2 = TrimToSizeAndPadLeft(empty, padLeft) +
          TrimToSizeAndPadLeft("Debito", padLeft) +
          TrimToSizeAndPadLeft("Credito", padLeft)
          ;
        AddRow(resultado, new PrintingRow(encabezado2, OPosAlignments.Left, PrintFunction.Text)
        { FontWeigth = OPosFontWeigths.Normal, TextAlignment = OPosAlignments.None });
      }
      #endregion Enbezado detalle Tesoreria

      #region Descripcion de Producto Tesoreria
      void AddLineaDeEncabezadoDesccripcionTesoreria(DocumentoDetalle detalle)
      {
        var line = string.Empty;
        // The concept observation and the document number share the DetailTrimmerTo width and are
        // cut when longer.
        line += TrimToSizeAndPadRight($"{detalle.StrObservacionConcepto.Trim()} No: {detalle.NumDocumentonumero:G0} ", DetailTrimmerTo);
        AddRow(resultado, new PrintingRow(line, OPosAlignments.Left, PrintFunction.Text)
        { FontWeigth = OPosFontWeigths.Bold, TextAlignment = OPosAlignments.None });
      }
      #endregion Descripcion de Producto Tesoreria

      #region Detalle Tesoreria
      void AddCantidadDescripcionLineaTesoreria(DocumentoDetalle detalle)
      {
        var lineDesc = empty;

        // A "D" row shows its amount under Debito with 0 under Credito. Any other value puts the
        // amount under Credito.
        if (detalle.StrIdCr_Db == "D")
        {
          lineDesc += TrimToSizeAndPadLeft(detalle.NumValorBruto, FormatoNumerico, padLeft);
          lineDesc += TrimToSizeAndPadLeft(0, FormatoMoneda, padLeft);
        }
        else
        {
          lineDesc += TrimToSizeAndPadLeft(0, FormatoNumerico, padLeft);
          lineDesc += TrimToSizeAndPadLeft(detalle.NumValorBruto, FormatoMoneda, padLeft);
        }
        AddRow(resultado, new PrintingRow(lineDesc, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.None });
      }
      #endregion Detalle Tesoreria
    }
    #endregion DetalleTesoreria

    #region Detalle Comanda
    /// <summary>
    /// Lists materials only for details linked to a production comanda. The switch is read from the
    /// catalog parameters, not from the document's own format info.
    /// </summary>
    private static void AddMaterialesASerDescontados(DocumentoDetalle detalle, List<PrintingRow> resultado)
    {
      if (detalle.IdProduccionComanda != null && EvvaRex_InMemoryCatalog.PosPrintingParams.PosPrintingPrintRelatedMaterials)
      {
        foreach (var item in detalle.Materiales.ToList())
        {
          var descripcionnMaterial = Tab + Tab + "(" + TrimToSizeAndPadRight(item.NumCantidad, FormatoNumerico, NumericTrimmerTo) + ")";
          descripcionnMaterial += TrimToSizeAndPadRight(item.StrDescripcionConcepto, DetailTrimmerTo);
          AddRow(resultado, new PrintingRow(descripcionnMaterial, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.None });
        }
      }
    }
    #endregion Detalle Comanda

    #region Detalle Factura
    /// <summary>
    /// Adds an indented "Obsequio" row only when the gift quantity is positive.
    /// </summary>
    private static void AddSiObsequioExiste(DocumentoDetalle detalle, List<PrintingRow> resultado)
    {
      if (detalle.NumCantidadObsequio > 0)
      {
        var descripcion = Tab + "Obsequio" + TrimToSizeAndPadLeft(detalle.NumCantidadObsequio, FormatoNumerico, NumericTrimmerTo);
        AddRow(resultado, new PrintingRow(descripcion, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.None });
      }
    }
    /// <summary>
    /// The second header row uses the same widths as AddCantidadDescripcionLinea, so the titles sit
    /// over their values. With NumericTrimmerTo 6, UM 3 and MonedaTrimmerTo 10 it spans 6 + 3 + 10
    /// + 6 + 11 = 36 characters.
    /// </summary>
    private static void AddLineaDeEncabezadoDetalle(List<PrintingRow> resultado)
    {
      AddRow(resultado, GetLine('_'));
      var encabezado = TrimToSizeAndPadRight("CODIGO", ItemCodeTrimmerTo) +
        TrimToSizeAndPadRight("DESCRIPCION", DetailTrimmerTo);
      AddRow(resultado, new PrintingRow(encabezado, OPosAlignments.Left, PrintFunction.Text)
      { FontWeigth = OPosFontWeigths.Bold, TextAlignment = OPosAlignments.None });

      var encabezado2 = TrimToSizeAndPadRight("Cantid.", NumericTrimmerTo) +
        TrimToSizeAndPadLeft("".PadLeft(UMTrimmerTo, 'X').Replace("X", " "), UMTrimmerTo) +
        TrimToSizeAndPadLeft("Vlr.Unit", MonedaTrimmerTo) +
        TrimToSizeAndPadLeft("TasaImp", NumericTrimmerTo) +
        TrimToSizeAndPadLeft("Valor", MonedaTrimmerTo + 1)
        ;
      AddRow(resultado, new PrintingRow(encabezado2, OPosAlignments.Left, PrintFunction.Text) { FontWeigth = OPosFontWeigths.Normal, TextAlignment = OPosAlignments.None });
    }

    private static void AddLineaDeEncabezadoDesccripcion(DocumentoDetalle detalle, List<PrintingRow> resultado)
    {
      var line = string.Empty;
      // The concept id is printed with G0 and cut to the 8-character code column.
      line += TrimToSizeAndPadRight(detalle.NumIdConcepto.ToString("G0").Trim(), ItemCodeTrimmerTo);
      line += TrimToSizeAndPadRight(detalle.StrObservacionConcepto, DetailTrimmerTo);
      AddRow(resultado, new PrintingRow(line, OPosAlignments.Left, PrintFunction.Text)
      { FontWeigth = OPosFontWeigths.Bold, TextAlignment = OPosAlignments.None });
    }
    /// <summary>
    /// One value row per item: quantity, unit ("---" when none), typed unit price, tax rate and
    /// line value, each in its fixed width.
    /// </summary>
    private static void AddCantidadDescripcionLinea(DocumentoDetalle detalle, List<PrintingRow> resultado)
    {
      var lineDesc = string.Empty;
      lineDesc += TrimToSizeAndPadLeft(detalle.NumCantidad, FormatoNumerico, NumericTrimmerTo);
      lineDesc += TrimToSizeAndPadRight((detalle.StrCodigoUM ?? "---").Trim(), UMTrimmerTo);
      lineDesc += TrimToSizeAndPadLeft(detalle.NumValorFacturacionDigitado, FormatoMoneda, MonedaTrimmerTo);
      lineDesc += TrimToSizeAndPadLeft(detalle.TasaImpuesto, FormatoNumerico, NumericTrimmerTo);
      lineDesc += TrimToSizeAndPadLeft(detalle.NumValor, FormatoMoneda, MonedaTrimmerTo + 1);
      AddRow(resultado, new PrintingRow(lineDesc, OPosAlignments.Left, PrintFunction.Text) { TextAlignment = OPosAlignments.None });
    }
    #endregion Detalle Factura
  }
}
