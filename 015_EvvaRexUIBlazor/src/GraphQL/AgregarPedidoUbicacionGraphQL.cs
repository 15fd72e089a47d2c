/*
 * Holds immutable result objects for the AgregarPedidoUbicacion GraphQL operation, one class per
 * nested object the response selects: condition links, validation states, security flags,
 * inconsistency entries, billing-concept data and condition items. Every class follows one
 * pattern. The constructor stores each argument in a get-only property. The typed Equals compares
 * those properties field by field, the object overload reaches it through a runtime-type check,
 * and GetHashCode folds the same fields into one int. Nested objects and lists are held through
 * interfaces, so comparing a whole tree passes into each child's own Equals, and no class shares
 * state with another.
 */
using EvvaRex.UI.Blazor.GraphQL;
#nullable enable
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Ties a document id and a transaction number to one condition id, with the full condition
    /// item nested inside. It implements its own selection interface, the parent Condiciones
    /// interface and IMerlin_BR_Condiciones_x_PedidoCore, so callers can hold it through any of the
    /// three.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones, IMerlin_BR_Condiciones_x_PedidoCore
    {
        /// <summary>
        /// Stores the arguments exactly as given, with no null checks. Under #nullable enable,
        /// passing null for strIdDocumento only raises a compile-time warning, so a null can still
        /// reach the properties, and Equals and GetHashCode guard for it.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(global::System.String strIdDocumento, global::System.Decimal numIdTransaccion, global::System.Int32 intIdCondicion, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item merlin_BR_Condiciones_Item)
        {
            StrIdDocumento = strIdDocumento;
            NumIdTransaccion = numIdTransaccion;
            IntIdCondicion = intIdCondicion;
            Merlin_BR_Condiciones_Item = merlin_BR_Condiciones_Item;
        }

        /// <summary>
        /// Has no setter, like every property in these classes, so an instance's equality and hash
        /// cannot change after construction. That keeps instances usable as dictionary keys or set
        /// members.
        /// </summary>
        public global::System.String StrIdDocumento { get; }

        /// <summary>
        /// Decimal.Equals compares numeric value, not scale, so a transaction of 5.0m equals one of
        /// 5.00m.
        /// </summary>
        public global::System.Decimal NumIdTransaccion { get; }

        public global::System.Int32 IntIdCondicion { get; }

        /// <summary>
        /// Declared as an interface, so the Equals below compares this child through whatever
        /// Equals its concrete object provides.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }

        /// <summary>
        /// The checks run cheapest first: null, same reference, exact runtime type, then fields.
        /// Because &amp;&amp; short-circuits, the first differing field ends the comparison.
        /// Comparing GetType() instead of using an is test means a derived instance never equals a
        /// base instance, so a.Equals(b) and b.Equals(a) always agree.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Fails two objects whose runtime types differ, even when one derives from the other
            // and every field matches.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // A reference field counts as equal when both sides are null, or when this side is
            // non-null and its Equals accepts the other side. Null on one side against non-null on
            // the other fails both branches and gives false. String.Equals is ordinal and
            // case-sensitive, so "A1" and "a1" differ.
            return ((StrIdDocumento is null && other.StrIdDocumento is null) || StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                NumIdTransaccion.Equals(other.NumIdTransaccion) &&
                IntIdCondicion.Equals(other.IntIdCondicion) &&
                ((Merlin_BR_Condiciones_Item is null && other.Merlin_BR_Condiciones_Item is null) || Merlin_BR_Condiciones_Item != null && Merlin_BR_Condiciones_Item.Equals(other.Merlin_BR_Condiciones_Item));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            // The null, reference and type tests come before the cast in the return statement, so
            // that cast can never throw InvalidCastException. An object of any other type returns
            // false first, and the typed overload then repeats the cheap checks.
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            // unchecked makes 397 * hash wrap on overflow rather than throw if the project turns
            // on checked arithmetic. Large field hashes overflow routinely here.
            unchecked
            {
                // Starts from 5 and XORs in 397 times each field's hash. Int32.GetHashCode returns
                // the value itself, so IntIdCondicion = 3 contributes 397 * 3 = 1191.
                var hashCode = 5;

                // A null string is skipped, which matches Equals treating two nulls as equal.
                // String hash codes in current .NET change from one process run to the next, so
                // this result is only meaningful inside a single process.
                if (StrIdDocumento is not null)
                {
                    hashCode ^= 397 * StrIdDocumento.GetHashCode();
                }

                // Value-type fields cannot be null and are always folded in. Equal decimals hash
                // alike, which keeps the hash consistent with Equals.
                hashCode ^= 397 * NumIdTransaccion.GetHashCode();
                hashCode ^= 397 * IntIdCondicion.GetHashCode();
                // Delegates to the nested item's own hash, so this value depends on the concrete
                // type behind the interface.
                if (Merlin_BR_Condiciones_Item is not null)
                {
                    hashCode ^= 397 * Merlin_BR_Condiciones_Item.GetHashCode();
                }

                return hashCode;
            }
        }

    }

    /// <summary>
    /// Validation state for the Detalle branch: a validity flag plus the list of inconsistencies
    /// found. It has the same shape as the DocInfo_Tickets EstadoProceso class further down.
    /// Because Equals checks the exact type, an instance of one never equals an instance of the
    /// other, even with identical values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_EstadoProceso : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_EstadoProceso>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_EstadoProceso, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar, IEstadoResult
    {
        /// <summary>
        /// The list reference is assigned as passed and this constructor makes no copy. Equality
        /// and hash therefore read whatever the list holds at the moment they run.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_EstadoProceso(global::System.Boolean isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            // May receive null; GetHashCode tolerates that with its null check.
            ListaInconsistencias = listaInconsistencias;
        }

        public global::System.Boolean IsValid { get; }

        /// <summary>
        /// Items are typed by an interface from the GetDetalleUbicacion operation, so inconsistency
        /// entries built for that operation can sit in this list.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Works the same way as the other typed Equals methods, with a list comparison as the last
        /// step.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_EstadoProceso? other)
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

            // The list is compared through StrawberryShake's ComparisonHelper.SequenceEqual rather
            // than the list's own Equals. For List<T> and arrays, that Equals would compare
            // references only.
            return IsValid.Equals(other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_EstadoProceso)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Worked case: IsValid false with an empty list hashes to 5, since false hashes to
                // 0 and the loop adds nothing. IsValid true with an empty list gives 5 ^ 397 =
                // 392.
                var hashCode = 5;

                hashCode ^= 397 * IsValid.GetHashCode();
                // A null list and an empty list produce the same hash. That is allowed, because
                // equal hashes do not have to mean equal objects.
                if (ListaInconsistencias is not null)
                {
                    // Each item XORs in 397 times its hash. XOR is commutative, so the same items
                    // in another order give the same hash; whether order matters is decided by
                    // Equals alone.
                    foreach (var item in ListaInconsistencias)
                    {
                        // Null entries are skipped, so a list that holds only nulls hashes like an
                        // empty one.
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hashCode;
            }
        }

    }

    /// <summary>
    /// Security flag attached to a ticket's security task: the flag value, whether it is
    /// supervisable, the prompt text and the ticket number. It also implements
    /// ISecurityFlagInfoCore and the parent SecurityTaskInfo interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo, ISecurityFlagInfoCore
    {
        /// <summary>
        /// ticketId arrives as a Double, so the ticket number is kept in floating point. Equality
        /// on it is exact bit-for-bit value equality, with no tolerance.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags flag, global::System.Boolean supervisable, global::System.String askText, global::System.Double ticketId)
        {
            Flag = flag;
            Supervisable = supervisable;
            AskText = askText;
            TicketId = ticketId;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        public global::System.Boolean Supervisable { get; }

        /// <summary>
        /// Declared non-nullable, but the constructor does not enforce that, and Equals and
        /// GetHashCode still allow for null.
        /// </summary>
        public global::System.String AskText { get; }

        public global::System.Double TicketId { get; }

        /// <summary>
        /// Compares the enum flag, the boolean, the prompt text and the ticket number, in that
        /// order.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo? other)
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

            // Enum Flag compares by its underlying value. TicketId uses Double.Equals rather than
            // ==, so a NaN ticket number equals another NaN. That keeps Equals reflexive and in
            // step with GetHashCode, whereas == would report NaN as unequal to itself.
            return Flag.Equals(other.Flag) &&
                Supervisable.Equals(other.Supervisable) &&
                ((AskText is null && other.AskText is null) || AskText != null && AskText.Equals(other.AskText)) &&
                TicketId.Equals(other.TicketId);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            // Rejects null and foreign types before the cast, then defers to the typed overload.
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;

                // Supervisable adds 397 when true and 0 when false, because Boolean hashes to 1 or
                // 0.
                hashCode ^= 397 * Flag.GetHashCode();
                hashCode ^= 397 * Supervisable.GetHashCode();
                // Skipped when null, matching the both-null rule in Equals.
                if (AskText is not null)
                {
                    hashCode ^= 397 * AskText.GetHashCode();
                }

                // TicketId always contributes, and equal doubles, including NaN with NaN, produce
                // equal hashes.
                hashCode ^= 397 * TicketId.GetHashCode();

                return hashCode;
            }
        }

    }

    /// <summary>
    /// Validation state for the DocInfo_Tickets branch. It has the same fields and logic as the
    /// Detalle EstadoProceso class, and its list items use the same inconsistency interface, yet it
    /// remains a separate type for equality.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_EstadoProceso : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_EstadoProceso>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_EstadoProceso, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar, IEstadoResult
    {
        /// <summary>
        /// Takes the list as given. A caller that later changes that list changes this object's
        /// equality and hash with it.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_EstadoProceso(global::System.Boolean isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public global::System.Boolean IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Returns false as soon as IsValid differs, without walking the lists.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_EstadoProceso? other)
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

            // Both lists go through the library's sequence comparison, so two distinct list
            // objects with matching contents can still compare equal.
            return IsValid.Equals(other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            // Fails a Detalle EstadoProceso with identical values, because the GetType test
            // rejects it before any field is read.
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_EstadoProceso)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Same folding as the Detalle version: with IsValid true and two non-null items
                // whose hashes are h1 and h2, the result is 5 ^ 397 ^ (397 * h1) ^ (397 * h2),
                // evaluated with wraparound.
                var hashCode = 5;

                hashCode ^= 397 * IsValid.GetHashCode();
                // A null list contributes nothing, so it is not dereferenced.
                if (ListaInconsistencias is not null)
                {
                    foreach (var item in ListaInconsistencias)
                    {
                        // Skips null elements, which keeps the loop from throwing on a sparse
                        // list.
                        if (item is not null)
                        {
                            hashCode ^= 397 * item.GetHashCode();
                        }
                    }
                }

                return hashCode;
            }
        }

    }

    /// <summary>
    /// One inconsistency entry in the MovimientoCaja validation list: description, numeric error
    /// code and category. It also implements IInfoEstadoCore, the interface shared with the Detalle
    /// entry type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias, IInfoEstadoCore
    {
        /// <summary>
        /// Stores the three values as given; the error code is a plain int with no range check.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado(global::System.String descripcion, global::System.Int32 errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public global::System.String Descripcion { get; }

        public global::System.Int32 ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Compares the description first and stops there if it differs.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            // The description is compared ordinally, and ErrorCode and Tipo by value; all three
            // must match.
            return ((Descripcion is null && other.Descripcion is null) || Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                ErrorCode.Equals(other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            // Wraps on overflow, as in every GetHashCode here.
            unchecked
            {
                // Worked case with Descripcion null and ErrorCode = 2: 397 * 2 = 794, and 5 ^ 794
                // = 799 before Tipo is folded in.
                var hashCode = 5;

                if (Descripcion is not null)
                {
                    hashCode ^= 397 * Descripcion.GetHashCode();
                }

                hashCode ^= 397 * ErrorCode.GetHashCode();
                // The enum's hash comes from its underlying value, so equal categories hash alike.
                hashCode ^= 397 * Tipo.GetHashCode();

                return hashCode;
            }
        }

    }

    /// <summary>
    /// Billing-concept data for an item material in production detail. It holds numeric ids, a
    /// description, six optional references held as Nullable&lt;T&gt;, a set of boolean switches, a
    /// nullable search key and an optional nested group object, 23 properties in all.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial, IMerlin_ConceptosFacturacionCore
    {
        /// <summary>
        /// Parameter order matches the property order and the order used in Equals and GetHashCode.
        /// All arguments are positional and many are bool, so swapping two neighbouring bools still
        /// compiles; callers must pass them in exactly this order.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
            global::System.Decimal numIdConcepto,
            global::System.String strDescripcionConcepto,
            global::System.Nullable<global::System.Decimal> numIdgrupoProducto,
            global::System.Nullable<global::System.Int32> intIdUM,
            global::System.Int32 intTipoEspecialItem,
            global::System.Boolean bitEsMaterialDeEmpaque,
            global::System.Boolean bitPermiteDesctoComercial,
            global::System.Boolean bitTieneCondiciones_BR,
            global::System.Nullable<global::System.Int32> intIdGrupoCondiciones,
            global::System.Boolean bitSiempreEditar_BR,
            global::System.Nullable<global::System.Decimal> numIdQuickList,
            global::System.Boolean bitGenerarOPAlvender,
            global::System.Nullable<global::System.Int32> intIdTiempo,
            global::System.Boolean bitCapturaPeso,
            global::System.Boolean requiereRegistroHuesped,
            global::System.Boolean inactivo,
            global::System.Boolean requiereLote,
            global::System.Boolean bitProducido,
            global::System.Nullable<global::System.Int32> idTagAdiciones,
            global::System.Boolean esTarifaHospedaje,
            global::System.Boolean bitDescuentoComercialManual,
            global::System.String? strSearchKey,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? merlin_ConceptosFacturacion_Grupos)
        {
            // Every assignment copies the argument as is; none of the nullable arguments is
            // replaced by a default.
            NumIdConcepto = numIdConcepto;
            StrDescripcionConcepto = strDescripcionConcepto;
            NumIdgrupoProducto = numIdgrupoProducto;
            IntIdUM = intIdUM;
            IntTipoEspecialItem = intTipoEspecialItem;
            BitEsMaterialDeEmpaque = bitEsMaterialDeEmpaque;
            BitPermiteDesctoComercial = bitPermiteDesctoComercial;
            BitTieneCondiciones_BR = bitTieneCondiciones_BR;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            BitSiempreEditar_BR = bitSiempreEditar_BR;
            NumIdQuickList = numIdQuickList;
            BitGenerarOPAlvender = bitGenerarOPAlvender;
            IntIdTiempo = intIdTiempo;
            BitCapturaPeso = bitCapturaPeso;
            RequiereRegistroHuesped = requiereRegistroHuesped;
            Inactivo = inactivo;
            RequiereLote = requiereLote;
            BitProducido = bitProducido;
            IdTagAdiciones = idTagAdiciones;
            EsTarifaHospedaje = esTarifaHospedaje;
            BitDescuentoComercialManual = bitDescuentoComercialManual;
            StrSearchKey = strSearchKey;
            Merlin_ConceptosFacturacion_Grupos = merlin_ConceptosFacturacion_Grupos;
        }

        public global::System.Decimal NumIdConcepto { get; }

        public global::System.String StrDescripcionConcepto { get; }

        /// <summary>
        /// Nullable&lt;decimal&gt;.Equals treats two nulls as equal, and null against any value,
        /// including 0, as different.
        /// </summary>
        public global::System.Nullable<global::System.Decimal> NumIdgrupoProducto { get; }

        public global::System.Nullable<global::System.Int32> IntIdUM { get; }

        public global::System.Int32 IntTipoEspecialItem { get; }

        public global::System.Boolean BitEsMaterialDeEmpaque { get; }

        public global::System.Boolean BitPermiteDesctoComercial { get; }

        public global::System.Boolean BitTieneCondiciones_BR { get; }

        public global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        public global::System.Boolean BitSiempreEditar_BR { get; }

        public global::System.Nullable<global::System.Decimal> NumIdQuickList { get; }

        public global::System.Boolean BitGenerarOPAlvender { get; }

        public global::System.Nullable<global::System.Int32> IntIdTiempo { get; }

        public global::System.Boolean BitCapturaPeso { get; }

        public global::System.Boolean RequiereRegistroHuesped { get; }

        public global::System.Boolean Inactivo { get; }

        public global::System.Boolean RequiereLote { get; }

        public global::System.Boolean BitProducido { get; }

        public global::System.Nullable<global::System.Int32> IdTagAdiciones { get; }

        public global::System.Boolean EsTarifaHospedaje { get; }

        public global::System.Boolean BitDescuentoComercialManual { get; }

        /// <summary>
        /// One of only two members declared nullable by reference type; the other is the nested
        /// group below.
        /// </summary>
        public global::System.String? StrSearchKey { get; }

        /// <summary>
        /// Optional nested object, compared and hashed through its own Equals and GetHashCode when
        /// present.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }

        /// <summary>
        /// Runs the same null, reference and type guards before the long field chain.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion? other)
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

            // The fields are compared in declaration order, and the first mismatch ends the chain.
            // Nullable fields go through Nullable<T>.Equals, which handles null without throwing.
            // The two strings and the nested group use the explicit both-null-or-Equals pattern.
            return NumIdConcepto.Equals(other.NumIdConcepto) &&
                ((StrDescripcionConcepto is null && other.StrDescripcionConcepto is null) || StrDescripcionConcepto != null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto)) &&
                NumIdgrupoProducto.Equals(other.NumIdgrupoProducto) &&
                IntIdUM.Equals(other.IntIdUM) &&
                IntTipoEspecialItem.Equals(other.IntTipoEspecialItem) &&
                BitEsMaterialDeEmpaque.Equals(other.BitEsMaterialDeEmpaque) &&
                BitPermiteDesctoComercial.Equals(other.BitPermiteDesctoComercial) &&
                BitTieneCondiciones_BR.Equals(other.BitTieneCondiciones_BR) &&
                IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) &&
                BitSiempreEditar_BR.Equals(other.BitSiempreEditar_BR) &&
                NumIdQuickList.Equals(other.NumIdQuickList) &&
                BitGenerarOPAlvender.Equals(other.BitGenerarOPAlvender) &&
                IntIdTiempo.Equals(other.IntIdTiempo) &&
                BitCapturaPeso.Equals(other.BitCapturaPeso) &&
                RequiereRegistroHuesped.Equals(other.RequiereRegistroHuesped) &&
                Inactivo.Equals(other.Inactivo) &&
                RequiereLote.Equals(other.RequiereLote) &&
                BitProducido.Equals(other.BitProducido) &&
                IdTagAdiciones.Equals(other.IdTagAdiciones) &&
                EsTarifaHospedaje.Equals(other.EsTarifaHospedaje) &&
                BitDescuentoComercialManual.Equals(other.BitDescuentoComercialManual) &&
                ((StrSearchKey is null && other.StrSearchKey is null) || StrSearchKey != null && StrSearchKey.Equals(other.StrSearchKey)) &&
                ((Merlin_ConceptosFacturacion_Grupos is null && other.Merlin_ConceptosFacturacion_Grupos is null) || Merlin_ConceptosFacturacion_Grupos != null && Merlin_ConceptosFacturacion_Grupos.Equals(other.Merlin_ConceptosFacturacion_Grupos));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            // Passes only objects of this exact type on to the typed comparison.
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Starts at 5 like the other classes; the result mixes all 23 fields, minus any
                // that are null.
                var hashCode = 5;

                hashCode ^= 397 * NumIdConcepto.GetHashCode();
                if (StrDescripcionConcepto is not null)
                {
                    hashCode ^= 397 * StrDescripcionConcepto.GetHashCode();
                }

                // Nullable fields are tested against null before hashing, which matches the
                // both-null rule in Equals.
                if (NumIdgrupoProducto != null)
                {
                    hashCode ^= 397 * NumIdgrupoProducto.GetHashCode();
                }

                // A null IntIdUM and IntIdUM = 0 both leave the hash unchanged here, since 397 * 0
                // = 0, but Equals still tells them apart.
                if (IntIdUM != null)
                {
                    hashCode ^= 397 * IntIdUM.GetHashCode();
                }

                // Non-nullable fields are always folded in: IntTipoEspecialItem = 2 XORs in 794,
                // and each true bool XORs in 397.
                hashCode ^= 397 * IntTipoEspecialItem.GetHashCode();
                hashCode ^= 397 * BitEsMaterialDeEmpaque.GetHashCode();
                hashCode ^= 397 * BitPermiteDesctoComercial.GetHashCode();
                hashCode ^= 397 * BitTieneCondiciones_BR.GetHashCode();
                if (IntIdGrupoCondiciones != null)
                {
                    hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                }

                hashCode ^= 397 * BitSiempreEditar_BR.GetHashCode();
                if (NumIdQuickList != null)
                {
                    hashCode ^= 397 * NumIdQuickList.GetHashCode();
                }

                hashCode ^= 397 * BitGenerarOPAlvender.GetHashCode();
                if (IntIdTiempo != null)
                {
                    hashCode ^= 397 * IntIdTiempo.GetHashCode();
                }

                hashCode ^= 397 * BitCapturaPeso.GetHashCode();
                hashCode ^= 397 * RequiereRegistroHuesped.GetHashCode();
                // Inactivo changes the hash just like the other flags, so active and inactive
                // concepts with otherwise equal data land in different buckets in most cases.
                hashCode ^= 397 * Inactivo.GetHashCode();
                hashCode ^= 397 * RequiereLote.GetHashCode();
                hashCode ^= 397 * BitProducido.GetHashCode();
                if (IdTagAdiciones != null)
                {
                    hashCode ^= 397 * IdTagAdiciones.GetHashCode();
                }

                hashCode ^= 397 * EsTarifaHospedaje.GetHashCode();
                hashCode ^= 397 * BitDescuentoComercialManual.GetHashCode();
                // The search key is optional, and a null key adds nothing.
                if (StrSearchKey is not null)
                {
                    hashCode ^= 397 * StrSearchKey.GetHashCode();
                }
                // The nested group object adds its own hash, so this result depends on the
                // concrete type behind the interface.
                if (Merlin_ConceptosFacturacion_Grupos is not null)
                {
                    hashCode ^= 397 * Merlin_ConceptosFacturacion_Grupos.GetHashCode();
                }

                return hashCode;
            }
        }

    }

    /// <summary>
    /// A single business-rule condition: its id, group id, text, validity flag and nested
    /// validation state. It implements the Condiciones_Item selection interface and
    /// IMerlin_BR_Condiciones_ItemCore.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item, IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// Accepts the nested validation state as an interface from the GetDetalleUbicacion
        /// operation and stores it without checks.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(global::System.Int32 intIdCondicion, global::System.Int32 intIdGrupoCondiciones, global::System.String strCondicion, global::System.Boolean isValid, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
        {
            IntIdCondicion = intIdCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrCondicion = strCondicion;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        public global::System.Int32 IntIdCondicion { get; }

        public global::System.Int32 IntIdGrupoCondiciones { get; }

        public global::System.String StrCondicion { get; }

        public global::System.Boolean IsValid { get; }

        /// <summary>
        /// Compared and hashed through the nested object's own members, so this condition's
        /// equality includes its full validation state.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// The exact-type guard runs before the five-field comparison.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item? other)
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

            // The integer ids are compared first, since they are cheapest, then the text
            // ordinally, then the flag, and finally the nested state.
            return IntIdCondicion.Equals(other.IntIdCondicion) &&
                IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) &&
                ((StrCondicion is null && other.StrCondicion is null) || StrCondicion != null && StrCondicion.Equals(other.StrCondicion)) &&
                IsValid.Equals(other.IsValid) &&
                ((EstadoValidar is null && other.EstadoValidar is null) || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            // Rejects null and other types, then casts and calls the typed Equals.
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // Worked case: IntIdCondicion = 1 and IntIdGrupoCondiciones = 1 each XOR in 397,
                // so the two cancel and leave 5 before the remaining fields are folded in.
                var hashCode = 5;

                hashCode ^= 397 * IntIdCondicion.GetHashCode();
                hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                if (StrCondicion is not null)
                {
                    hashCode ^= 397 * StrCondicion.GetHashCode();
                }

                hashCode ^= 397 * IsValid.GetHashCode();
                // A null validation state is skipped, consistent with Equals accepting two nulls.
                if (EstadoValidar is not null)
                {
                    hashCode ^= 397 * EstadoValidar.GetHashCode();
                }

                return hashCode;
            }
        }

    }

    /// <summary>
    /// Inconsistency entry for the Detalle validation list. It has the same fields as the
    /// MovimientoCaja entry, but it is a distinct type, so instances of the two never compare
    /// equal.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado>, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado, IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias, IInfoEstadoCore
    {
        /// <summary>
        /// Stores description, error code and category as given, with no checks.
        /// </summary>
        public AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado(global::System.String descripcion, global::System.Int32 errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public global::System.String Descripcion { get; }

        public global::System.Int32 ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Returns false for null or for a different runtime type before comparing any field.
        /// </summary>
        public virtual global::System.Boolean Equals(AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado? other)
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

            // All three fields must match; the description is compared ordinally, so text that
            // differs only in letter case counts as a different entry.
            return ((Descripcion is null && other.Descripcion is null) || Descripcion != null && Descripcion.Equals(other.Descripcion)) &&
                ErrorCode.Equals(other.ErrorCode) &&
                Tipo.Equals(other.Tipo);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            // Guards against null and foreign types so that the cast below cannot fail.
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

            return Equals((AgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                // With Descripcion "x", the result is 5 ^ (397 * "x".GetHashCode()) before the
                // code and category are folded in. That string part varies between process runs.
                var hashCode = 5;

                if (Descripcion is not null)
                {
                    hashCode ^= 397 * Descripcion.GetHashCode();
                }

                hashCode ^= 397 * ErrorCode.GetHashCode();
                // The category is folded in last; the XOR result does not depend on the order of
                // the steps.
                hashCode ^= 397 * Tipo.GetHashCode();

                return hashCode;
            }
        }

    }
}
