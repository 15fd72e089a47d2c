using System;
using System.Net.Http;
using System.Text.Json;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Transport.WebSockets;
using StrawberryShake.Transport.Http;
using EvvaRex.UI.Blazor.GraphQL;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult
        : global::System.IEquatable<ParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult>
        , IParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult
    {
        public ParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult(
            global::System.Int32 minutosEstacionados,
            global::System.Int32 minutosFacturables,
            global::System.Int32 periodosTarifa,
            global::System.Decimal valorUnitarioPeriodo,
            global::System.Decimal montoCargo,
            global::System.Boolean bitCortesiaReduceCargo,
            global::System.Boolean bitCortesiaVistaPrevia,
            global::System.Boolean bitGraciaEntradaSinFactura,
            global::System.Boolean bitGraciaSalidaSinFactura,
            global::System.Boolean bitGraciaExpiradaDespuesFacturaPos,
            global::System.Boolean bitCargoPendienteSinFactura)
        {
            MinutosEstacionados = minutosEstacionados;
            MinutosFacturables = minutosFacturables;
            PeriodosTarifa = periodosTarifa;
            ValorUnitarioPeriodo = valorUnitarioPeriodo;
            MontoCargo = montoCargo;
            BitCortesiaReduceCargo = bitCortesiaReduceCargo;
            BitCortesiaVistaPrevia = bitCortesiaVistaPrevia;
            BitGraciaEntradaSinFactura = bitGraciaEntradaSinFactura;
            BitGraciaSalidaSinFactura = bitGraciaSalidaSinFactura;
            BitGraciaExpiradaDespuesFacturaPos = bitGraciaExpiradaDespuesFacturaPos;
            BitCargoPendienteSinFactura = bitCargoPendienteSinFactura;
        }


        public global::System.Int32 MinutosEstacionados { get; }

        public global::System.Int32 MinutosFacturables { get; }

        public global::System.Int32 PeriodosTarifa { get; }

        public global::System.Decimal ValorUnitarioPeriodo { get; }

        public global::System.Decimal MontoCargo { get; }

        public global::System.Boolean BitCortesiaReduceCargo { get; }

        public global::System.Boolean BitCortesiaVistaPrevia { get; }

        public global::System.Boolean BitGraciaEntradaSinFactura { get; }

        public global::System.Boolean BitGraciaSalidaSinFactura { get; }

        public global::System.Boolean BitGraciaExpiradaDespuesFacturaPos { get; }

        public global::System.Boolean BitCargoPendienteSinFactura { get; }

        public virtual global::System.Boolean Equals(
            ParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult? other)
        {
            if (other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return object.Equals(MinutosEstacionados, other.MinutosEstacionados) &&
                object.Equals(MinutosFacturables, other.MinutosFacturables) &&
                object.Equals(PeriodosTarifa, other.PeriodosTarifa) &&
                object.Equals(ValorUnitarioPeriodo, other.ValorUnitarioPeriodo) &&
                object.Equals(MontoCargo, other.MontoCargo) &&
                object.Equals(BitCortesiaReduceCargo, other.BitCortesiaReduceCargo) &&
                object.Equals(BitCortesiaVistaPrevia, other.BitCortesiaVistaPrevia) &&
                object.Equals(BitGraciaEntradaSinFactura, other.BitGraciaEntradaSinFactura) &&
                object.Equals(BitGraciaSalidaSinFactura, other.BitGraciaSalidaSinFactura) &&
                object.Equals(BitGraciaExpiradaDespuesFacturaPos, other.BitGraciaExpiradaDespuesFacturaPos) &&
                object.Equals(BitCargoPendienteSinFactura, other.BitCargoPendienteSinFactura);
        }

        public override global::System.Boolean Equals(
            global::System.Object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult)obj);
        }

        public override global::System.Int32 GetHashCode()
        {
            return 5 ^ 397 * MinutosEstacionados.GetHashCode() ^ 397 * MinutosFacturables.GetHashCode() ^ 397 * PeriodosTarifa.GetHashCode() ^ 397 * ValorUnitarioPeriodo.GetHashCode() ^ 397 * MontoCargo.GetHashCode() ^ 397 * BitCortesiaReduceCargo.GetHashCode() ^ 397 * BitCortesiaVistaPrevia.GetHashCode() ^ 397 * BitGraciaEntradaSinFactura.GetHashCode() ^ 397 * BitGraciaSalidaSinFactura.GetHashCode() ^ 397 * BitGraciaExpiradaDespuesFacturaPos.GetHashCode() ^ 397 * BitCargoPendienteSinFactura.GetHashCode();
        }
    }
}
