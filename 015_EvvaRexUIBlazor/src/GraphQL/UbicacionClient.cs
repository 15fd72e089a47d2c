#pragma warning disable 1591

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Holds one Merlin_BR_Condiciones_x_Pedido object from the response. Besides its own interface
    /// it implements the ..._Detalle_Condiciones interface and IMerlin_BR_Condiciones_x_PedidoCore,
    /// so code typed against any of the three can receive this instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones,
            IMerlin_BR_Condiciones_x_PedidoCore
    {
        /// <summary>
        /// Stores the four values exactly as given, with no null checks or validation. A null
        /// string or a null item passed here does not break equality or hashing later, because both
        /// Equals and GetHashCode test each reference for null before using it.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(
            string strIdDocumento,
            decimal numIdTransaccion,
            int intIdCondicion,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item
                merlin_BR_Condiciones_Item)
        {
            StrIdDocumento = strIdDocumento;
            NumIdTransaccion = numIdTransaccion;
            IntIdCondicion = intIdCondicion;
            Merlin_BR_Condiciones_Item = merlin_BR_Condiciones_Item;
        }

        public string StrIdDocumento { get; }

        public decimal NumIdTransaccion { get; }

        public int IntIdCondicion { get; }

        /// <summary>
        /// Typed as an interface; the ..._Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        /// class below implements it. Calling Equals or GetHashCode through this reference
        /// dispatches to that object's own overrides, so the nested item is compared by value
        /// rather than by reference.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item
            Merlin_BR_Condiciones_Item { get; }

        /// <summary>
        /// Checks run in a fixed order: null gives false, the same reference gives true as a
        /// shortcut, and a different runtime type gives false, so an instance of a derived class
        /// never equals a base instance even with identical values. Only after these checks are the
        /// fields compared.
        /// </summary>
        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // The string comparison is ordinal and case-sensitive, so "A1" and "a1" differ. The
            // decimal comparison goes by numeric value, so 10.0m and 10.00m count as equal. The &&
            // chain stops at the first mismatch, so later fields, including the nested item, are
            // not examined once one differs.
            return
                (
                    StrIdDocumento is null
                        ? other.StrIdDocumento is null
                        : StrIdDocumento.Equals(other.StrIdDocumento))
                && object.Equals(NumIdTransaccion, other.NumIdTransaccion)
                && object.Equals(IntIdCondicion, other.IntIdCondicion)
                && (
                    Merlin_BR_Condiciones_Item is null
                        ? other.Merlin_BR_Condiciones_Item is null
                        : Merlin_BR_Condiciones_Item.Equals(
                            other.Merlin_BR_Condiciones_Item));
        }

        /// <summary>
        /// Entry point for callers holding an object reference, such as dictionaries and hash sets.
        /// It repeats the cheap null, identity and type checks, then casts and forwards to the
        /// typed overload; the cast cannot fail because the runtime types were already shown to
        /// match.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido)
                    obj);
        }

        /// <summary>
        /// Starts from 5 and XORs in 397 times each property's hash, skipping null references so
        /// they line up with Equals treating two nulls as equal. Equal objects therefore produce
        /// equal hashes. Example: an IntIdCondicion of 1 contributes 397 * 1 = 397, because an
        /// int's hash is its own value.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked makes 397 * hash wrap around on overflow instead of throwing, even if the
            // project compiles with overflow checking turned on; large string hashes routinely
            // overflow this product.
            unchecked
            {
                int hash = 5;

                if (StrIdDocumento is not null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }

                hash ^= 397 * NumIdTransaccion.GetHashCode();
                hash ^= 397 * IntIdCondicion.GetHashCode();

                // A null item adds nothing, which matches Equals, where a null item equals only
                // another null item.
                if (Merlin_BR_Condiciones_Item is not null)
                {
                    hash ^= 397 * Merlin_BR_Condiciones_Item.GetHashCode();
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Holds one condition item: its IntIdCondicion, IntIdGrupoCondiciones, StrCondicion text, an
    /// IsValid flag and a nested EstadoValidar object. Instances of this class are what the
    /// Merlin_BR_Condiciones_Item property of the x_Pedido class above can refer to.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item,
            IMerlin_BR_Condiciones_ItemCore
    {
        /// <summary>
        /// Arguments are assigned in parameter order with no checks; the two leading ints share a
        /// type, so swapping IntIdCondicion and IntIdGrupoCondiciones at a call site compiles
        /// without warning.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
            int intIdCondicion,
            int intIdGrupoCondiciones,
            string strCondicion,
            bool isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
                estadoValidar)
        {
            IntIdCondicion = intIdCondicion;
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
            StrCondicion = strCondicion;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
        }

        public int IntIdCondicion { get; }

        public int IntIdGrupoCondiciones { get; }

        public string StrCondicion { get; }

        public bool IsValid { get; }

        /// <summary>
        /// Interface-typed nested validation state; equality and hashing on it dispatch to the
        /// concrete object's overrides.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
            EstadoValidar { get; }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // The two int comparisons come first, and && short-circuits, so the string and nested
            // EstadoValidar comparisons only run when the ids already match. object.Equals boxes
            // each value type and then calls its Equals.
            return
                object.Equals(IntIdCondicion, other.IntIdCondicion)
                && object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones)
                && (
                    StrCondicion is null
                        ? other.StrCondicion is null
                        : StrCondicion.Equals(other.StrCondicion))
                && object.Equals(IsValid, other.IsValid)
                && (
                    EstadoValidar is null
                        ? other.EstadoValidar is null
                        : EstadoValidar.Equals(other.EstadoValidar));
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item)
                    obj);
        }

        /// <summary>
        /// Folds the same five properties that Equals compares, each multiplied by 397. Example:
        /// with both ids 0, StrCondicion and EstadoValidar null and IsValid true, the result is 5 ^
        /// 0 ^ 0 ^ 397 = 392.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * IntIdCondicion.GetHashCode();
                hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();

                if (StrCondicion is not null)
                {
                    hash ^= 397 * StrCondicion.GetHashCode();
                }

                // Boolean.GetHashCode returns 1 for true and 0 for false, so IsValid true XORs in
                // 397 while false leaves the hash unchanged.
                hash ^= 397 * IsValid.GetHashCode();

                if (EstadoValidar is not null)
                {
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Holds one Merlin_ConceptosFacturacion object with 23 values: ids, descriptions, a set of
    /// bool flags, several nullable ids, StrSearchKey and an optional nested
    /// Merlin_ConceptosFacturacion_Grupos object. It also implements the
    /// ..._DetalleProduccion_ItemMaterial interface and IMerlin_ConceptosFacturacionCore.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial,
            IMerlin_ConceptosFacturacionCore
    {
        /// <summary>
        /// Argument order must match this parameter list exactly. Many neighbouring parameters are
        /// bool or int?, so swapped arguments compile silently and only show up as wrong values.
        /// Nullable parameters accept null and keep it as is.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
            decimal numIdConcepto,
            string strDescripcionConcepto,
            decimal? numIdgrupoProducto,
            int? intIdUM,
            int intTipoEspecialItem,
            bool bitEsMaterialDeEmpaque,
            bool bitPermiteDesctoComercial,
            bool bitTieneCondiciones_BR,
            int? intIdGrupoCondiciones,
            bool bitSiempreEditar_BR,
            decimal? numIdQuickList,
            bool bitGenerarOPAlvender,
            int? intIdTiempo,
            bool bitCapturaPeso,
            bool requiereRegistroHuesped,
            bool inactivo,
            bool requiereLote,
            bool bitProducido,
            int? idTagAdiciones,
            bool esTarifaHospedaje,
            bool bitDescuentoComercialManual,
            string? strSearchKey,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos?
                merlin_ConceptosFacturacion_Grupos)
        {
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

        public decimal NumIdConcepto { get; }

        public string StrDescripcionConcepto { get; }

        /// <summary>
        /// A nullable decimal. In Equals, object.Equals boxes both values, and an empty nullable
        /// boxes to null, so null equals null but null never equals 0m.
        /// </summary>
        public decimal? NumIdgrupoProducto { get; }

        public int? IntIdUM { get; }

        public int IntTipoEspecialItem { get; }

        public bool BitEsMaterialDeEmpaque { get; }

        public bool BitPermiteDesctoComercial { get; }

        public bool BitTieneCondiciones_BR { get; }

        public int? IntIdGrupoCondiciones { get; }

        public bool BitSiempreEditar_BR { get; }

        public decimal? NumIdQuickList { get; }

        public bool BitGenerarOPAlvender { get; }

        public int? IntIdTiempo { get; }

        public bool BitCapturaPeso { get; }

        public bool RequiereRegistroHuesped { get; }

        public bool Inactivo { get; }

        public bool RequiereLote { get; }

        public bool BitProducido { get; }

        public int? IdTagAdiciones { get; }

        public bool EsTarifaHospedaje { get; }

        public bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// StrSearchKey is declared nullable; Equals and GetHashCode treat null as a real value
        /// that matches only another null.
        /// </summary>
        public string? StrSearchKey { get; }

        /// <summary>
        /// Optional nested object; null is allowed and is handled by the explicit null branches in
        /// Equals and GetHashCode.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos?
            Merlin_ConceptosFacturacion_Grupos { get; }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Compares all 23 properties in declaration order, stopping at the first difference.
            // Nullable values go through object.Equals, which gives true for two nulls and false
            // for null against any value. StrDescripcionConcepto is checked for null even though
            // its type is non-nullable, because the constructor does not reject null.
            return
                object.Equals(NumIdConcepto, other.NumIdConcepto)
                && (
                    StrDescripcionConcepto is null
                        ? other.StrDescripcionConcepto is null
                        : StrDescripcionConcepto.Equals(other.StrDescripcionConcepto))
                && object.Equals(NumIdgrupoProducto, other.NumIdgrupoProducto)
                && object.Equals(IntIdUM, other.IntIdUM)
                && object.Equals(IntTipoEspecialItem, other.IntTipoEspecialItem)
                && object.Equals(BitEsMaterialDeEmpaque, other.BitEsMaterialDeEmpaque)
                && object.Equals(BitPermiteDesctoComercial, other.BitPermiteDesctoComercial)
                && object.Equals(BitTieneCondiciones_BR, other.BitTieneCondiciones_BR)
                && object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones)
                && object.Equals(BitSiempreEditar_BR, other.BitSiempreEditar_BR)
                && object.Equals(NumIdQuickList, other.NumIdQuickList)
                && object.Equals(BitGenerarOPAlvender, other.BitGenerarOPAlvender)
                && object.Equals(IntIdTiempo, other.IntIdTiempo)
                && object.Equals(BitCapturaPeso, other.BitCapturaPeso)
                && object.Equals(RequiereRegistroHuesped, other.RequiereRegistroHuesped)
                && object.Equals(Inactivo, other.Inactivo)
                && object.Equals(RequiereLote, other.RequiereLote)
                && object.Equals(BitProducido, other.BitProducido)
                && object.Equals(IdTagAdiciones, other.IdTagAdiciones)
                && object.Equals(EsTarifaHospedaje, other.EsTarifaHospedaje)
                && object.Equals(BitDescuentoComercialManual, other.BitDescuentoComercialManual)
                && (
                    StrSearchKey is null
                        ? other.StrSearchKey is null
                        : StrSearchKey.Equals(other.StrSearchKey))
                && (
                    Merlin_ConceptosFacturacion_Grupos is null
                        ? other.Merlin_ConceptosFacturacion_Grupos is null
                        : Merlin_ConceptosFacturacion_Grupos.Equals(
                            other.Merlin_ConceptosFacturacion_Grupos));
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion)
                    obj);
        }

        /// <summary>
        /// Follows the same property order as Equals; because XOR is commutative, reordering these
        /// lines would not change the result.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * NumIdConcepto.GetHashCode();

                if (StrDescripcionConcepto is not null)
                {
                    hash ^= 397 * StrDescripcionConcepto.GetHashCode();
                }

                if (NumIdgrupoProducto is not null)
                {
                    hash ^= 397 * NumIdgrupoProducto.GetHashCode();
                }

                // A null IntIdUM is skipped, while a value of 0 contributes 397 * 0 = 0, so null
                // and 0 produce the same hash even though Equals tells them apart. Such collisions
                // are allowed, since only equal objects are required to hash alike.
                if (IntIdUM is not null)
                {
                    hash ^= 397 * IntIdUM.GetHashCode();
                }

                // Each bool term adds 397 when true and 0 when false, following
                // Boolean.GetHashCode returning 1 or 0.
                hash ^= 397 * IntTipoEspecialItem.GetHashCode();
                hash ^= 397 * BitEsMaterialDeEmpaque.GetHashCode();
                hash ^= 397 * BitPermiteDesctoComercial.GetHashCode();
                hash ^= 397 * BitTieneCondiciones_BR.GetHashCode();

                if (IntIdGrupoCondiciones is not null)
                {
                    hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                }

                hash ^= 397 * BitSiempreEditar_BR.GetHashCode();

                if (NumIdQuickList is not null)
                {
                    hash ^= 397 * NumIdQuickList.GetHashCode();
                }

                hash ^= 397 * BitGenerarOPAlvender.GetHashCode();

                if (IntIdTiempo is not null)
                {
                    hash ^= 397 * IntIdTiempo.GetHashCode();
                }

                hash ^= 397 * BitCapturaPeso.GetHashCode();
                hash ^= 397 * RequiereRegistroHuesped.GetHashCode();
                hash ^= 397 * Inactivo.GetHashCode();
                hash ^= 397 * RequiereLote.GetHashCode();
                hash ^= 397 * BitProducido.GetHashCode();

                if (IdTagAdiciones is not null)
                {
                    hash ^= 397 * IdTagAdiciones.GetHashCode();
                }

                hash ^= 397 * EsTarifaHospedaje.GetHashCode();
                hash ^= 397 * BitDescuentoComercialManual.GetHashCode();

                if (StrSearchKey is not null)
                {
                    hash ^= 397 * StrSearchKey.GetHashCode();
                }

                // A null nested Grupos object adds nothing; a non-null one contributes its own
                // value-based hash.
                if (Merlin_ConceptosFacturacion_Grupos is not null)
                {
                    hash ^= 397 * Merlin_ConceptosFacturacion_Grupos.GetHashCode();
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Validation state found under Detalle: an IsValid flag plus ListaInconsistencias, a read-only
    /// list of items typed by the ..._Pedidos_EstadoValidar_ListaInconsistencias interface. It
    /// implements IEstadoResult, as does the DocInfo_Tickets class further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar,
            IEstadoResult
    {
        /// <summary>
        /// Keeps the list reference it receives rather than a copy; the IReadOnlyList type only
        /// limits what callers can do through this property.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>
                listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>
            ListaInconsistencias { get; }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // IsValid is compared first; the list comparison is delegated to StrawberryShake's
            // ComparisonHelper.SequenceEqual, so two states with different list instances but
            // matching contents can be equal.
            return
                object.Equals(IsValid, other.IsValid)
                && global::StrawberryShake.Internal.ComparisonHelper
                    .SequenceEqual(
                        ListaInconsistencias,
                        other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso)
                    obj);
        }

        /// <summary>
        /// Hashes IsValid, then each non-null list element in turn. Example: IsValid false adds 0
        /// and one element whose hash is 1 adds 397, giving 5 ^ 397 = 392.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * IsValid.GetHashCode();

                if (ListaInconsistencias is not null)
                {
                    // Enumerates the whole list on every call, so hashing cost grows with the
                    // number of inconsistencies. XOR makes the result independent of the order in
                    // which elements are visited.
                    foreach (global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias e in
                        ListaInconsistencias)
                    {
                        // Null elements are skipped, so they add nothing to the hash.
                        if (e is not null)
                        {
                            hash ^= 397 * e.GetHashCode();
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// Holds a ticket's SecurityFlagInfo: a SecurityFlags enum value, a Supervisable flag, an
    /// AskText string and a TicketId stored as a double. It also implements the
    /// ..._SecurityTaskInfo interface and ISecurityFlagInfoCore.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo,
            ISecurityFlagInfoCore
    {
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(
            global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags flag,
            bool supervisable,
            string askText,
            double ticketId)
        {
            Flag = flag;
            Supervisable = supervisable;
            AskText = askText;
            TicketId = ticketId;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        public bool Supervisable { get; }

        public string AskText { get; }

        /// <summary>
        /// TicketId is a double, so ids compare as floating-point values. object.Equals uses
        /// Double.Equals, under which NaN equals NaN, unlike the == operator.
        /// </summary>
        public double TicketId { get; }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Flag.Equals compares the enum values directly, without checking whether they are
            // named members; AskText is compared ordinally and is case-sensitive.
            return
                Flag.Equals(other.Flag)
                && object.Equals(Supervisable, other.Supervisable)
                && (
                    AskText is null
                        ? other.AskText is null
                        : AskText.Equals(other.AskText))
                && object.Equals(TicketId, other.TicketId);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo)
                    obj);
        }

        /// <summary>
        /// Hashes the four properties compared by Equals, skipping a null AskText. The enum hash
        /// comes from its underlying value, so a Flag with underlying value 0 contributes 397 * 0 =
        /// 0.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * Flag.GetHashCode();
                hash ^= 397 * Supervisable.GetHashCode();

                if (AskText is not null)
                {
                    hash ^= 397 * AskText.GetHashCode();
                }

                hash ^= 397 * TicketId.GetHashCode();

                return hash;
            }
        }
    }

    /// <summary>
    /// Same shape and rules as the Detalle EstadoProceso class above, reached through the
    /// DocInfo_Tickets path. Instances of the two classes never compare equal, even with identical
    /// contents, because Equals requires the exact same runtime type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar,
            IEstadoResult
    {
        /// <summary>
        /// Stores the flag and the list reference without copying or validating either; a null list
        /// is tolerated by GetHashCode's null check.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso(
            bool isValid,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>
                listaInconsistencias)
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>
            ListaInconsistencias { get; }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Like the Detalle counterpart, list contents are compared through
            // ComparisonHelper.SequenceEqual rather than by list identity.
            return
                object.Equals(IsValid, other.IsValid)
                && global::StrawberryShake.Internal.ComparisonHelper
                    .SequenceEqual(
                        ListaInconsistencias,
                        other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso)
                    obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                hash ^= 397 * IsValid.GetHashCode();

                // A null list adds nothing, leaving only the IsValid term; for example, IsValid
                // true with a null list hashes to 392.
                if (ListaInconsistencias is not null)
                {
                    foreach (global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias e in
                        ListaInconsistencias)
                    {
                        if (e is not null)
                        {
                            hash ^= 397 * e.GetHashCode();
                        }
                    }
                }

                return hash;
            }
        }
    }

    /// <summary>
    /// One inconsistency entry under MovimientoCaja: a Descripcion text, an integer ErrorCode and a
    /// TipoInconsistencia enum value. It implements IInfoEstadoCore, as does the Detalle InfoEstado
    /// class below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias,
            IInfoEstadoCore
    {
        /// <summary>
        /// Stores the three values as given; Descripcion may arrive null despite its non-nullable
        /// type, and Equals and GetHashCode account for that.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado(
            string descripcion,
            int errorCode,
            global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Descripcion is compared first and ordinally, then ErrorCode, then Tipo. Example: two
            // entries with ErrorCode 3 and the same Tipo but Descripcion "Error" and "error" are
            // not equal.
            return
                (
                    Descripcion is null
                        ? other.Descripcion is null
                        : Descripcion.Equals(other.Descripcion))
                && object.Equals(ErrorCode, other.ErrorCode)
                && Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado)
                    obj);
        }

        /// <summary>
        /// Example: with Descripcion null, ErrorCode 1 and a Tipo whose underlying value is 0, the
        /// hash is 5 ^ 397 ^ 0 = 392.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (Descripcion is not null)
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
    /// Same layout and comparison as the MovimientoCaja InfoEstado class, but it implements the
    /// ..._Detalle_EstadoValidar_ListaInconsistencias interface instead. The exact-type check in
    /// Equals keeps instances of the two classes from ever comparing equal.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado>,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado,
            IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias,
            IInfoEstadoCore
    {
        /// <summary>
        /// Like its MovimientoCaja counterpart, the constructor performs no validation; any int is
        /// accepted as ErrorCode, including zero and negative values.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado(
            string descripcion,
            int errorCode,
            global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo)
        {
            Descripcion = descripcion;
            ErrorCode = errorCode;
            Tipo = tipo;
        }

        public string Descripcion { get; }

        public int ErrorCode { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado?
                other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Equal only when all three properties match; Tipo.Equals compares enum values
            // directly.
            return
                (
                    Descripcion is null
                        ? other.Descripcion is null
                        : Descripcion.Equals(other.Descripcion))
                && object.Equals(ErrorCode, other.ErrorCode)
                && Tipo.Equals(other.Tipo);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado)
                    obj);
        }

        /// <summary>
        /// Mirrors Equals: a null Descripcion is skipped, and ErrorCode contributes 397 times its
        /// own value, so an ErrorCode of 2 adds 794.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;

                if (Descripcion is not null)
                {
                    hash ^= 397 * Descripcion.GetHashCode();
                }

                hash ^= 397 * ErrorCode.GetHashCode();
                hash ^= 397 * Tipo.GetHashCode();

                return hash;
            }
        }
    }
}

#pragma warning restore 1591
