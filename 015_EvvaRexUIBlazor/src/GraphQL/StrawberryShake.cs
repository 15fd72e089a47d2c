using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.Http;
using StrawberryShake.Transport.WebSockets;
using StrawberryShake.Razor;
using Microsoft.Extensions.DependencyInjection;


#pragma warning disable 0219
#pragma warning disable 0414
#pragma warning disable 8618
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert
        : System.IEquatable<OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert>
        , IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert
        , IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged
    {
        public OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert(string strIdDocumento, int intIdMesa, string strNombreMesa, PrintVersionOptions printVersion, System.DateTimeOffset lastAttemptUtc, System.Collections.Generic.IReadOnlyList<IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens> failedCens)
        {
            StrIdDocumento = strIdDocumento;
            IntIdMesa = intIdMesa;
            StrNombreMesa = strNombreMesa;
            PrintVersion = printVersion;
            LastAttemptUtc = lastAttemptUtc;
            FailedCens = failedCens;
        }

        public string StrIdDocumento { get; }

        public int IntIdMesa { get; }

        public string StrNombreMesa { get; }

        public PrintVersionOptions PrintVersion { get; }

        public System.DateTimeOffset LastAttemptUtc { get; }

        public System.Collections.Generic.IReadOnlyList<IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens> FailedCens { get; }

        /// <inheritdoc />
        public virtual bool Equals(OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return (StrIdDocumento is null ? other.StrIdDocumento is null : StrIdDocumento.Equals(other.StrIdDocumento)) &&
                IntIdMesa.Equals(other.IntIdMesa) &&
                (StrNombreMesa is null ? other.StrNombreMesa is null : StrNombreMesa.Equals(other.StrNombreMesa)) &&
                PrintVersion.Equals(other.PrintVersion) &&
                LastAttemptUtc.Equals(other.LastAttemptUtc) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(FailedCens, other.FailedCens);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (StrIdDocumento != null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }
                hash ^= 397 * IntIdMesa.GetHashCode();

                if (StrNombreMesa != null)
                {
                    hash ^= 397 * StrNombreMesa.GetHashCode();
                }
                hash ^= 397 * PrintVersion.GetHashCode();
                hash ^= 397 * LastAttemptUtc.GetHashCode();

                if (FailedCens != null)
                {
                    foreach (var item in FailedCens)
                    {
                        if (item != null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure
        : System.IEquatable<OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure>
        , IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure
        , IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens
    {
        public OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure(int intIdCEN, string strNombreCEN, string message)
        {
            IntIdCEN = intIdCEN;
            StrNombreCEN = strNombreCEN;
            Message = message;
        }

        public int IntIdCEN { get; }

        public string StrNombreCEN { get; }

        public string Message { get; }

        /// <inheritdoc />
        public virtual bool Equals(OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return IntIdCEN.Equals(other.IntIdCEN) &&
                (StrNombreCEN is null ? other.StrNombreCEN is null : StrNombreCEN.Equals(other.StrNombreCEN)) &&
                (Message is null ? other.Message is null : Message.Equals(other.Message));
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * IntIdCEN.GetHashCode();

                if (StrNombreCEN != null)
                {
                    hash ^= 397 * StrNombreCEN.GetHashCode();
                }

                if (Message != null)
                {
                    hash ^= 397 * Message.GetHashCode();
                }
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus
        : System.IEquatable<OnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus>
        , IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus
        , IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged
    {
        public OnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus(string strIdDocumento, bool isPrinting, string strPrintingBy)
        {
            StrIdDocumento = strIdDocumento;
            IsPrinting = isPrinting;
            StrPrintingBy = strPrintingBy;
        }

        public string StrIdDocumento { get; }

        public bool IsPrinting { get; }

        public string StrPrintingBy { get; }

        /// <inheritdoc />
        public virtual bool Equals(OnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return (StrIdDocumento is null ? other.StrIdDocumento is null : StrIdDocumento.Equals(other.StrIdDocumento)) &&
                IsPrinting.Equals(other.IsPrinting) &&
                (StrPrintingBy is null ? other.StrPrintingBy is null : StrPrintingBy.Equals(other.StrPrintingBy));
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((OnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (StrIdDocumento != null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }
                hash ^= 397 * IsPrinting.GetHashCode();

                if (StrPrintingBy != null)
                {
                    hash ^= 397 * StrPrintingBy.GetHashCode();
                }
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult
        : System.IEquatable<ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult>
        , IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult
        , IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo
        , IParkingCargoCore
    {
        public ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult(int minutosEstacionados, int minutosFacturables, int periodosTarifa, decimal valorUnitarioPeriodo, decimal montoCargo, bool bitCortesiaReduceCargo, bool bitCortesiaVistaPrevia, bool bitGraciaEntradaSinFactura, bool bitGraciaSalidaSinFactura, bool bitGraciaExpiradaDespuesFacturaPos, bool bitCargoPendienteSinFactura)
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

        public int MinutosEstacionados { get; }

        public int MinutosFacturables { get; }

        public int PeriodosTarifa { get; }

        public decimal ValorUnitarioPeriodo { get; }

        public decimal MontoCargo { get; }

        public bool BitCortesiaReduceCargo { get; }

        public bool BitCortesiaVistaPrevia { get; }

        public bool BitGraciaEntradaSinFactura { get; }

        public bool BitGraciaSalidaSinFactura { get; }

        public bool BitGraciaExpiradaDespuesFacturaPos { get; }

        public bool BitCargoPendienteSinFactura { get; }

        /// <inheritdoc />
        public virtual bool Equals(ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return MinutosEstacionados.Equals(other.MinutosEstacionados) &&
                MinutosFacturables.Equals(other.MinutosFacturables) &&
                PeriodosTarifa.Equals(other.PeriodosTarifa) &&
                ValorUnitarioPeriodo.Equals(other.ValorUnitarioPeriodo) &&
                MontoCargo.Equals(other.MontoCargo) &&
                BitCortesiaReduceCargo.Equals(other.BitCortesiaReduceCargo) &&
                BitCortesiaVistaPrevia.Equals(other.BitCortesiaVistaPrevia) &&
                BitGraciaEntradaSinFactura.Equals(other.BitGraciaEntradaSinFactura) &&
                BitGraciaSalidaSinFactura.Equals(other.BitGraciaSalidaSinFactura) &&
                BitGraciaExpiradaDespuesFacturaPos.Equals(other.BitGraciaExpiradaDespuesFacturaPos) &&
                BitCargoPendienteSinFactura.Equals(other.BitCargoPendienteSinFactura);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * MinutosEstacionados.GetHashCode();
                hash ^= 397 * MinutosFacturables.GetHashCode();
                hash ^= 397 * PeriodosTarifa.GetHashCode();
                hash ^= 397 * ValorUnitarioPeriodo.GetHashCode();
                hash ^= 397 * MontoCargo.GetHashCode();
                hash ^= 397 * BitCortesiaReduceCargo.GetHashCode();
                hash ^= 397 * BitCortesiaVistaPrevia.GetHashCode();
                hash ^= 397 * BitGraciaEntradaSinFactura.GetHashCode();
                hash ^= 397 * BitGraciaSalidaSinFactura.GetHashCode();
                hash ^= 397 * BitGraciaExpiradaDespuesFacturaPos.GetHashCode();
                hash ^= 397 * BitCargoPendienteSinFactura.GetHashCode();
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption
        : System.IEquatable<ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption>
        , IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption
        , IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago
        , IParkingMedioPagoOptionCore
    {
        public ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption(int intIdmedioPago, string strDescripcionMedioPago, bool bitEfectivo)
        {
            IntIdmedioPago = intIdmedioPago;
            StrDescripcionMedioPago = strDescripcionMedioPago;
            BitEfectivo = bitEfectivo;
        }

        public int IntIdmedioPago { get; }

        public string StrDescripcionMedioPago { get; }

        public bool BitEfectivo { get; }

        /// <inheritdoc />
        public virtual bool Equals(ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return IntIdmedioPago.Equals(other.IntIdmedioPago) &&
                (StrDescripcionMedioPago is null ? other.StrDescripcionMedioPago is null : StrDescripcionMedioPago.Equals(other.StrDescripcionMedioPago)) &&
                BitEfectivo.Equals(other.BitEfectivo);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * IntIdmedioPago.GetHashCode();

                if (StrDescripcionMedioPago != null)
                {
                    hash ^= 397 * StrDescripcionMedioPago.GetHashCode();
                }
                hash ^= 397 * BitEfectivo.GetHashCode();
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_ParkingOpenSessionInfo
        : System.IEquatable<ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_ParkingOpenSessionInfo>
        , IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_ParkingOpenSessionInfo
        , IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento
        , IParkingOpenSessionCore
    {
        public ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_ParkingOpenSessionInfo(string strIdDocumento, string strIdDocumentoFinal, string strPlaca, System.DateTimeOffset? datEntrada, bool bitSalidaGratuita, bool bitSesionCerrada, bool bitRequiereCobroOperador, IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo? cargo, System.Collections.Generic.IReadOnlyList<IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago> mediosPago)
        {
            StrIdDocumento = strIdDocumento;
            StrIdDocumentoFinal = strIdDocumentoFinal;
            StrPlaca = strPlaca;
            DatEntrada = datEntrada;
            BitSalidaGratuita = bitSalidaGratuita;
            BitSesionCerrada = bitSesionCerrada;
            BitRequiereCobroOperador = bitRequiereCobroOperador;
            Cargo = cargo;
            MediosPago = mediosPago;
        }

        public string StrIdDocumento { get; }

        public string StrIdDocumentoFinal { get; }

        public string StrPlaca { get; }

        public System.DateTimeOffset? DatEntrada { get; }

        public bool BitSalidaGratuita { get; }

        public bool BitSesionCerrada { get; }

        public bool BitRequiereCobroOperador { get; }

        public IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo? Cargo { get; }

        public System.Collections.Generic.IReadOnlyList<IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago> MediosPago { get; }

        /// <inheritdoc />
        public virtual bool Equals(ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_ParkingOpenSessionInfo? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return (StrIdDocumento is null ? other.StrIdDocumento is null : StrIdDocumento.Equals(other.StrIdDocumento)) &&
                (StrIdDocumentoFinal is null ? other.StrIdDocumentoFinal is null : StrIdDocumentoFinal.Equals(other.StrIdDocumentoFinal)) &&
                (StrPlaca is null ? other.StrPlaca is null : StrPlaca.Equals(other.StrPlaca)) &&
                (DatEntrada is null ? other.DatEntrada is null : DatEntrada.Equals(other.DatEntrada)) &&
                BitSalidaGratuita.Equals(other.BitSalidaGratuita) &&
                BitSesionCerrada.Equals(other.BitSesionCerrada) &&
                BitRequiereCobroOperador.Equals(other.BitRequiereCobroOperador) &&
                (Cargo is null ? other.Cargo is null : Cargo.Equals(other.Cargo)) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(MediosPago, other.MediosPago);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_ParkingOpenSessionInfo)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (StrIdDocumento != null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }

                if (StrIdDocumentoFinal != null)
                {
                    hash ^= 397 * StrIdDocumentoFinal.GetHashCode();
                }

                if (StrPlaca != null)
                {
                    hash ^= 397 * StrPlaca.GetHashCode();
                }

                if (DatEntrada != null)
                {
                    hash ^= 397 * DatEntrada.GetHashCode();
                }
                hash ^= 397 * BitSalidaGratuita.GetHashCode();
                hash ^= 397 * BitSesionCerrada.GetHashCode();
                hash ^= 397 * BitRequiereCobroOperador.GetHashCode();

                if (Cargo != null)
                {
                    hash ^= 397 * Cargo.GetHashCode();
                }

                if (MediosPago != null)
                {
                    foreach (var item in MediosPago)
                    {
                        if (item != null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }
                return hash;
            }
        }
    }
}
