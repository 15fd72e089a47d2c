/*
 * Renders a summary card for an open parking session and its computed charge, building the Radzen
 * component tree directly with RenderTreeBuilder. BuildRenderTree wraps the output in a flat card
 * holding a vertical stack, then calls RenderSession and RenderCargo for whichever of the two
 * parameters is set. RenderCargo uses HasCargoFlags to decide whether to emit a badge row, and
 * AddBadge fills each badge. Sequence numbers are hard-coded per source position, so they must
 * stay constant and distinct for the renderer's diff to match frames between renders.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.Modelos.Shared.Parking;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Parking
{
    public class ParkingCargoSummaryComp : ComponentBase
    {
        /// <summary>
        /// Either parameter may be null independently; the card shows only the sections whose data
        /// is present.
        /// </summary>
        [Parameter]
        public ParkingOpenSessionInfo? Session { get; set; }

        [Parameter]
        public ParkingCargoResult? Cargo { get; set; }

        /// <summary>
        /// True only when Cargo is set and at least one of six flags is on; it gates the badge
        /// stack. BitGraciaExpiradaDespuesFacturaPos counts here even though, inside the stack, it
        /// only changes the colour of the pending-invoice badge.
        /// </summary>
        private bool HasCargoFlags =>
            Cargo is not null
            && (Cargo.BitGraciaEntradaSinFactura
                || Cargo.BitGraciaSalidaSinFactura
                || Cargo.BitCortesiaReduceCargo
                || Cargo.BitCortesiaVistaPrevia
                || Cargo.BitGraciaExpiradaDespuesFacturaPos
                || Cargo.BitCargoPendienteSinFactura);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With neither parameter set, nothing is emitted, not even an empty card.
            if (Session is null && Cargo is null)
            {
                return;
            }

            builder.OpenComponent<RadzenCard>(0);
            builder.AddComponentParameter(1, "Variant", Variant.Flat);
            // Child content is passed as a RenderFragment lambda, so the inner builder (card, then
            // content) writes the card's children when the card renders them.
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<RadzenStack>(3);
                card.AddComponentParameter(4, "Gap", "0.5rem");
                card.AddAttribute(5, "ChildContent", (RenderFragment)(content =>
                {
                    // Session details are written before the charge, so the header, plate and
                    // entry time appear above the amount.
                    if (Session is not null)
                    {
                        RenderSession(content, Session);
                    }

                    if (Cargo is not null)
                    {
                        RenderCargo(content, Cargo);
                    }
                }));
                card.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Static because it reads only its arguments: a header row with icon and title, the plate
        /// line, and an optional entry-time line.
        /// </summary>
        private static void RenderSession(RenderTreeBuilder builder, ParkingOpenSessionInfo session)
        {
            builder.OpenComponent<RadzenStack>(6);
            builder.AddComponentParameter(7, "Orientation", Orientation.Horizontal);
            builder.AddComponentParameter(8, "AlignItems", AlignItems.Center);
            builder.AddComponentParameter(9, "Gap", "0.5rem");
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(header =>
            {
                header.OpenComponent<RadzenIcon>(11);
                header.AddComponentParameter(12, "Icon", "confirmation_number");
                header.AddComponentParameter(13, "IconStyle", (IconStyle?)IconStyle.Primary);
                header.CloseComponent();
                header.AddMarkupContent(14, "\r\n                    ");
                header.OpenComponent<RadzenText>(15);
                header.AddComponentParameter(16, "TextStyle", TextStyle.Subtitle2);
                header.AddComponentParameter(17, "Text", "Sesión abierta");
                header.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(18, "\r\n                ");

            builder.OpenComponent<RadzenText>(19);
            builder.AddComponentParameter(20, "TextStyle", TextStyle.Body1);
            builder.AddAttribute(21, "ChildContent", (RenderFragment)(plate =>
            {
                plate.AddContent(22, "Placa");
                plate.AddContent(23, ": ");
                plate.OpenElement(24, "strong");
                // A null plate shows an em dash; a whitespace-only plate trims to an empty string
                // and shows nothing inside the bold element.
                plate.AddContent(25, session.StrPlaca?.Trim() ?? "—");
                plate.CloseElement();
            }));
            builder.CloseComponent();

            // The entry line is skipped entirely when there is no entry time, rather than showing
            // a placeholder.
            if (session.DatEntrada.HasValue)
            {
                builder.OpenComponent<RadzenText>(26);
                builder.AddComponentParameter(27, "TextStyle", TextStyle.Body2);
                builder.AddAttribute(28, "ChildContent", (RenderFragment)(entry =>
                {
                    entry.AddMarkupContent(29, "\r\n                        Entrada: ");
                    // The "g" format gives the culture's short date plus short time.
                    entry.AddContent(30, session.DatEntrada.Value.ToString("g", CultureInfo.CurrentCulture));
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Not static because it reads HasCargoFlags, which checks the Cargo property rather than
        /// the cargo argument; BuildRenderTree passes Cargo itself, so both refer to the same
        /// object.
        /// </summary>
        private void RenderCargo(RenderTreeBuilder builder, ParkingCargoResult cargo)
        {
            builder.OpenComponent<RadzenText>(31);
            builder.AddComponentParameter(32, "TextStyle", TextStyle.H6);
            builder.AddComponentParameter(33, "Style", "margin-top: 0.25rem;");
            builder.AddAttribute(34, "ChildContent", (RenderFragment)(amount =>
            {
                // The "C" format uses the current culture's currency symbol and decimals, e.g.
                // 12.5 under en-US renders "$12.50".
                amount.AddContent(35, cargo.MontoCargo.ToString("C", CultureInfo.CurrentCulture));
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(36, "\r\n                ");

            builder.OpenComponent<RadzenText>(37);
            builder.AddComponentParameter(38, "TextStyle", TextStyle.Body2);
            builder.AddAttribute(39, "ChildContent", (RenderFragment)(duration =>
            {
                // Produces a line such as "45 min · 2 período(s)" from the two numeric fields.
                duration.AddContent(40, cargo.MinutosEstacionados);
                duration.AddMarkupContent(41, " min · ");
                duration.AddContent(42, cargo.PeriodosTarifa);
                duration.AddMarkupContent(43, " período(s)\r\n                ");
            }));
            builder.CloseComponent();

            // When both courtesy flags are set, the preview wording wins over the applied wording.
            if (cargo.BitCortesiaVistaPrevia || cargo.BitCortesiaReduceCargo)
            {
                builder.OpenComponent<RadzenText>(44);
                builder.AddComponentParameter(45, "TextStyle", TextStyle.Body2);
                builder.AddComponentParameter(46, "Style", "color: var(--rz-info);");
                builder.AddAttribute(47, "ChildContent", (RenderFragment)(courtesy =>
                {
                    courtesy.AddContent(48, cargo.BitCortesiaVistaPrevia
                        ? "Cortesía por compra (vista previa)"
                        : "Cortesía por compra aplicada");
                }));
                builder.CloseComponent();
            }

            if (HasCargoFlags)
            {
                builder.OpenComponent<RadzenStack>(49);
                builder.AddComponentParameter(50, "Orientation", Orientation.Horizontal);
                builder.AddComponentParameter(51, "Gap", "0.35rem");
                builder.AddComponentParameter(52, "Wrap", FlexWrap.Wrap);
                builder.AddAttribute(53, "ChildContent", (RenderFragment)(badges =>
                {
                    // Each badge takes three sequence numbers in AddBadge, so the starting values
                    // here are spaced by three (54, 57, 60, 63, 66) to keep their ranges from
                    // overlapping.
                    if (cargo.BitGraciaEntradaSinFactura)
                    {
                        AddBadge(badges, 54, BadgeStyle.Success, "Gracia entrada");
                    }

                    if (cargo.BitGraciaSalidaSinFactura)
                    {
                        AddBadge(badges, 57, BadgeStyle.Success, "Gracia salida");
                    }

                    // Same precedence as the courtesy text above: at most one courtesy badge
                    // appears, preview first.
                    if (cargo.BitCortesiaVistaPrevia)
                    {
                        AddBadge(badges, 60, BadgeStyle.Info, "Cortesía (vista previa)");
                    }
                    else if (cargo.BitCortesiaReduceCargo)
                    {
                        AddBadge(badges, 63, BadgeStyle.Info, "Cortesía");
                    }

                    // The pending-invoice badge turns Danger when the grace period expired after a
                    // POS invoice, otherwise Warning; the expired flag on its own adds no badge.
                    if (cargo.BitCargoPendienteSinFactura)
                    {
                        AddBadge(badges, 66,
                            cargo.BitGraciaExpiradaDespuesFacturaPos ? BadgeStyle.Danger : BadgeStyle.Warning,
                            "Factura pendiente");
                    }
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Uses sequence, sequence + 1 and sequence + 2 for the component and its two parameters;
        /// callers must leave a gap of at least three between badges.
        /// </summary>
        private static void AddBadge(RenderTreeBuilder builder, int sequence, BadgeStyle style, string text)
        {
            builder.OpenComponent<RadzenBadge>(sequence);
            builder.AddComponentParameter(sequence + 1, "BadgeStyle", style);
            builder.AddComponentParameter(sequence + 2, "Text", text);
            builder.CloseComponent();
        }
    }
}
