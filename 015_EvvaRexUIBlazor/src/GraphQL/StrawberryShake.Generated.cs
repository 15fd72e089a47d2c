/*
 * Holds immutable result objects for GraphQL responses: inconsistency entries and validation
 * status for the UpdateCondicion, RemoveCondicion and AddCondicion operations, condition items
 * returned by RemoveCondicion and AddCondicion, and a Merlin_BR_Mesas record delivered by
 * OnUbicacionChanged. Each class receives every field through its constructor and exposes it as a
 * get-only property. Each class also implements value equality, so two results carrying the same
 * data compare equal and hash alike. Equality works in layers: Equals(object) filters out null,
 * identical references and other runtime types, then hands off to the typed Equals, which compares
 * the fields one by one. Nested objects and lists in turn rely on the Equals of their own
 * elements. Each class also implements a shared core interface, so callers can treat the same
 * shape the same way whichever operation produced it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport.WebSockets;
namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<UpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias_InfoEstado>, global::EvvaRex.UI.Blazor.GraphQL.IUpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias_InfoEstado, global::EvvaRex.UI.Blazor.GraphQL.IUpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias, global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        /// <summary>
        /// Stores the three values as given, with no null or range checks. A null descripcion is
        /// kept and is later handled by the null branches in Equals and GetHashCode. Every property
        /// is get-only, so an instance never changes after this constructor runs, and its hash code
        /// stays stable while it sits in a dictionary or set.
        /// </summary>
        public UpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias_InfoEstado(global::System.String descripcion, global::System.Int32 errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        /// <summary>
        /// Descripción de la inconsistencia
        /// </summary>
        public global::System.String Descripcion { get; }

        /// <summary>
        /// Código único de la inconsistencia
        /// </summary>
        public global::System.Int32 ErrorCode { get; }

        /// <summary>
        /// Tipo de inconsistencia enum
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Typed value comparison used by Equals(object) and by any caller holding this exact type.
        /// It is virtual, but the GetType test below already makes a derived instance unequal to a
        /// base one with the same data.
        /// </summary>
        public virtual global::System.Boolean Equals(UpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            // This class does not overload ==, so the test compares references and rejects only a
            // real null.
            if (other == null)
            {
                return false;
            }

            // Shortcut: an instance always equals itself, so the field comparison is skipped.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires exactly the same runtime type, not just assignability. Another class that
            // implements IInfoEstadoCore with identical data is therefore not equal.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Descripcion matches when both values are null, or when both hold the same characters
            // under string.Equals, which is ordinal and case-sensitive, so "Error" and "error"
            // differ. ErrorCode and Tipo are value types compared directly. The && chain stops at
            // the first mismatch.
            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) && ErrorCode.Equals(other.ErrorCode) && Tipo.Equals(other.Tipo);
        }

        /// <summary>
        /// Entry point for object-typed comparisons, such as those that dictionaries and sets make.
        /// It repeats the null, identity and type checks so that the cast on its last line cannot
        /// fail.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            // The GetType check above has proven that obj is exactly this type, so this cast
            // always succeeds.
            return Equals((UpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <summary>
        /// Combines the hashes of the same three fields that Equals compares, so equal instances
        /// always produce equal hashes. Starting from 5, each field is folded in by XOR with 397
        /// times its own hash.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            // unchecked lets 397 times a large hash wrap around instead of throwing, even if the
            // project turns on overflow checking.
            unchecked
            {
                var hash = 5;
                // A null Descripcion is skipped rather than dereferenced. This matches Equals,
                // which treats two nulls as equal, because in both cases the hash is left
                // unchanged.
                if (Descripcion != null)
                {
                    hash ^= 397 * Descripcion.GetHashCode();
                }
                // Int32.GetHashCode returns the value itself, so for ErrorCode 2 this step turns 5
                // into 5 ^ (397 * 2) = 5 ^ 794 = 799.
                hash ^= 397 * ErrorCode.GetHashCode();
                // Tipo is an enum and contributes the hash of its underlying value.
                hash ^= 397 * Tipo.GetHashCode();
                return hash;
            }
        }
    }

    /// <summary>
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class RemoveCondicion_RemoveCondicion_Merlin_BR_Condiciones_Item : global::System.IEquatable<RemoveCondicion_RemoveCondicion_Merlin_BR_Condiciones_Item>, global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicion_RemoveCondicion_Merlin_BR_Condiciones_Item, global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicion_RemoveCondicion, global::EvvaRex.UI.Blazor.GraphQL.IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// Stores the condition identifiers, text, flag and nested validation state exactly as
        /// received, without checks. EstadoValidar is typed as an interface declared for
        /// GetDetalleUbicacion, so this result shares that nested shape. Comparing it calls the
        /// Equals of whichever concrete object was passed in.
        /// </summary>
        public RemoveCondicion_RemoveCondicion_Merlin_BR_Condiciones_Item(global::System.Int32 intIdCondicion, global::System.Int32 intIdGrupoCondiciones, global::System.String strCondicion, global::System.Boolean isValid, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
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
        /// Nothing in the constructor rejects a null value here, and both Equals and GetHashCode
        /// test for that case.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// Passes the same null, identity and exact-type checks as the other result types, then
        /// compares the five fields.
        /// </summary>
        public virtual global::System.Boolean Equals(RemoveCondicion_RemoveCondicion_Merlin_BR_Condiciones_Item? other)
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

            // IntIdCondicion, IntIdGrupoCondiciones and IsValid are compared as values.
            // StrCondicion uses ordinal string equality, with two nulls counting as equal.
            // EstadoValidar is compared by the nested object's own Equals, so this comparison goes
            // as deep as that Equals goes. The item's IsValid and any flag inside EstadoValidar
            // are checked separately.
            return IntIdCondicion.Equals(other.IntIdCondicion) && IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) && (StrCondicion == null && other.StrCondicion == null || StrCondicion != null && StrCondicion.Equals(other.StrCondicion)) && IsValid.Equals(other.IsValid) && (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
        }

        /// <summary>
        /// Object-typed entry point. It runs the null, identity and type checks before the typed
        /// Equals is called.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            // The cast is safe because the exact runtime type was checked just above.
            return Equals((RemoveCondicion_RemoveCondicion_Merlin_BR_Condiciones_Item)obj);
        }

        /// <summary>
        /// Uses the same XOR scheme over all five fields. Bool.GetHashCode gives 1 for true and 0
        /// for false, so when IsValid is true its step is hash ^ 397, and when it is false the hash
        /// is left unchanged.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hash = 5;
                hash ^= 397 * IntIdCondicion.GetHashCode();
                hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                // A null StrCondicion is skipped, keeping the hash consistent with Equals treating
                // two nulls as equal.
                if (StrCondicion != null)
                {
                    hash ^= 397 * StrCondicion.GetHashCode();
                }
                hash ^= 397 * IsValid.GetHashCode();
                if (EstadoValidar != null)
                {
                    // Calls the nested object's GetHashCode. This type's hash stays consistent
                    // with its Equals only if the nested type hashes consistently with its own
                    // Equals.
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }
                return hash;
            }
        }
    }

    /// <summary>
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class RemoveCondicion_RemoveCondicion_EstadoValidar_EstadoProceso : global::System.IEquatable<RemoveCondicion_RemoveCondicion_EstadoValidar_EstadoProceso>, global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicion_RemoveCondicion_EstadoValidar_EstadoProceso, global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicion_RemoveCondicion_EstadoValidar, global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        /// <summary>
        /// Keeps the validation flag and stores the list reference itself. If that list object is
        /// changed later, the change shows through ListaInconsistencias and shifts both equality
        /// and the hash, because GetHashCode walks the list each time it runs.
        /// </summary>
        public RemoveCondicion_RemoveCondicion_EstadoValidar_EstadoProceso(global::System.Boolean isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        /// <summary>
        /// Resultado de la validación
        /// </summary>
        public global::System.Boolean IsValid { get; }

        /// <summary>
        /// Estructura de los datos de las inconsistencias
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Typed comparison. After the null, identity and exact-type checks it compares the flag,
        /// then the list.
        /// </summary>
        public virtual global::System.Boolean Equals(RemoveCondicion_RemoveCondicion_EstadoValidar_EstadoProceso? other)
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

            // IsValid is checked first and cheaply. The lists are then handed to StrawberryShake's
            // ComparisonHelper.SequenceEqual instead of having their references compared with ==,
            // so two separately built lists can still make two instances equal.
            return IsValid.Equals(other.IsValid) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        /// <summary>
        /// Object-typed entry point with the same guards as the typed Equals, so the cast below
        /// cannot fail.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((RemoveCondicion_RemoveCondicion_EstadoValidar_EstadoProceso)obj);
        }

        /// <summary>
        /// Hashes the flag, then folds in every non-null list element with the same 397-and-XOR
        /// step used for scalar fields.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                // A null list adds nothing, so the hash then depends on IsValid alone. For IsValid
                // true it is 5 ^ 397 = 392.
                if (ListaInconsistencias != null)
                {
                    // XOR does not depend on order, so two lists holding the same elements in a
                    // different order hash alike. An empty list leaves the same value as a null
                    // list.
                    foreach (var item in ListaInconsistencias)
                    {
                        // Null elements are skipped and do not change the hash.
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }
                // The result may be negative after wraparound. Only equal hashes for equal
                // instances are guaranteed; different instances can still share a hash.
                return hash;
            }
        }
    }

    /// <summary>
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class RemoveCondicion_RemoveCondicion_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<RemoveCondicion_RemoveCondicion_EstadoValidar_ListaInconsistencias_InfoEstado>, global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicion_RemoveCondicion_EstadoValidar_ListaInconsistencias_InfoEstado, global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicion_RemoveCondicion_EstadoValidar_ListaInconsistencias, global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        /// <summary>
        /// Same shape and rules as the UpdateCondicion inconsistency type, but it is a separate
        /// class. Because of the exact-type check, an instance of one never equals an instance of
        /// the other, even with identical fields.
        /// </summary>
        public RemoveCondicion_RemoveCondicion_EstadoValidar_ListaInconsistencias_InfoEstado(global::System.String descripcion, global::System.Int32 errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        /// <summary>
        /// Descripción de la inconsistencia
        /// </summary>
        public global::System.String Descripcion { get; }

        /// <summary>
        /// Código único de la inconsistencia
        /// </summary>
        public global::System.Int32 ErrorCode { get; }

        /// <summary>
        /// Tipo de inconsistencia enum
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Typed comparison over Descripcion, ErrorCode and Tipo, after the null, identity and
        /// exact-type checks.
        /// </summary>
        public virtual global::System.Boolean Equals(RemoveCondicion_RemoveCondicion_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact runtime type must match. Sharing the IInfoEstadoCore interface is not
            // enough.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Null-safe ordinal comparison of Descripcion, followed by direct value comparison of
            // ErrorCode and Tipo.
            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) && ErrorCode.Equals(other.ErrorCode) && Tipo.Equals(other.Tipo);
        }

        /// <summary>
        /// Object-typed entry point. Its checks guarantee that the cast on its last line succeeds.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((RemoveCondicion_RemoveCondicion_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <summary>
        /// Hashes the three fields that Equals compares, skipping a null Descripcion so that two
        /// null descriptions hash the same.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hash = 5;
                if (Descripcion != null)
                {
                    hash ^= 397 * Descripcion.GetHashCode();
                }
                // For ErrorCode 0 this step is hash ^ 0, which leaves the hash unchanged.
                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();
                return hash;
            }
        }
    }

    /// <summary>
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddCondicion_AddCondicion_Merlin_BR_Condiciones_Item : global::System.IEquatable<AddCondicion_AddCondicion_Merlin_BR_Condiciones_Item>, global::EvvaRex.UI.Blazor.GraphQL.IAddCondicion_AddCondicion_Merlin_BR_Condiciones_Item, global::EvvaRex.UI.Blazor.GraphQL.IAddCondicion_AddCondicion, global::EvvaRex.UI.Blazor.GraphQL.IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// Mirrors the RemoveCondicion condition item field for field. As a distinct class, it is
        /// never equal to that type even when the data matches.
        /// </summary>
        public AddCondicion_AddCondicion_Merlin_BR_Condiciones_Item(global::System.Int32 intIdCondicion, global::System.Int32 intIdGrupoCondiciones, global::System.String strCondicion, global::System.Boolean isValid, global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar estadoValidar)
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

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// Typed comparison with the same null, identity and exact-type checks, followed by a
        /// field-by-field comparison.
        /// </summary>
        public virtual global::System.Boolean Equals(AddCondicion_AddCondicion_Merlin_BR_Condiciones_Item? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires exactly this class. A RemoveCondicion item with the same fields is rejected
            // here.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Compares the IDs and the flag as values, StrCondicion by null-safe ordinal equality,
            // and EstadoValidar through the nested object's own Equals.
            return IntIdCondicion.Equals(other.IntIdCondicion) && IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) && (StrCondicion == null && other.StrCondicion == null || StrCondicion != null && StrCondicion.Equals(other.StrCondicion)) && IsValid.Equals(other.IsValid) && (EstadoValidar == null && other.EstadoValidar == null || EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
        }

        /// <summary>
        /// Object-typed entry point, guarded so that the cast below cannot fail.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AddCondicion_AddCondicion_Merlin_BR_Condiciones_Item)obj);
        }

        /// <summary>
        /// Folds in the same five fields that Equals compares, skipping StrCondicion and
        /// EstadoValidar when they are null.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hash = 5;
                hash ^= 397 * IntIdCondicion.GetHashCode();
                hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                if (StrCondicion != null)
                {
                    hash ^= 397 * StrCondicion.GetHashCode();
                }
                hash ^= 397 * IsValid.GetHashCode();
                if (EstadoValidar != null)
                {
                    // The nested hash comes from whatever concrete type was passed as
                    // EstadoValidar.
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }
                return hash;
            }
        }
    }

    /// <summary>
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddCondicion_AddCondicion_EstadoValidar_EstadoProceso : global::System.IEquatable<AddCondicion_AddCondicion_EstadoValidar_EstadoProceso>, global::EvvaRex.UI.Blazor.GraphQL.IAddCondicion_AddCondicion_EstadoValidar_EstadoProceso, global::EvvaRex.UI.Blazor.GraphQL.IAddCondicion_AddCondicion_EstadoValidar, global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        /// <summary>
        /// Same layout as the RemoveCondicion validation status. It stores the flag and the list
        /// reference as given.
        /// </summary>
        public AddCondicion_AddCondicion_EstadoValidar_EstadoProceso(global::System.Boolean isValid, global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        /// <summary>
        /// Resultado de la validación
        /// </summary>
        public global::System.Boolean IsValid { get; }

        /// <summary>
        /// Estructura de los datos de las inconsistencias
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        /// <summary>
        /// Checks the flag first, then compares the lists through the library helper.
        /// </summary>
        public virtual global::System.Boolean Equals(AddCondicion_AddCondicion_EstadoValidar_EstadoProceso? other)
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

            // The list comparison is handed to ComparisonHelper.SequenceEqual rather than compared
            // by reference.
            return IsValid.Equals(other.IsValid) && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AddCondicion_AddCondicion_EstadoValidar_EstadoProceso)obj);
        }

        /// <summary>
        /// The flag hash comes first, then each non-null element is folded in. Because XOR ignores
        /// order, reordering the list does not change the result.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                // A null list contributes nothing, so for IsValid false the hash stays at its
                // start value of 5.
                if (ListaInconsistencias != null)
                {
                    foreach (var item in ListaInconsistencias)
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
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias_InfoEstado : global::System.IEquatable<AddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias_InfoEstado>, global::EvvaRex.UI.Blazor.GraphQL.IAddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias_InfoEstado, global::EvvaRex.UI.Blazor.GraphQL.IAddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias, global::EvvaRex.UI.Blazor.GraphQL.IInfoEstadoCore
    {
        /// <summary>
        /// Stores the three values without validation. This is the AddCondicion counterpart of the
        /// other two inconsistency types.
        /// </summary>
        public AddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias_InfoEstado(global::System.String descripcion, global::System.Int32 errorCode, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        /// <summary>
        /// Descripción de la inconsistencia
        /// </summary>
        public global::System.String Descripcion { get; }

        /// <summary>
        /// Código único de la inconsistencia
        /// </summary>
        public global::System.Int32 ErrorCode { get; }

        /// <summary>
        /// Tipo de inconsistencia enum
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        /// <summary>
        /// Typed comparison over Descripcion, ErrorCode and Tipo.
        /// </summary>
        public virtual global::System.Boolean Equals(AddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias_InfoEstado? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only this exact class passes. The UpdateCondicion and RemoveCondicion inconsistency
            // types do not, even though all three implement IInfoEstadoCore.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Null-safe ordinal comparison of Descripcion, then direct comparison of ErrorCode and
            // Tipo.
            return (Descripcion == null && other.Descripcion == null || Descripcion != null && Descripcion.Equals(other.Descripcion)) && ErrorCode.Equals(other.ErrorCode) && Tipo.Equals(other.Tipo);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((AddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias_InfoEstado)obj);
        }

        /// <summary>
        /// Hash over the three compared fields. With Descripcion null, ErrorCode 2 and a Tipo whose
        /// underlying value is 0, the result is 5 ^ 794 ^ 0 = 799.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hash = 5;
                if (Descripcion != null)
                {
                    hash ^= 397 * Descripcion.GetHashCode();
                }
                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();
                return hash;
            }
        }
    }

    /// <summary>
    /// The codegen generates implementations for the GraphQL entities that could not be mapped directly
    /// to native C# types.
    ///
    /// When an GraphQL entity / response field implements an interface that entity will
    /// also implement that producted interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas : global::System.IEquatable<OnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas>, global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas, global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChanged_OnUbicacionChanged, global::EvvaRex.UI.Blazor.GraphQL.IMesaCore
    {
        /// <summary>
        /// Stores all 21 fields as given. The String? and Int32? parameters may be null.
        /// StrNombreMesa is declared non-nullable, yet Equals and GetHashCode still handle it as
        /// possibly null.
        /// </summary>
        public OnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas(global::System.Int32 intIdMesa, global::System.Int32 intIdUbicacion, global::System.String strNombreMesa, global::System.Boolean bitAbierta, global::System.Boolean bitBloqueada, global::System.Boolean bitDomicilio, global::System.Boolean bitFacturada, global::System.Decimal numIdTercero, global::System.String? strUsuarioBloquea, global::System.String? strEstacionBloquea, global::System.String? strIdBloqueo, global::System.DateTimeOffset datFechaUltimoCambio, global::System.Int32? intNumeroPersonasReales, global::System.Int32? tagEstado, global::System.Int32? tagTipoUbicacion, global::System.Boolean esSeleccionable, global::System.String? colorDelModo, global::System.Boolean locked, global::System.String? lockedFor, global::System.String? lockedFrom, global::System.String? lockId)
        {
            IntIdMesa = intIdMesa;
            IntIdUbicacion = intIdUbicacion;
            StrNombreMesa = strNombreMesa;
            BitAbierta = bitAbierta;
            BitBloqueada = bitBloqueada;
            BitDomicilio = bitDomicilio;
            BitFacturada = bitFacturada;
            NumIdTercero = numIdTercero;
            StrUsuarioBloquea = strUsuarioBloquea;
            StrEstacionBloquea = strEstacionBloquea;
            StrIdBloqueo = strIdBloqueo;
            DatFechaUltimoCambio = datFechaUltimoCambio;
            IntNumeroPersonasReales = intNumeroPersonasReales;
            TagEstado = tagEstado;
            TagTipoUbicacion = tagTipoUbicacion;
            EsSeleccionable = esSeleccionable;
            ColorDelModo = colorDelModo;
            Locked = locked;
            LockedFor = lockedFor;
            LockedFrom = lockedFrom;
            LockId = lockId;
        }

        public global::System.Int32 IntIdMesa { get; }

        public global::System.Int32 IntIdUbicacion { get; }

        public global::System.String StrNombreMesa { get; }

        public global::System.Boolean BitAbierta { get; }

        public global::System.Boolean BitBloqueada { get; }

        public global::System.Boolean BitDomicilio { get; }

        public global::System.Boolean BitFacturada { get; }

        /// <summary>
        /// Decimal equality is numeric, so 5.0m and 5.00m compare equal and hash alike even though
        /// their scale differs.
        /// </summary>
        public global::System.Decimal NumIdTercero { get; }

        public global::System.String? StrUsuarioBloquea { get; }

        public global::System.String? StrEstacionBloquea { get; }

        public global::System.String? StrIdBloqueo { get; }

        /// <summary>
        /// DateTimeOffset equality compares the instant in UTC, so 10:00 at +00:00 equals 05:00 at
        /// -05:00 even though the offsets differ.
        /// </summary>
        public global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        /// <summary>
        /// Int32? equality treats two nulls as equal, and treats null as different from 0.
        /// </summary>
        public global::System.Int32? IntNumeroPersonasReales { get; }

        public global::System.Int32? TagEstado { get; }

        public global::System.Int32? TagTipoUbicacion { get; }

        public global::System.Boolean EsSeleccionable { get; }

        public global::System.String? ColorDelModo { get; }

        public global::System.Boolean Locked { get; }

        public global::System.String? LockedFor { get; }

        public global::System.String? LockedFrom { get; }

        public global::System.String? LockId { get; }

        /// <summary>
        /// Typed comparison over all 21 fields, guarded by the usual null, identity and exact-type
        /// checks.
        /// </summary>
        public virtual global::System.Boolean Equals(OnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas? other)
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

            // Compares every field in declaration order and stops at the first difference. Two
            // snapshots of the same IntIdMesa are therefore unequal as soon as any field differs,
            // for example DatFechaUltimoCambio or Locked. Strings use null-safe ordinal equality,
            // and value types and nullable ints use their own Equals.
            return IntIdMesa.Equals(other.IntIdMesa) && IntIdUbicacion.Equals(other.IntIdUbicacion) && (StrNombreMesa == null && other.StrNombreMesa == null || StrNombreMesa != null && StrNombreMesa.Equals(other.StrNombreMesa)) && BitAbierta.Equals(other.BitAbierta) && BitBloqueada.Equals(other.BitBloqueada) && BitDomicilio.Equals(other.BitDomicilio) && BitFacturada.Equals(other.BitFacturada) && NumIdTercero.Equals(other.NumIdTercero) && (StrUsuarioBloquea == null && other.StrUsuarioBloquea == null || StrUsuarioBloquea != null && StrUsuarioBloquea.Equals(other.StrUsuarioBloquea)) && (StrEstacionBloquea == null && other.StrEstacionBloquea == null || StrEstacionBloquea != null && StrEstacionBloquea.Equals(other.StrEstacionBloquea)) && (StrIdBloqueo == null && other.StrIdBloqueo == null || StrIdBloqueo != null && StrIdBloqueo.Equals(other.StrIdBloqueo)) && DatFechaUltimoCambio.Equals(other.DatFechaUltimoCambio) && IntNumeroPersonasReales.Equals(other.IntNumeroPersonasReales) && TagEstado.Equals(other.TagEstado) && TagTipoUbicacion.Equals(other.TagTipoUbicacion) && EsSeleccionable.Equals(other.EsSeleccionable) && (ColorDelModo == null && other.ColorDelModo == null || ColorDelModo != null && ColorDelModo.Equals(other.ColorDelModo)) && Locked.Equals(other.Locked) && (LockedFor == null && other.LockedFor == null || LockedFor != null && LockedFor.Equals(other.LockedFor)) && (LockedFrom == null && other.LockedFrom == null || LockedFrom != null && LockedFrom.Equals(other.LockedFrom)) && (LockId == null && other.LockId == null || LockId != null && LockId.Equals(other.LockId));
        }

        /// <summary>
        /// Object-typed entry point. It repeats the checks so that the cast on its last line cannot
        /// fail.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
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

            return Equals((OnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas)obj);
        }

        /// <summary>
        /// Folds in every field that Equals compares, using the same 397-and-XOR step, and skips
        /// any nullable or string field that is null.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hash = 5;
                hash ^= 397 * IntIdMesa.GetHashCode();
                hash ^= 397 * IntIdUbicacion.GetHashCode();
                if (StrNombreMesa != null)
                {
                    hash ^= 397 * StrNombreMesa.GetHashCode();
                }
                hash ^= 397 * BitAbierta.GetHashCode();
                hash ^= 397 * BitBloqueada.GetHashCode();
                hash ^= 397 * BitDomicilio.GetHashCode();
                hash ^= 397 * BitFacturada.GetHashCode();
                // Decimal hashing agrees with numeric equality, so values that differ only in
                // trailing zeros produce the same hash.
                hash ^= 397 * NumIdTercero.GetHashCode();
                if (StrUsuarioBloquea != null)
                {
                    hash ^= 397 * StrUsuarioBloquea.GetHashCode();
                }
                if (StrEstacionBloquea != null)
                {
                    hash ^= 397 * StrEstacionBloquea.GetHashCode();
                }
                if (StrIdBloqueo != null)
                {
                    hash ^= 397 * StrIdBloqueo.GetHashCode();
                }
                // The DateTimeOffset hash is based on the UTC instant, which keeps it consistent
                // with Equals across different offsets.
                hash ^= 397 * DatFechaUltimoCambio.GetHashCode();
                // On Int32? the != null test checks for a value. A null adds nothing, matching
                // Equals treating two nulls as equal.
                if (IntNumeroPersonasReales != null)
                {
                    hash ^= 397 * IntNumeroPersonasReales.GetHashCode();
                }
                if (TagEstado != null)
                {
                    hash ^= 397 * TagEstado.GetHashCode();
                }
                if (TagTipoUbicacion != null)
                {
                    hash ^= 397 * TagTipoUbicacion.GetHashCode();
                }
                hash ^= 397 * EsSeleccionable.GetHashCode();
                if (ColorDelModo != null)
                {
                    hash ^= 397 * ColorDelModo.GetHashCode();
                }
                // When Locked is true this step is hash ^ 397; when it is false it changes
                // nothing.
                hash ^= 397 * Locked.GetHashCode();
                if (LockedFor != null)
                {
                    hash ^= 397 * LockedFor.GetHashCode();
                }
                if (LockedFrom != null)
                {
                    hash ^= 397 * LockedFrom.GetHashCode();
                }
                if (LockId != null)
                {
                    hash ^= 397 * LockId.GetHashCode();
                }
                // With this many fields the value can wrap to any Int32, negatives included. Only
                // the match between equal instances is guaranteed.
                return hash;
            }
        }
    }
}
