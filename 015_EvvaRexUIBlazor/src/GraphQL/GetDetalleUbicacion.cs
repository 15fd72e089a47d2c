/*
 * Immutable result objects take every value through their constructor, expose it through get-only
 * properties, and implement value equality so that two instances holding the same data compare
 * equal and hash alike. The classes nest: some properties are other result objects or read-only
 * lists of them, so equality and hashing reach into those children through their own Equals and
 * GetHashCode. Each class runs the same checks in the same order: null, then same reference, then
 * exact runtime type, then a field-by-field comparison. No state is shared between instances, and
 * no call order is required after construction.
 */
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds eighteen values, the last being a nested EstadoValidar object; two instances are equal
    /// only when every one of them matches, including the nested object by its own equality.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago
    {
        /// <summary>
        /// Each argument is stored as given, with no validation. Strings declared non-nullable are
        /// not guarded here, so a null can still be stored; Equals and GetHashCode test for null
        /// before using any string.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago(
            int intIdCaja,
            decimal numValor,
            string strDetalle,
            string strIdCr_Db,
            string strIdMedioPago,
            string imageSet,
            string shortCut,
            int intIdmedioPago,
            string strDescripcionMedioPago,
            bool bitDebito,
            bool bitCredito,
            bool bitEfectivo,
            bool bitCapturaDetalle,
            bool isValid,
            bool bitTieneDenominaciones,
            string strDeNominaciones,
            int intOrdenPos,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar estadoValidar)
        {
            // Assignments happen only in this constructor and the properties have no setters, so
            // an instance's own fields cannot change afterwards. Its hash code therefore stays
            // stable while it is used as a set member or dictionary key.
            IntIdCaja = intIdCaja;
            NumValor = numValor;
            StrDetalle = strDetalle;
            StrIdCr_Db = strIdCr_Db;
            StrIdMedioPago = strIdMedioPago;
            ImageSet = imageSet;
            ShortCut = shortCut;
            IntIdmedioPago = intIdmedioPago;
            StrDescripcionMedioPago = strDescripcionMedioPago;
            BitDebito = bitDebito;
            BitCredito = bitCredito;
            BitEfectivo = bitEfectivo;
            BitCapturaDetalle = bitCapturaDetalle;
            IsValid = isValid;
            BitTieneDenominaciones = bitTieneDenominaciones;
            StrDeNominaciones = strDeNominaciones;
            IntOrdenPos = intOrdenPos;
            EstadoValidar = estadoValidar;
        }

        /// <summary>
        /// The index of the entity.
        /// </summary>
        public int IntIdCaja { get; }

        /// <summary>
        /// Compared through decimal equality, which ignores trailing zeros: 10.5m and 10.50m are
        /// equal and also hash alike.
        /// </summary>
        public decimal NumValor { get; }

        public string StrDetalle { get; }

        /// <summary>
        /// Campo tipo credito o debito con el que se guarda este movimiento a caja
        /// </summary>
        public string StrIdCr_Db { get; }

        public string StrIdMedioPago { get; }

        public string ImageSet { get; }

        public string ShortCut { get; }

        /// <summary>
        /// The index of the entity.
        /// </summary>
        public int IntIdmedioPago { get; }

        public string StrDescripcionMedioPago { get; }

        /// <summary>
        /// Este campo se usa para saber si es un medio de pago débito y realizar las acciones correspondientes
        /// </summary>
        public bool BitDebito { get; }

        /// <summary>
        /// Este campo se usa para saber si es un medio de pago Crédito y realizar las acciones correspondientes
        /// </summary>
        public bool BitCredito { get; }

        /// <summary>
        /// Este campo se usa para saber si es un medio de pago Efectivo y realizar las acciones correspondientes
        /// </summary>
        public bool BitEfectivo { get; }

        public bool BitCapturaDetalle { get; }

        public bool IsValid { get; }

        public bool BitTieneDenominaciones { get; }

        public string StrDeNominaciones { get; }

        /// <summary>
        /// Este campo sirve para ordenar la visualización de medios para el cliente
        /// </summary>
        public int IntOrdenPos { get; }

        /// <summary>
        /// Takes part in both Equals and GetHashCode through whatever equality the nested object
        /// defines.
        /// </summary>
        public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// Virtual so a derived class can extend the comparison. The runtime type check below still
        /// keeps a derived instance from ever equalling a base instance.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires an exact type match rather than assignability. Without it, a.Equals(b) and
            // b.Equals(a) could disagree when one of them is a derived type.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Evaluation short-circuits at the first mismatch. Strings use string.Equals(string),
            // which is ordinal and case-sensitive, so "Caja" and "caja" differ. Two nulls count as
            // equal, and null against a value counts as unequal. Value types go through
            // Object.Equals, which boxes them and then calls their own Equals.
            return global::System.Object.Equals(IntIdCaja, other.IntIdCaja) &&
                global::System.Object.Equals(NumValor, other.NumValor) &&
                ((StrDetalle is null && other.StrDetalle is null) || StrDetalle != null && StrDetalle.Equals(other.StrDetalle)) &&
                ((StrIdCr_Db is null && other.StrIdCr_Db is null) || StrIdCr_Db != null && StrIdCr_Db.Equals(other.StrIdCr_Db)) &&
                ((StrIdMedioPago is null && other.StrIdMedioPago is null) || StrIdMedioPago != null && StrIdMedioPago.Equals(other.StrIdMedioPago)) &&
                ((ImageSet is null && other.ImageSet is null) || ImageSet != null && ImageSet.Equals(other.ImageSet)) &&
                ((ShortCut is null && other.ShortCut is null) || ShortCut != null && ShortCut.Equals(other.ShortCut)) &&
                global::System.Object.Equals(IntIdmedioPago, other.IntIdmedioPago) &&
                ((StrDescripcionMedioPago is null && other.StrDescripcionMedioPago is null) || StrDescripcionMedioPago != null && StrDescripcionMedioPago.Equals(other.StrDescripcionMedioPago)) &&
                global::System.Object.Equals(BitDebito, other.BitDebito) &&
                global::System.Object.Equals(BitCredito, other.BitCredito) &&
                global::System.Object.Equals(BitEfectivo, other.BitEfectivo) &&
                global::System.Object.Equals(BitCapturaDetalle, other.BitCapturaDetalle) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                global::System.Object.Equals(BitTieneDenominaciones, other.BitTieneDenominaciones) &&
                ((StrDeNominaciones is null && other.StrDeNominaciones is null) || StrDeNominaciones != null && StrDeNominaciones.Equals(other.StrDeNominaciones)) &&
                global::System.Object.Equals(IntOrdenPos, other.IntOrdenPos) &&
                (EstadoValidar == null
                    ? other.EstadoValidar == null
                    : EstadoValidar.Equals(other.EstadoValidar));
        }

        /// <summary>
        /// Entry point for collections and non-generic callers. The checks repeat those of the
        /// typed overload so that the cast below can never throw.
        /// </summary>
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

            // Safe because the runtime type was just shown to be exactly this class.
            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago)obj);
        }

        /// <summary>
        /// string.GetHashCode is called without a StringComparison, hence the suppression. On
        /// modern .NET, string hashes are randomized per process, so the resulting values must not
        /// be persisted or compared across runs.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1307:Specify StringComparison for clarity", Justification = "Generated code.")]
        public override int GetHashCode()
        {
            unchecked
            {
                // Starts at 5, and each field XORs in 397 times its own hash. With IntIdCaja = 1
                // and every other term zero, the result is 5 ^ 397 = 392.
                var hashCode = 5;

                // An int hashes to its own value. The product may overflow, and unchecked makes it
                // wrap instead of throwing.
                hashCode ^= ( 397 * IntIdCaja.GetHashCode() );

                hashCode ^= ( 397 * NumValor.GetHashCode() );

                // A null string adds nothing, which matches Equals treating two nulls as equal, so
                // equal objects still yield equal hashes.
                if (StrDetalle is not null)
                {
                    hashCode ^= ( 397 * StrDetalle.GetHashCode() );
                }

                if (StrIdCr_Db is not null)
                {
                    hashCode ^= ( 397 * StrIdCr_Db.GetHashCode() );
                }

                if (StrIdMedioPago is not null)
                {
                    hashCode ^= ( 397 * StrIdMedioPago.GetHashCode() );
                }

                if (ImageSet is not null)
                {
                    hashCode ^= ( 397 * ImageSet.GetHashCode() );
                }

                if (ShortCut is not null)
                {
                    hashCode ^= ( 397 * ShortCut.GetHashCode() );
                }

                // XOR is order-independent, so the position of a field in this sequence does not
                // change the final value.
                hashCode ^= ( 397 * IntIdmedioPago.GetHashCode() );

                if (StrDescripcionMedioPago is not null)
                {
                    hashCode ^= ( 397 * StrDescripcionMedioPago.GetHashCode() );
                }

                // true hashes to 1 and false to 0. A false flag therefore leaves the hash
                // unchanged, and a true flag flips it by 397. With BitDebito and BitCredito both
                // true, 397 ^ 397 = 0, so the two terms cancel each other; Equals still tells such
                // instances apart.
                hashCode ^= ( 397 * BitDebito.GetHashCode() );

                hashCode ^= ( 397 * BitCredito.GetHashCode() );

                hashCode ^= ( 397 * BitEfectivo.GetHashCode() );

                hashCode ^= ( 397 * BitCapturaDetalle.GetHashCode() );

                hashCode ^= ( 397 * IsValid.GetHashCode() );

                hashCode ^= ( 397 * BitTieneDenominaciones.GetHashCode() );

                // Skipped when null, like the other strings, keeping the hash consistent with the
                // null-pair rule in Equals.
                if (StrDeNominaciones is not null)
                {
                    hashCode ^= ( 397 * StrDeNominaciones.GetHashCode() );
                }

                hashCode ^= ( 397 * IntOrdenPos.GetHashCode() );

                // Delegates to the nested object's hash, so changes inside that object, if any,
                // alter this hash too.
                if (EstadoValidar is not null)
                {
                    hashCode ^= ( 397 * EstadoValidar.GetHashCode() );
                }

                // Equal objects always produce this same value. Unequal objects may collide, which
                // hashed collections resolve by calling Equals.
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Holds fifteen values, several of them nullable numbers or strings, plus two optional lists
    /// of nested objects that take part in equality and hashing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase
    {
        /// <summary>
        /// The two lists are declared nullable and are kept by reference exactly as passed. Callers
        /// should not mutate them afterwards, because Equals and GetHashCode read their contents
        /// every time they run.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase(
            decimal numIdTransaccion,
            string? strIdDocumento,
            decimal numIdConcepto,
            decimal? numIdtransaccionParent,
            string? strDescripcionConcepto,
            string? strObservacionConcepto,
            decimal? numCantidadDigitada,
            decimal numCantidad,
            int? intIdGrupoCondiciones,
            bool bitPermiteDesctoComercial,
            bool bitDescuentoComercialManual,
            global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? detalleProduccion,
            global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? condiciones,
            bool isValid,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar estadoValidar)
        {
            NumIdTransaccion = numIdTransaccion;
            StrIdDocumento = strIdDocumento;
            NumIdConcepto = numIdConcepto;
            NumIdtransaccionParent = numIdtransaccionParent;
            StrDescripcionConcepto = strDescripcionConcepto;
            StrObservacionConcepto = strObservacionConcepto;
            NumCantidadDigitada = numCantidadDigitada;
            NumCantidad = numCantidad;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            BitPermiteDesctoComercial = bitPermiteDesctoComercial;
            BitDescuentoComercialManual = bitDescuentoComercialManual;
            DetalleProduccion = detalleProduccion;
            Condiciones = condiciones;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        /// <summary>
        /// The index of the entity.
        /// </summary>
        public decimal NumIdTransaccion { get; }

        public string? StrIdDocumento { get; }

        public decimal NumIdConcepto { get; }

        /// <summary>
        /// A nullable decimal. Object.Equals treats two nulls as equal and a null against a value
        /// as unequal.
        /// </summary>
        public decimal? NumIdtransaccionParent { get; }

        public string? StrDescripcionConcepto { get; }

        public string? StrObservacionConcepto { get; }

        public decimal? NumCantidadDigitada { get; }

        public decimal NumCantidad { get; }

        public int? IntIdGrupoCondiciones { get; }

        public bool BitPermiteDesctoComercial { get; }

        public bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// Compared against the other instance's list through the library's SequenceEqual helper,
        /// and hashed item by item.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? DetalleProduccion { get; }

        public global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? Condiciones { get; }

        public bool IsValid { get; }

        public IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// Follows the same check order as the other typed Equals: null, reference, exact type,
        /// then fields.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase? other)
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

            // Nullable numbers box to null when empty, so Object.Equals(null, null) returns true.
            // Both lists are compared through
            // StrawberryShake.Internal.ComparisonHelper.SequenceEqual. The nested EstadoValidar
            // must be null on both sides or equal by its own Equals.
            return global::System.Object.Equals(NumIdTransaccion, other.NumIdTransaccion) &&
                ((StrIdDocumento is null && other.StrIdDocumento is null) || StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                global::System.Object.Equals(NumIdConcepto, other.NumIdConcepto) &&
                global::System.Object.Equals(NumIdtransaccionParent, other.NumIdtransaccionParent) &&
                ((StrDescripcionConcepto is null && other.StrDescripcionConcepto is null) || StrDescripcionConcepto != null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto)) &&
                ((StrObservacionConcepto is null && other.StrObservacionConcepto is null) || StrObservacionConcepto != null && StrObservacionConcepto.Equals(other.StrObservacionConcepto)) &&
                global::System.Object.Equals(NumCantidadDigitada, other.NumCantidadDigitada) &&
                global::System.Object.Equals(NumCantidad, other.NumCantidad) &&
                global::System.Object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones) &&
                global::System.Object.Equals(BitPermiteDesctoComercial, other.BitPermiteDesctoComercial) &&
                global::System.Object.Equals(BitDescuentoComercialManual, other.BitDescuentoComercialManual) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(DetalleProduccion, other.DetalleProduccion) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Condiciones, other.Condiciones) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar == null
                    ? other.EstadoValidar == null
                    : EstadoValidar.Equals(other.EstadoValidar));
        }

        /// <summary>
        /// Validates null, reference and runtime type first, so the cast at the end cannot fail.
        /// </summary>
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

            // Hands off to the typed overload, which repeats the cheap checks before comparing
            // fields.
            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase)obj);
        }

        /// <summary>
        /// Suppression for string hashing without a StringComparison, as in the first class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1307:Specify StringComparison for clarity", Justification = "Generated code.")]
        public override int GetHashCode()
        {
            unchecked
            {
                // Same seed-and-XOR scheme. For example, with NumIdTransaccion hashing to 2 and
                // every other term zero, the result is 5 ^ 794 = 799.
                var hashCode = 5;

                hashCode ^= ( 397 * NumIdTransaccion.GetHashCode() );

                if (StrIdDocumento is not null)
                {
                    hashCode ^= ( 397 * StrIdDocumento.GetHashCode() );
                }

                hashCode ^= ( 397 * NumIdConcepto.GetHashCode() );

                // When a value is present, a nullable's hash is the hash of the value it holds. A
                // null adds nothing.
                if (NumIdtransaccionParent is not null)
                {
                    hashCode ^= ( 397 * NumIdtransaccionParent.GetHashCode() );
                }

                if (StrDescripcionConcepto is not null)
                {
                    hashCode ^= ( 397 * StrDescripcionConcepto.GetHashCode() );
                }

                if (StrObservacionConcepto is not null)
                {
                    hashCode ^= ( 397 * StrObservacionConcepto.GetHashCode() );
                }

                if (NumCantidadDigitada is not null)
                {
                    hashCode ^= ( 397 * NumCantidadDigitada.GetHashCode() );
                }

                hashCode ^= ( 397 * NumCantidad.GetHashCode() );

                if (IntIdGrupoCondiciones is not null)
                {
                    hashCode ^= ( 397 * IntIdGrupoCondiciones.GetHashCode() );
                }

                hashCode ^= ( 397 * BitPermiteDesctoComercial.GetHashCode() );

                hashCode ^= ( 397 * BitDescuentoComercialManual.GetHashCode() );

                // A null list adds nothing, and null items inside it are skipped. Because XOR
                // ignores order, the same items in a different order produce the same hash, and an
                // item that appears twice cancels itself out. This is allowed, since hashes need
                // only agree for equal objects.
                if (DetalleProduccion is not null)
                {
                    foreach (var item in DetalleProduccion)
                    {
                        if (item is not null)
                        {
                            hashCode ^= ( 397 * item.GetHashCode() );
                        }
                    }
                }

                // Folded into the same running value as DetalleProduccion, so an item in either
                // list contributes the same term.
                if (Condiciones is not null)
                {
                    foreach (var item in Condiciones)
                    {
                        if (item is not null)
                        {
                            hashCode ^= ( 397 * item.GetHashCode() );
                        }
                    }
                }

                // Adds 397 when IsValid is true and nothing when it is false.
                hashCode ^= ( 397 * IsValid.GetHashCode() );

                if (EstadoValidar is not null)
                {
                    hashCode ^= ( 397 * EstadoValidar.GetHashCode() );
                }

                // Stays consistent with Equals: every field compared there is hashed here with the
                // same null handling.
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Pairs a validity flag with a list of inconsistencies. The list's item type is the one
    /// declared for the Pedidos branch, so Facturas and Pedidos results share that item type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EstadoValidar_EstadoProceso
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EstadoValidar_EstadoProceso>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Stores the flag and the list reference without copying or checking either one.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        /// <summary>
        /// Declared non-nullable, yet GetHashCode still checks for null, so a null list does not
        /// throw there.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Two instances are equal when IsValid matches and the library helper reports equal lists.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EstadoValidar_EstadoProceso? other)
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

            // IsValid is compared first, so a mismatch on the flag returns false without walking
            // the list.
            return global::System.Object.Equals(IsValid, other.IsValid) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        /// <summary>
        /// Same guard sequence as the other object overloads, ending in a cast that cannot fail.
        /// </summary>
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

            // Forwards to the typed Equals above.
            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EstadoValidar_EstadoProceso)obj);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1307:Specify StringComparison for clarity", Justification = "Generated code.")]
        public override int GetHashCode()
        {
            // Seeded with 5 like the other classes. With IsValid true and an empty list, the
            // result is 5 ^ 397 = 392.
            unchecked
            {
                var hashCode = 5;

                hashCode ^= ( 397 * IsValid.GetHashCode() );

                // Each non-null inconsistency is XORed in, using the item's own GetHashCode.
                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        if (item is not null)
                        {
                            hashCode ^= ( 397 * item.GetHashCode() );
                        }
                    }
                }

                // Returns the folded value. Wrapped overflow from unchecked is expected.
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Holds five values, one of them an optional list whose item type is the ticket interface
    /// declared for the Pedidos branch.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    {
        /// <summary>
        /// StrIdDocumento is declared non-nullable but is stored without a check. Tickets and
        /// DatFechaDocumento may be null.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(
            string strIdDocumento,
            bool esDummie,
            global::System.DateTimeOffset? datFechaDocumento,
            decimal numDocumentonumero,
            global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? tickets)
        {
            StrIdDocumento = strIdDocumento;
            EsDummie = esDummie;
            DatFechaDocumento = datFechaDocumento;
            NumDocumentonumero = numDocumentonumero;
            Tickets = tickets;
        }

        public string StrIdDocumento { get; }

        public bool EsDummie { get; }

        /// <summary>
        /// DateTimeOffset equality compares the instant in UTC. Two values showing the same moment
        /// with different offsets are equal, and they also hash alike.
        /// </summary>
        public global::System.DateTimeOffset? DatFechaDocumento { get; }

        public decimal NumDocumentonumero { get; }

        /// <summary>
        /// Shared ticket item type, compared through the library's SequenceEqual helper and hashed
        /// per item.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }

        /// <summary>
        /// Same check order as the other typed Equals.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc? other)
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

            // DatFechaDocumento uses an explicit null pair: two nulls are equal, and when this
            // side has a value, Nullable.Equals compares it with the other side. A null on the
            // other side then makes the comparison false.
            return ((StrIdDocumento is null && other.StrIdDocumento is null) || StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                global::System.Object.Equals(EsDummie, other.EsDummie) &&
                ((DatFechaDocumento is null && other.DatFechaDocumento is null) || DatFechaDocumento != null && DatFechaDocumento.Equals(other.DatFechaDocumento)) &&
                global::System.Object.Equals(NumDocumentonumero, other.NumDocumentonumero) &&
                StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Tickets, other.Tickets);
        }

        /// <summary>
        /// Object-typed entry point. The runtime type check makes the cast below safe.
        /// </summary>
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

            // Forwards to the typed overload.
            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc)obj);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1307:Specify StringComparison for clarity", Justification = "Generated code.")]
        public override int GetHashCode()
        {
            // Seed 5, then XOR in 397 times each field's hash.
            unchecked
            {
                var hashCode = 5;

                if (StrIdDocumento is not null)
                {
                    hashCode ^= ( 397 * StrIdDocumento.GetHashCode() );
                }

                hashCode ^= ( 397 * EsDummie.GetHashCode() );

                // A present date contributes its UTC-based hash, so equal instants at different
                // offsets add the same term.
                if (DatFechaDocumento is not null)
                {
                    hashCode ^= ( 397 * DatFechaDocumento.GetHashCode() );
                }

                hashCode ^= ( 397 * NumDocumentonumero.GetHashCode() );

                // Null tickets, and null entries within the list, add nothing. The order of the
                // remaining entries does not affect the result.
                if (Tickets is not null)
                {
                    foreach (var item in Tickets)
                    {
                        if (item is not null)
                        {
                            hashCode ^= ( 397 * item.GetHashCode() );
                        }
                    }
                }

                // Returns the folded hash.
                return hashCode;
            }
        }
    }

    /// <summary>
    /// Holds four value-type fields and nothing nested, so equality and hashing never reach into
    /// other objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    {
        /// <summary>
        /// All arguments are value types; only intIdEstadoPedido can be null.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(
            int intIdModeloCaptura,
            short? intIdEstadoPedido,
            int idFlujoDetalle,
            bool aprobado)
        {
            IntIdModeloCaptura = intIdModeloCaptura;
            IntIdEstadoPedido = intIdEstadoPedido;
            IdFlujoDetalle = idFlujoDetalle;
            Aprobado = aprobado;
        }

        /// <summary>
        /// The index of the entity.
        /// </summary>
        public int IntIdModeloCaptura { get; }

        /// <summary>
        /// The index of the entity.
        /// </summary>
        public short? IntIdEstadoPedido { get; }

        /// <summary>
        /// The index of the entity.
        /// </summary>
        public int IdFlujoDetalle { get; }

        public bool Aprobado { get; }

        /// <summary>
        /// Same check order as the other typed Equals.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc? other)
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

            // Every comparison goes through Object.Equals, which boxes both sides. Two empty
            // IntIdEstadoPedido values box to null and compare equal.
            return global::System.Object.Equals(IntIdModeloCaptura, other.IntIdModeloCaptura) &&
                global::System.Object.Equals(IntIdEstadoPedido, other.IntIdEstadoPedido) &&
                global::System.Object.Equals(IdFlujoDetalle, other.IdFlujoDetalle) &&
                global::System.Object.Equals(Aprobado, other.Aprobado);
        }

        /// <summary>
        /// Same guard sequence before the cast.
        /// </summary>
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

            // Forwards to the typed Equals.
            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Facturas_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc)obj);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1307:Specify StringComparison for clarity", Justification = "Generated code.")]
        public override int GetHashCode()
        {
            // Same XOR scheme, applied to value types only.
            unchecked
            {
                var hashCode = 5;

                // Example: with IntIdModeloCaptura = 2 and the other terms zero, 5 ^ (397 * 2) = 5
                // ^ 794 = 799.
                hashCode ^= ( 397 * IntIdModeloCaptura.GetHashCode() );

                // Skipped when empty, matching Equals, where two empty values are equal.
                if (IntIdEstadoPedido is not null)
                {
                    hashCode ^= ( 397 * IntIdEstadoPedido.GetHashCode() );
                }

                hashCode ^= ( 397 * IdFlujoDetalle.GetHashCode() );

                // Adds 397 when Aprobado is true and nothing when it is false.
                hashCode ^= ( 397 * Aprobado.GetHashCode() );

                // Returns the folded value. Equal instances always reach this same number.
                return hashCode;
            }
        }
    }
}
