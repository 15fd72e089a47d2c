/*
 * Holds immutable result objects for the operations ParkingOpenPedidoByPlate, ParkingOpenSessions
 * and ParkingCheckIn, built on the StrawberryShake client library. Each class receives every value
 * through its constructor and exposes it through get-only properties, so an instance never changes
 * after it is built. Value equality comes in two steps: Equals(object) checks null, reference and
 * exact runtime type, then hands off to the typed Equals, which compares field by field.
 * GetHashCode folds the same fields into an int using XOR of 397 times each field hash. Nested
 * objects are held through interfaces, so their equality comes from whichever concrete class is
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Transport.Http;
using StrawberryShake.Transport.WebSockets;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Session data for one plate lookup: document ids, plate, entry time, three flags, a nested
    /// charge object and a list of payment options; the fields below take part in equality and
    /// hashing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo
        : global::System.IEquatable<
            ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo
        >
        , IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo
    {
        /// <summary>
        /// Each argument is stored as given, with no validation or copying, so the caller's list
        /// object for mediosPago becomes the instance's list.
        /// </summary>
        public ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo(
            string strIdDocumento,
            string strIdDocumentoFinal,
            string strPlaca,
            global::System.DateTimeOffset? datEntrada,
            bool bitSalidaGratuita,
            bool bitSesionCerrada,
            bool bitRequiereCobroOperador,
            IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo cargo,
            global::System.Collections.Generic.IReadOnlyList<
                IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago
            > mediosPago
        )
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

        /// <summary>
        /// Nullable, so a missing entry time is a valid state; Equals and GetHashCode both treat
        /// null as an ordinary value rather than failing.
        /// </summary>
        public global::System.DateTimeOffset? DatEntrada { get; }

        public bool BitSalidaGratuita { get; }

        public bool BitSesionCerrada { get; }

        public bool BitRequiereCobroOperador { get; }

        /// <summary>
        /// Typed through an interface, so Equals below calls whatever Equals that concrete charge
        /// class provides.
        /// </summary>
        public IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo Cargo { get; }

        public global::System.Collections.Generic.IReadOnlyList<
            IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago
        > MediosPago { get; }

        /// <summary>
        /// Virtual, so a subclass can extend the comparison; the exact-type check below already
        /// keeps a base and a derived instance from matching.
        /// </summary>
        public virtual bool Equals(
            ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo? other
        )
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // GetType rather than an is-check keeps equality symmetric: a subclass instance and a
            // base instance compare unequal in both directions.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The null branch treats two null values as equal and a single null as unequal.
            // Otherwise string.Equals(string) is ordinal and case-sensitive, so "abc-1" and
            // "ABC-1" do not match.
            if (
                this.StrIdDocumento is null
                    ? other.StrIdDocumento is not null
                    : false == this.StrIdDocumento.Equals(other.StrIdDocumento)
            )
            {
                return false;
            }

            if (
                this.StrIdDocumentoFinal is null
                    ? other.StrIdDocumentoFinal is not null
                    : false == this.StrIdDocumentoFinal.Equals(other.StrIdDocumentoFinal)
            )
            {
                return false;
            }

            if (
                this.StrPlaca is null
                    ? other.StrPlaca is not null
                    : false == this.StrPlaca.Equals(other.StrPlaca)
            )
            {
                return false;
            }

            // Nullable<DateTimeOffset>.Equals compares the boxed value, and DateTimeOffset
            // equality compares UTC instants. So 10:00 +00:00 and 05:00 -05:00 count as equal even
            // though their offsets differ.
            if (
                this.DatEntrada is null
                    ? other.DatEntrada is not null
                    : false == this.DatEntrada.Equals(other.DatEntrada)
            )
            {
                return false;
            }

            // Object.Equals boxes each bool and compares by value; the three flags are grouped
            // because none of them can be null.
            if (
                !global::System.Object.Equals(this.BitSalidaGratuita, other.BitSalidaGratuita)
                || !global::System.Object.Equals(
                    this.BitSesionCerrada,
                    other.BitSesionCerrada
                )
                || !global::System.Object.Equals(
                    this.BitRequiereCobroOperador,
                    other.BitRequiereCobroOperador
                )
            )
            {
                return false;
            }

            // The charge comparison is delegated to the stored object's Equals, so this result
            // depends on that class matching every one of its own fields.
            if (
                this.Cargo is null
                    ? other.Cargo is not null
                    : false == this.Cargo.Equals(other.Cargo)
            )
            {
                return false;
            }

            // The list comparison is left to the library helper, which receives both lists as they
            // are, including either one being null.
            if (
                false
                == global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    this.MediosPago,
                    other.MediosPago
                )
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Entry point for non-generic callers such as collections: it filters out null, self and
        /// foreign types, then casts and reuses the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // This check has to come before the cast below; without it an object of any other type
            // would throw InvalidCastException instead of returning false.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo)obj);
        }

        /// <summary>
        /// Must agree with Equals: every field compared there is folded in here, and null fields
        /// are skipped, so two instances that are equal always produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets 397 * hash wrap around silently, even in a checked build. For
            // example, a string hash of 10,000,000 times 397 exceeds int.MaxValue and wraps
            // instead of throwing.
            unchecked
            {
                // Start value 5, mixed with XOR. Because every field uses the same multiplier, the
                // order of the fields does not affect the result.
                int hash = 5;

                // Null fields add nothing, which matches Equals treating two nulls as equal.
                if (this.StrIdDocumento is not null)
                {
                    hash ^= 397 * this.StrIdDocumento.GetHashCode();
                }

                if (this.StrIdDocumentoFinal is not null)
                {
                    hash ^= 397 * this.StrIdDocumentoFinal.GetHashCode();
                }

                if (this.StrPlaca is not null)
                {
                    hash ^= 397 * this.StrPlaca.GetHashCode();
                }

                if (this.DatEntrada is not null)
                {
                    // Nullable's GetHashCode returns the hash of the DateTimeOffset, which depends
                    // on the UTC instant, so the two offsets shown as equal above also hash alike.
                    hash ^= 397 * this.DatEntrada.GetHashCode();
                }

                // bool hashes to 1 for true and 0 for false, so a true flag XORs 397 into the
                // hash. Worked example: 5 ^ 397 = 392 with one flag set; a second true flag gives
                // 392 ^ 397 = 5 again, so any two set flags cancel.
                hash ^= 397 * this.BitSalidaGratuita.GetHashCode();
                hash ^= 397 * this.BitSesionCerrada.GetHashCode();
                hash ^= 397 * this.BitRequiereCobroOperador.GetHashCode();

                if (this.Cargo is not null)
                {
                    hash ^= 397 * this.Cargo.GetHashCode();
                }

                // Items are folded in with XOR, so their order does not matter, and two equal
                // items cancel each other. For example, [a, a] hashes the same as an empty list;
                // Equals still tells the two apart.
                if (this.MediosPago is not null)
                {
                    foreach (var item in this.MediosPago)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Charge breakdown for a plate lookup: minute counts, tariff periods, unit value, total amount
    /// and several flags, all value types, so no field can be null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_Cargo_ParkingCargoResult
        : global::System.IEquatable<
            ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_Cargo_ParkingCargoResult
        >
        , IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_Cargo_ParkingCargoResult
    {
        /// <summary>
        /// The amounts are stored as given; nothing here derives MontoCargo from PeriodosTarifa or
        /// ValorUnitarioPeriodo.
        /// </summary>
        public ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_Cargo_ParkingCargoResult(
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
            bool bitCargoPendienteSinFactura
        )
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

        /// <summary>
        /// decimal equality is numeric, so 2.5m and 2.50m compare equal in Equals below and also
        /// produce equal hash codes.
        /// </summary>
        public decimal MontoCargo { get; }

        public bool BitCortesiaReduceCargo { get; }

        public bool BitCortesiaVistaPrevia { get; }

        public bool BitGraciaEntradaSinFactura { get; }

        public bool BitGraciaSalidaSinFactura { get; }

        public bool BitGraciaExpiradaDespuesFacturaPos { get; }

        public bool BitCargoPendienteSinFactura { get; }

        /// <summary>
        /// Every field is a non-null value type, so a single chained condition replaces the
        /// per-field null branches used in the classes that hold strings.
        /// </summary>
        public virtual bool Equals(
            ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_Cargo_ParkingCargoResult? other
        )
        {
            if (other is null)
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

            // The chain short-circuits at the first difference. Object.Equals boxes each int,
            // decimal and bool and compares by value, so for example MinutosEstacionados 30
            // against 31 returns false before the decimals are examined.
            if (
                !global::System.Object.Equals(this.MinutosEstacionados, other.MinutosEstacionados)
                || !global::System.Object.Equals(this.MinutosFacturables, other.MinutosFacturables)
                || !global::System.Object.Equals(this.PeriodosTarifa, other.PeriodosTarifa)
                || !global::System.Object.Equals(this.ValorUnitarioPeriodo, other.ValorUnitarioPeriodo)
                || !global::System.Object.Equals(this.MontoCargo, other.MontoCargo)
                || !global::System.Object.Equals(
                    this.BitCortesiaReduceCargo,
                    other.BitCortesiaReduceCargo
                )
                || !global::System.Object.Equals(
                    this.BitCortesiaVistaPrevia,
                    other.BitCortesiaVistaPrevia
                )
                || !global::System.Object.Equals(
                    this.BitGraciaEntradaSinFactura,
                    other.BitGraciaEntradaSinFactura
                )
                || !global::System.Object.Equals(
                    this.BitGraciaSalidaSinFactura,
                    other.BitGraciaSalidaSinFactura
                )
                || !global::System.Object.Equals(
                    this.BitGraciaExpiradaDespuesFacturaPos,
                    other.BitGraciaExpiradaDespuesFacturaPos
                )
                || !global::System.Object.Equals(
                    this.BitCargoPendienteSinFactura,
                    other.BitCargoPendienteSinFactura
                )
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same null, self and exact-type gate as the other classes, followed by a cast to the
        /// typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_Cargo_ParkingCargoResult)obj);
        }

        /// <summary>
        /// No null checks are needed because no field can be null; all eleven fields are always
        /// folded in.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                // int.GetHashCode returns the value itself, so 30 minutes contributes 397 * 30 =
                // 11910 to the XOR. If the two minute fields hold the same number, their
                // contributions cancel.
                hash ^= 397 * this.MinutosEstacionados.GetHashCode();
                hash ^= 397 * this.MinutosFacturables.GetHashCode();
                hash ^= 397 * this.PeriodosTarifa.GetHashCode();
                // Because decimal hashes ignore trailing zeros, this stays consistent with the
                // numeric equality used in Equals.
                hash ^= 397 * this.ValorUnitarioPeriodo.GetHashCode();
                hash ^= 397 * this.MontoCargo.GetHashCode();
                hash ^= 397 * this.BitCortesiaReduceCargo.GetHashCode();
                hash ^= 397 * this.BitCortesiaVistaPrevia.GetHashCode();
                hash ^= 397 * this.BitGraciaEntradaSinFactura.GetHashCode();
                hash ^= 397 * this.BitGraciaSalidaSinFactura.GetHashCode();
                hash ^= 397 * this.BitGraciaExpiradaDespuesFacturaPos.GetHashCode();
                hash ^= 397 * this.BitCargoPendienteSinFactura.GetHashCode();

                return hash;
            }
        }
    }

    /// <summary>
    /// One payment option: a numeric id, a description and a cash flag. Instances of this class can
    /// be among the items that the list comparison and list hashing in the session class examine.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_MediosPago_ParkingMedioPagoOption
        : global::System.IEquatable<
            ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_MediosPago_ParkingMedioPagoOption
        >
        , IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_MediosPago_ParkingMedioPagoOption
    {
        /// <summary>
        /// The values are assigned without checks; the description may be null despite its
        /// non-nullable type, and equality and hashing guard for that.
        /// </summary>
        public ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_MediosPago_ParkingMedioPagoOption(
            int intIdmedioPago,
            string strDescripcionMedioPago,
            bool bitEfectivo
        )
        {
            IntIdmedioPago = intIdmedioPago;
            StrDescripcionMedioPago = strDescripcionMedioPago;
            BitEfectivo = bitEfectivo;
        }

        public int IntIdmedioPago { get; }

        public string StrDescripcionMedioPago { get; }

        public bool BitEfectivo { get; }

        /// <summary>
        /// Typed equality over the three fields, reached directly or through Equals(object).
        /// </summary>
        public virtual bool Equals(
            ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_MediosPago_ParkingMedioPagoOption? other
        )
        {
            if (other is null)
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

            // Here the string also goes through Object.Equals, which treats two null strings as
            // equal and otherwise uses ordinal string equality, the same outcome as the explicit
            // null branches elsewhere.
            if (
                !global::System.Object.Equals(this.IntIdmedioPago, other.IntIdmedioPago)
                || !global::System.Object.Equals(
                    this.StrDescripcionMedioPago,
                    other.StrDescripcionMedioPago
                )
                || !global::System.Object.Equals(this.BitEfectivo, other.BitEfectivo)
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Filters null and other runtime types before casting, so mixing option objects with other
        /// types in a collection never throws.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_MediosPago_ParkingMedioPagoOption)obj);
        }

        /// <summary>
        /// The id and the flag always contribute; the description contributes only when it is
        /// present.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * this.IntIdmedioPago.GetHashCode();

                // The null description is skipped, matching Object.Equals(null, null) being true
                // above.
                if (this.StrDescripcionMedioPago is not null)
                {
                    hash ^= 397 * this.StrDescripcionMedioPago.GetHashCode();
                }

                hash ^= 397 * this.BitEfectivo.GetHashCode();

                return hash;
            }
        }
    }

    /// <summary>
    /// One page of open sessions: a total count, a more-pages flag and the items on this page.
    /// Nothing here checks that Items.Count relates to TotalCount.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult
        : global::System.IEquatable<ParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult>
        , IParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult
    {
        /// <summary>
        /// The list is stored by reference, so any changes made to the underlying collection after
        /// construction show up through Items and alter equality and hashing.
        /// </summary>
        public ParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult(
            int totalCount,
            bool hasMore,
            global::System.Collections.Generic.IReadOnlyList<IParkingOpenSessions_ParkingOpenSessions_Items> items
        )
        {
            TotalCount = totalCount;
            HasMore = hasMore;
            Items = items;
        }

        /// <summary>
        /// Compared and hashed as plain numbers; a page with TotalCount 0 and an empty list is
        /// still a valid instance.
        /// </summary>
        public int TotalCount { get; }

        public bool HasMore { get; }

        public global::System.Collections.Generic.IReadOnlyList<IParkingOpenSessions_ParkingOpenSessions_Items> Items { get;
        }

        /// <summary>
        /// Compares the scalar fields first and the list last, so a page count mismatch returns
        /// false without walking the items.
        /// </summary>
        public virtual bool Equals(
            ParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult? other
        )
        {
            if (other is null)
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

            // Both values are non-null value types, so Object.Equals compares them by value after
            // boxing.
            if (
                !global::System.Object.Equals(this.TotalCount, other.TotalCount)
                || !global::System.Object.Equals(this.HasMore, other.HasMore)
            )
            {
                return false;
            }

            // Item-by-item comparison is delegated to the library helper, which relies on each
            // list item's own Equals.
            if (
                false
                == global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    this.Items,
                    other.Items
                )
            )
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult)obj);
        }

        /// <summary>
        /// Hash built from TotalCount, HasMore and every non-null item, matching the fields
        /// examined in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * this.TotalCount.GetHashCode();
                hash ^= 397 * this.HasMore.GetHashCode();

                // A null list and an empty list both add nothing, so they hash alike; whether they
                // are equal is decided by the helper in Equals.
                if (this.Items is not null)
                {
                    // Items are combined with XOR, so reordering the page leaves the hash
                    // unchanged.
                    foreach (var item in this.Items)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// A single row of an open-sessions page: plate, entry time and final document id, all nullable
    /// reference or value types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem
        : global::System.IEquatable<ParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem>
        , IParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem
    {
        /// <summary>
        /// The three values are stored without checks; any of them may be null.
        /// </summary>
        public ParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem(
            string strPlaca,
            global::System.DateTimeOffset? datEntrada,
            string strIdDocumentoFinal
        )
        {
            StrPlaca = strPlaca;
            DatEntrada = datEntrada;
            StrIdDocumentoFinal = strIdDocumentoFinal;
        }

        public string StrPlaca { get; }

        public global::System.DateTimeOffset? DatEntrada { get; }

        public string StrIdDocumentoFinal { get; }

        /// <summary>
        /// Each field uses the same null-aware pattern: two nulls match, a single null does not,
        /// and strings are compared ordinally.
        /// </summary>
        public virtual bool Equals(
            ParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem? other
        )
        {
            if (other is null)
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

            if (
                this.StrPlaca is null
                    ? other.StrPlaca is not null
                    : false == this.StrPlaca.Equals(other.StrPlaca)
            )
            {
                return false;
            }

            // Entry times are compared as UTC instants, so the same moment recorded with different
            // offsets still matches.
            if (
                this.DatEntrada is null
                    ? other.DatEntrada is not null
                    : false == this.DatEntrada.Equals(other.DatEntrada)
            )
            {
                return false;
            }

            if (
                this.StrIdDocumentoFinal is null
                    ? other.StrIdDocumentoFinal is not null
                    : false == this.StrIdDocumentoFinal.Equals(other.StrIdDocumentoFinal)
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects null and other runtime types before casting to the typed Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem)obj);
        }

        /// <summary>
        /// Only present fields contribute. A row whose three fields are all null keeps the starting
        /// hash of 5.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (this.StrPlaca is not null)
                {
                    hash ^= 397 * this.StrPlaca.GetHashCode();
                }

                if (this.DatEntrada is not null)
                {
                    hash ^= 397 * this.DatEntrada.GetHashCode();
                }

                if (this.StrIdDocumentoFinal is not null)
                {
                    hash ^= 397 * this.StrIdDocumentoFinal.GetHashCode();
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Result of a check-in: a validity flag, a nested validation state, identifiers and several
    /// print payloads, plus a list of print rows.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingCheckIn_ParkingCheckIn_ParkingCheckInResult
        : global::System.IEquatable<ParkingCheckIn_ParkingCheckIn_ParkingCheckInResult>
        , IParkingCheckIn_ParkingCheckIn_ParkingCheckInResult
    {
        /// <summary>
        /// The payload strings are stored exactly as received; nothing here decodes or checks them.
        /// </summary>
        public ParkingCheckIn_ParkingCheckIn_ParkingCheckInResult(
            bool isValid,
            IParkingCheckIn_ParkingCheckIn_EstadoValidar estadoValidar,
            string strIdDocumento,
            string strPlaca,
            string printEscPosBase64,
            string printBarcodeEscPosBase64,
            string printBarcodeScanValue,
            global::System.Collections.Generic.IReadOnlyList<IParkingCheckIn_ParkingCheckIn_PrintRows> printRows
        )
        {
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            StrIdDocumento = strIdDocumento;
            StrPlaca = strPlaca;
            PrintEscPosBase64 = printEscPosBase64;
            PrintBarcodeEscPosBase64 = printBarcodeEscPosBase64;
            PrintBarcodeScanValue = printBarcodeScanValue;
            PrintRows = printRows;
        }

        public bool IsValid { get; }

        public IParkingCheckIn_ParkingCheckIn_EstadoValidar EstadoValidar { get; }

        public string StrIdDocumento { get; }

        public string StrPlaca { get; }

        /// <summary>
        /// Compared and hashed as ordinary strings, so two payloads count as equal only if they
        /// match character for character.
        /// </summary>
        public string PrintEscPosBase64 { get; }

        public string PrintBarcodeEscPosBase64 { get; }

        public string PrintBarcodeScanValue { get; }

        public global::System.Collections.Generic.IReadOnlyList<IParkingCheckIn_ParkingCheckIn_PrintRows> PrintRows { get; }

        /// <summary>
        /// The scalar and string fields are checked in a single chained condition, and the print
        /// rows are checked afterwards as a list.
        /// </summary>
        public virtual bool Equals(ParkingCheckIn_ParkingCheckIn_ParkingCheckInResult? other)
        {
            if (other is null)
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

            // Each parenthesised group is the same null-aware test used elsewhere. The OR chain
            // stops at the first mismatch, so a differing IsValid returns false before any string
            // is compared.
            if (
                !global::System.Object.Equals(this.IsValid, other.IsValid)
                || (
                    this.EstadoValidar is null
                        ? other.EstadoValidar is not null
                        : false == this.EstadoValidar.Equals(other.EstadoValidar)
                )
                || (
                    this.StrIdDocumento is null
                        ? other.StrIdDocumento is not null
                        : false == this.StrIdDocumento.Equals(other.StrIdDocumento)
                )
                || (
                    this.StrPlaca is null
                        ? other.StrPlaca is not null
                        : false == this.StrPlaca.Equals(other.StrPlaca)
                )
                || (
                    this.PrintEscPosBase64 is null
                        ? other.PrintEscPosBase64 is not null
                        : false == this.PrintEscPosBase64.Equals(other.PrintEscPosBase64)
                )
                || (
                    this.PrintBarcodeEscPosBase64 is null
                        ? other.PrintBarcodeEscPosBase64 is not null
                        : false == this.PrintBarcodeEscPosBase64.Equals(other.PrintBarcodeEscPosBase64)
                )
                || (
                    this.PrintBarcodeScanValue is null
                        ? other.PrintBarcodeScanValue is not null
                        : false == this.PrintBarcodeScanValue.Equals(other.PrintBarcodeScanValue)
                )
            )
            {
                return false;
            }

            // Reached only when every scalar field matches; the row comparison is delegated to the
            // library helper.
            if (
                false
                == global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    this.PrintRows,
                    other.PrintRows
                )
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Filters null and other runtime types before casting, so the typed Equals is only ever
        /// reached with an object of the same class.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingCheckIn_ParkingCheckIn_ParkingCheckInResult)obj);
        }

        /// <summary>
        /// Folds in IsValid, the nested validation state, every non-null string and every non-null
        /// print row, mirroring the fields examined in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                // IsValid contributes 397 when true and 0 when false, so a false flag leaves the
                // hash at 5 before the other fields are added.
                hash ^= 397 * this.IsValid.GetHashCode();

                if (this.EstadoValidar is not null)
                {
                    hash ^= 397 * this.EstadoValidar.GetHashCode();
                }

                if (this.StrIdDocumento is not null)
                {
                    hash ^= 397 * this.StrIdDocumento.GetHashCode();
                }

                if (this.StrPlaca is not null)
                {
                    hash ^= 397 * this.StrPlaca.GetHashCode();
                }

                if (this.PrintEscPosBase64 is not null)
                {
                    hash ^= 397 * this.PrintEscPosBase64.GetHashCode();
                }

                if (this.PrintBarcodeEscPosBase64 is not null)
                {
                    hash ^= 397 * this.PrintBarcodeEscPosBase64.GetHashCode();
                }

                if (this.PrintBarcodeScanValue is not null)
                {
                    hash ^= 397 * this.PrintBarcodeScanValue.GetHashCode();
                }

                // Rows combine with XOR, so identical rows appearing twice cancel; Equals still
                // distinguishes such lists.
                if (this.PrintRows is not null)
                {
                    foreach (var item in this.PrintRows)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Validation state for a check-in: a validity flag and a list of inconsistencies, each held
    /// through an interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso
        : global::System.IEquatable<ParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso>
        , IParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Both values are stored as given, including the caller's list object.
        /// </summary>
        public ParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias> listaInconsistencias
        )
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get;
        }

        /// <summary>
        /// Checks the flag first and then the list, returning false at the first mismatch.
        /// </summary>
        public virtual bool Equals(ParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso? other)
        {
            if (other is null)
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

            // A plain value comparison; an IsValid mismatch ends the check before the list is
            // walked.
            if (!global::System.Object.Equals(this.IsValid, other.IsValid))
            {
                return false;
            }

            // The inconsistency list comparison is left to the library helper, which receives both
            // lists as they are, including either being null.
            if (
                false
                == global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(
                    this.ListaInconsistencias,
                    other.ListaInconsistencias
                )
            )
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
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

            return Equals((ParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso)obj);
        }

        /// <summary>
        /// Hash from the flag plus every non-null inconsistency item, consistent with the fields
        /// compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * this.IsValid.GetHashCode();

                // A null list adds nothing, and because items are XORed, their order does not
                // change the result.
                if (this.ListaInconsistencias is not null)
                {
                    foreach (var item in this.ListaInconsistencias)
                    {
                        if (item is not null)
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
