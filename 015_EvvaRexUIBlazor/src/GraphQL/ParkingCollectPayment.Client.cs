#nullable enable

#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Text.Json;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using EvvaRex.UI.Blazor.GraphQL.State;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.WebSockets;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Modelo <c>IParkingCargoCore</c>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult
        : System.IEquatable<ParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult>
        , EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult
        , EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo
        , EvvaRex.UI.Blazor.GraphQL.IParkingCargoCore
    {
        public ParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult(
            int minutosEstacionados,
            int minutosFacturables,
            int periodosTarifa,
            decimal valorUnitarioPeriodo,
            decimal montoCargo,
            bool bitCortesiaReduceCargo,
            bool bitCortesiaVistaPrevia,
            bool bitGraciaEntradaSinFactura,
            bool bitGraciaSalidaSinFactura,
            bool bitGraciaExpiradaDespuesFacturaPos,
            bool bitCargoPendienteSinFactura)
        {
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

        public virtual bool Equals(ParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult? other)
        {
            if (other is null)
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

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * MinutosEstacionados.GetHashCode();
                hashCode ^= 397 * MinutosFacturables.GetHashCode();
                hashCode ^= 397 * PeriodosTarifa.GetHashCode();
                hashCode ^= 397 * ValorUnitarioPeriodo.GetHashCode();
                hashCode ^= 397 * MontoCargo.GetHashCode();
                hashCode ^= 397 * BitCortesiaReduceCargo.GetHashCode();
                hashCode ^= 397 * BitCortesiaVistaPrevia.GetHashCode();
                hashCode ^= 397 * BitGraciaEntradaSinFactura.GetHashCode();
                hashCode ^= 397 * BitGraciaSalidaSinFactura.GetHashCode();
                hashCode ^= 397 * BitGraciaExpiradaDespuesFacturaPos.GetHashCode();
                hashCode ^= 397 * BitCargoPendienteSinFactura.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Modelo <c>InfoEstado</c>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado
        : System.IEquatable<ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado>
        , EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado
        , EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias
    {
        public ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado(
            string? descripcion,
            int errorCode,
            TipoInconsistencia tipo)
        {
            this.Descripcion = descripcion;
            this.ErrorCode = errorCode;
            this.Tipo = tipo;
        }

        public string? Descripcion { get; }

        public int ErrorCode { get; }

        public TipoInconsistencia Tipo { get; }

        public virtual bool Equals(ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other is null)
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

            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                ErrorCode.Equals(other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                if (Descripcion != null)
                {
                    hashCode ^= 397 * Descripcion.GetHashCode();
                }

                hashCode ^= 397 * ErrorCode.GetHashCode();
                hashCode ^= 397 * Tipo.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Modelo <c>IParkingLinkPosInvoiceResultCore</c>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult
        : System.IEquatable<ParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult>
        , EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult
        , EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice
        , EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoiceResultCore
    {
        public ParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult(
            bool isValid,
            IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar estadoValidar,
            string strIdDocumentoPedido,
            string strIdDocumentoPos,
            bool bitYaVinculado)
        {
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
            this.StrIdDocumentoPedido = strIdDocumentoPedido;
            this.StrIdDocumentoPos = strIdDocumentoPos;
            this.BitYaVinculado = bitYaVinculado;
        }

        public bool IsValid { get; }

        public IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar EstadoValidar { get; }

        public string StrIdDocumentoPedido { get; }

        public string StrIdDocumentoPos { get; }

        public bool BitYaVinculado { get; }

        public virtual bool Equals(ParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult? other)
        {
            if (other is null)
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

            return IsValid.Equals(other.IsValid) &&
                (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar)) &&
                (StrIdDocumentoPedido == null && other.StrIdDocumentoPedido == null || StrIdDocumentoPedido != null && StrIdDocumentoPedido.Equals(other.StrIdDocumentoPedido)) &&
                (StrIdDocumentoPos == null && other.StrIdDocumentoPos == null || StrIdDocumentoPos != null && StrIdDocumentoPos.Equals(other.StrIdDocumentoPos)) &&
                BitYaVinculado.Equals(other.BitYaVinculado);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * IsValid.GetHashCode();
                if (EstadoValidar != null)
                {
                    hashCode ^= 397 * EstadoValidar.GetHashCode();
                }

                if (StrIdDocumentoPedido != null)
                {
                    hashCode ^= 397 * StrIdDocumentoPedido.GetHashCode();
                }

                if (StrIdDocumentoPos != null)
                {
                    hashCode ^= 397 * StrIdDocumentoPos.GetHashCode();
                }

                hashCode ^= 397 * BitYaVinculado.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Modelo <c>IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso</c>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso
        : System.IEquatable<ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso>
        , EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso
        , EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar
    {
        public ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso(
            bool isValid,
            System.Collections.Generic.IReadOnlyList<IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            this.IsValid = isValid;
            this.ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public System.Collections.Generic.IReadOnlyList<IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual bool Equals(ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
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

            return IsValid.Equals(other.IsValid) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    ListaInconsistencias,
                    other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * IsValid.GetHashCode();
                if (ListaInconsistencias != null)
                {
                    foreach (var item1 in ListaInconsistencias)
                    {
                        if (item1 != null)
                        {
                            hashCode ^= 397 * item1.GetHashCode();
                        }
                    }
                }

                return hashCode;
            }
        }
    }

    /// <summary>
    /// Modelo <c>InfoEstado</c>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado
        : System.IEquatable<ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado>
        , EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado
        , EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias
    {
        public ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado(
            string? descripcion,
            int errorCode,
            TipoInconsistencia tipo)
        {
            this.Descripcion = descripcion;
            this.ErrorCode = errorCode;
            this.Tipo = tipo;
        }

        public string? Descripcion { get; }

        public int ErrorCode { get; }

        public TipoInconsistencia Tipo { get; }

        public virtual bool Equals(ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other is null)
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

            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                ErrorCode.Equals(other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                if (Descripcion != null)
                {
                    hashCode ^= 397 * Descripcion.GetHashCode();
                }

                hashCode ^= 397 * ErrorCode.GetHashCode();
                hashCode ^= 397 * Tipo.GetHashCode();
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Modelo <c>IUserPreferenceCore</c>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetUserPreference_GetUserPreference_EvvaRex_PreferenciasUsuario
        : System.IEquatable<GetUserPreference_GetUserPreference_EvvaRex_PreferenciasUsuario>
        , EvvaRex.UI.Blazor.GraphQL.IGetUserPreference_GetUserPreference_EvvaRex_PreferenciasUsuario
        , EvvaRex.UI.Blazor.GraphQL.IGetUserPreference_GetUserPreference
        , EvvaRex.UI.Blazor.GraphQL.IUserPreferenceCore
    {
        public GetUserPreference_GetUserPreference_EvvaRex_PreferenciasUsuario(
            int idPreferencia,
            string prefKey,
            string tipoDatoPreferencia,
            int? intValue,
            bool? bitValue,
            string? stringValue,
            decimal? numValue,
            DateTimeOffset? dateValue)
        {
            this.IdPreferencia = idPreferencia;
            this.PrefKey = prefKey;
            this.TipoDatoPreferencia = tipoDatoPreferencia;
            this.IntValue = intValue;
            this.BitValue = bitValue;
            this.StringValue = stringValue;
            this.NumValue = numValue;
            this.DateValue = dateValue;
        }

        public int IdPreferencia { get; }

        public string PrefKey { get; }

        public string TipoDatoPreferencia { get; }

        public int? IntValue { get; }

        public bool? BitValue { get; }

        public string? StringValue { get; }

        public decimal? NumValue { get; }

        public DateTimeOffset? DateValue { get; }

        public virtual bool Equals(GetUserPreference_GetUserPreference_EvvaRex_PreferenciasUsuario? other)
        {
            if (other is null)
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

            return IdPreferencia.Equals(other.IdPreferencia) &&
                (PrefKey == null && other.PrefKey == null || PrefKey != null && PrefKey.Equals(other.PrefKey)) &&
                (TipoDatoPreferencia == null && other.TipoDatoPreferencia == null || TipoDatoPreferencia != null && TipoDatoPreferencia.Equals(other.TipoDatoPreferencia)) &&
                IntValue.Equals(other.IntValue) &&
                BitValue.Equals(other.BitValue) &&
                (StringValue == null && other.StringValue == null || StringValue != null && StringValue.Equals(other.StringValue)) &&
                (NumValue == null && other.NumValue == null || NumValue != null && NumValue.Equals(other.NumValue)) &&
                (DateValue == null && other.DateValue == null || DateValue != null && DateValue.Equals(other.DateValue));
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((GetUserPreference_GetUserPreference_EvvaRex_PreferenciasUsuario)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * IdPreferencia.GetHashCode();
                if (PrefKey != null)
                {
                    hashCode ^= 397 * PrefKey.GetHashCode();
                }

                if (TipoDatoPreferencia != null)
                {
                    hashCode ^= 397 * TipoDatoPreferencia.GetHashCode();
                }

                if (IntValue != null)
                {
                    hashCode ^= 397 * IntValue.GetHashCode();
                }

                if (BitValue != null)
                {
                    hashCode ^= 397 * BitValue.GetHashCode();
                }

                if (StringValue != null)
                {
                    hashCode ^= 397 * StringValue.GetHashCode();
                }

                if (NumValue != null)
                {
                    hashCode ^= 397 * NumValue.GetHashCode();
                }

                if (DateValue != null)
                {
                    hashCode ^= 397 * DateValue.GetHashCode();
                }

                return hashCode;
            }
        }
    }

    /// <summary>
    /// Modelo <c>IUserPreferenceCore</c>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class SetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario
        : System.IEquatable<SetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario>
        , EvvaRex.UI.Blazor.GraphQL.ISetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario
        , EvvaRex.UI.Blazor.GraphQL.ISetUserPreference_SetUserPreference
        , EvvaRex.UI.Blazor.GraphQL.IUserPreferenceCore
    {
        public SetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario(
            int idPreferencia,
            string prefKey,
            string tipoDatoPreferencia,
            int? intValue,
            bool? bitValue,
            string? stringValue,
            decimal? numValue,
            DateTimeOffset? dateValue)
        {
            this.IdPreferencia = idPreferencia;
            this.PrefKey = prefKey;
            this.TipoDatoPreferencia = tipoDatoPreferencia;
            this.IntValue = intValue;
            this.BitValue = bitValue;
            this.StringValue = stringValue;
            this.NumValue = numValue;
            this.DateValue = dateValue;
        }

        public int IdPreferencia { get; }

        public string PrefKey { get; }

        public string TipoDatoPreferencia { get; }

        public int? IntValue { get; }

        public bool? BitValue { get; }

        public string? StringValue { get; }

        public decimal? NumValue { get; }

        public DateTimeOffset? DateValue { get; }

        public virtual bool Equals(SetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario? other)
        {
            if (other is null)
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

            return IdPreferencia.Equals(other.IdPreferencia) &&
                (PrefKey == null && other.PrefKey == null || PrefKey != null && PrefKey.Equals(other.PrefKey)) &&
                (TipoDatoPreferencia == null && other.TipoDatoPreferencia == null || TipoDatoPreferencia != null && TipoDatoPreferencia.Equals(other.TipoDatoPreferencia)) &&
                IntValue.Equals(other.IntValue) &&
                BitValue.Equals(other.BitValue) &&
                (StringValue == null && other.StringValue == null || StringValue != null && StringValue.Equals(other.StringValue)) &&
                (NumValue == null && other.NumValue == null || NumValue != null && NumValue.Equals(other.NumValue)) &&
                (DateValue == null && other.DateValue == null || DateValue != null && DateValue.Equals(other.DateValue));
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((SetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= 397 * IdPreferencia.GetHashCode();
                if (PrefKey != null)
                {
                    hashCode ^= 397 * PrefKey.GetHashCode();
                }

                if (TipoDatoPreferencia != null)
                {
                    hashCode ^= 397 * TipoDatoPreferencia.GetHashCode();
                }

                if (IntValue != null)
                {
                    hashCode ^= 397 * IntValue.GetHashCode();
                }

                if (BitValue != null)
                {
                    hashCode ^= 397 * BitValue.GetHashCode();
                }

                if (StringValue != null)
                {
                    hashCode ^= 397 * StringValue.GetHashCode();
                }

                if (NumValue != null)
                {
                    hashCode ^= 397 * NumValue.GetHashCode();
                }

                if (DateValue != null)
                {
                    hashCode ^= 397 * DateValue.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
