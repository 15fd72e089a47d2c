// Generated client types (in the generator's form) that the result factories and builders create.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class AnularDocumentoResult
        : global::System.IEquatable<AnularDocumentoResult>
        , IAnularDocumentoResult
    {
        /// <summary>
        /// Stores the selection as given. There is no null check, so a null value is kept; it later
        /// hashes as 0 and equals only another null.
        /// </summary>
        public AnularDocumentoResult(global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento anularDocumento)
        {
            AnularDocumento = anularDocumento;
        }

        /// <summary>
        /// Read-only after construction, so this object's part of the hash code cannot change while
        /// it sits in a hash set or dictionary.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento AnularDocumento { get; }

        /// <summary>
        /// Virtual, so a derived type can refine equality. The checks run cheapest first: null,
        /// same reference, exact runtime type, and only then the wrapped selection.
        /// </summary>
        public virtual global::System.Boolean Equals(AnularDocumentoResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares exact runtime types rather than using "is", so a derived instance never
            // equals a base one and the result is the same whichever side calls Equals.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // object.Equals counts two nulls as equal and otherwise calls the selection's own
            // Equals, so equality is only as deep as that type defines it.
            return object.Equals(AnularDocumento, other.AnularDocumento);
        }

        /// <summary>
        /// Routes untyped calls to the typed overload. A null or differently typed obj fails the
        /// pattern and yields false.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is AnularDocumentoResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            // Seed 5 XOR 397 times the field hash, with 0 for null. A null field gives 5 ^ 0 = 5,
            // and a field hash of 1 gives 5 ^ 397 = 392.
            var hashCode = 5;
            // 397 * hash can exceed Int32's range. In C#'s default unchecked context the product
            // wraps instead of throwing.
            hashCode ^= 397 * (AnularDocumento?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ConfirmarPedidoAbhResult
        : global::System.IEquatable<ConfirmarPedidoAbhResult>
        , IConfirmarPedidoAbhResult
    {
        /// <summary>
        /// Wraps the ConfirmarPedidoAbh selection with the same null-tolerant storage as
        /// AnularDocumentoResult.
        /// </summary>
        public ConfirmarPedidoAbhResult(global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh confirmarPedidoAbh)
        {
            ConfirmarPedidoAbh = confirmarPedidoAbh;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh ConfirmarPedidoAbh { get; }

        public virtual global::System.Boolean Equals(ConfirmarPedidoAbhResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Exact type comparison keeps equality symmetric if a subclass is ever introduced.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Result equality reduces to equality of the single wrapped selection.
            return object.Equals(ConfirmarPedidoAbh, other.ConfirmarPedidoAbh);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ConfirmarPedidoAbhResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Hash depends only on the selection, so equal results hash alike. Different result
            // types with equal field hashes collide, but the type check in Equals still tells them
            // apart.
            hashCode ^= 397 * (ConfirmarPedidoAbh?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class EditItemFromOrderResult
        : global::System.IEquatable<EditItemFromOrderResult>
        , IEditItemFromOrderResult
    {
        /// <summary>
        /// Takes the EditItemFromOrder selection unchecked; nullability is enforced only by
        /// compiler warnings.
        /// </summary>
        public EditItemFromOrderResult(global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder editItemFromOrder)
        {
            EditItemFromOrder = editItemFromOrder;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrder_EditItemFromOrder EditItemFromOrder { get; }

        /// <summary>
        /// Typed overload used by IEquatable. It returns false for null before any member access,
        /// so it never throws on a null argument.
        /// </summary>
        public virtual global::System.Boolean Equals(EditItemFromOrderResult? other)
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

            // Delegates to object.Equals, so a pair of null selections counts as equal.
            return object.Equals(EditItemFromOrder, other.EditItemFromOrder);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is EditItemFromOrderResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Worked example: a selection hash of 2 gives 397 * 2 = 794, and 794 ^ 5 = 799.
            hashCode ^= 397 * (EditItemFromOrder?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class GetCatalogoItemsResult
        : global::System.IEquatable<GetCatalogoItemsResult>
        , IGetCatalogoItemsResult
    {
        /// <summary>
        /// Holds the GetCatalogoItems selection, fixed once constructed.
        /// </summary>
        public GetCatalogoItemsResult(global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems getCatalogoItems)
        {
            GetCatalogoItems = getCatalogoItems;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems GetCatalogoItems { get; }

        public virtual global::System.Boolean Equals(GetCatalogoItemsResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // GetType comparison rather than a pattern test: only objects of exactly
            // GetCatalogoItemsResult can be equal.
            if (other.GetType() != GetType())
            {
                return false;
            }

            return object.Equals(GetCatalogoItems, other.GetCatalogoItems);
        }

        /// <summary>
        /// Any obj that is not a GetCatalogoItemsResult, including null, compares unequal here.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is GetCatalogoItemsResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // The null-conditional call maps a missing selection to 0, so GetHashCode never throws
            // on a null field.
            hashCode ^= 397 * (GetCatalogoItems?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class GetOrderByIdResult
        : global::System.IEquatable<GetOrderByIdResult>
        , IGetOrderByIdResult
    {
        /// <summary>
        /// Wraps the GetOrderById selection; the value is stored without validation.
        /// </summary>
        public GetOrderByIdResult(global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById getOrderById)
        {
            GetOrderById = getOrderById;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById GetOrderById { get; }

        /// <summary>
        /// Short-circuits on reference identity, so comparing an instance with itself never reaches
        /// the field comparison.
        /// </summary>
        public virtual global::System.Boolean Equals(GetOrderByIdResult? other)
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

            // Equality of the wrapped order selection decides the result.
            return object.Equals(GetOrderById, other.GetOrderById);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is GetOrderByIdResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Same hash scheme as the other results; a null selection gives 5.
            hashCode ^= 397 * (GetOrderById?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class GetUserPreferenceResult
        : global::System.IEquatable<GetUserPreferenceResult>
        , IGetUserPreferenceResult
    {
        /// <summary>
        /// Keeps the GetUserPreference selection as given.
        /// </summary>
        public GetUserPreferenceResult(global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreference_GetUserPreference getUserPreference)
        {
            GetUserPreference = getUserPreference;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreference_GetUserPreference GetUserPreference { get; }

        public virtual global::System.Boolean Equals(GetUserPreferenceResult? other)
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

            // Comparison goes through object.Equals, so a null on one side only yields false.
            return object.Equals(GetUserPreference, other.GetUserPreference);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is GetUserPreferenceResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Only one field takes part in the hash; XOR with the fixed seed 5 does not change
            // which inputs collide.
            hashCode ^= 397 * (GetUserPreference?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ImprimirComandaAbhResult
        : global::System.IEquatable<ImprimirComandaAbhResult>
        , IImprimirComandaAbhResult
    {
        /// <summary>
        /// Unlike the earlier results, the parameter type is written without the global:: prefix.
        /// It resolves to the same namespace's IImprimirComandaAbh_ImprimirComandaAbh.
        /// </summary>
        public ImprimirComandaAbhResult(IImprimirComandaAbh_ImprimirComandaAbh imprimirComandaAbh)
        {
            ImprimirComandaAbh = imprimirComandaAbh;
        }

        public IImprimirComandaAbh_ImprimirComandaAbh ImprimirComandaAbh { get; }

        public virtual global::System.Boolean Equals(ImprimirComandaAbhResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // A subclass instance compared with this type falls out here with false.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Equality is delegated to the ImprimirComandaAbh selection's own Equals.
            return object.Equals(ImprimirComandaAbh, other.ImprimirComandaAbh);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ImprimirComandaAbhResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Hash is seed 5 XOR 397 times the selection hash, or 5 when the selection is null.
            hashCode ^= 397 * (ImprimirComandaAbh?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ParkingCheckInResult
        : global::System.IEquatable<ParkingCheckInResult>
        , IParkingCheckInResult
    {
        /// <summary>
        /// Stores the ParkingCheckIn selection as given.
        /// </summary>
        public ParkingCheckInResult(IParkingCheckIn_ParkingCheckIn parkingCheckIn)
        {
            ParkingCheckIn = parkingCheckIn;
        }

        public IParkingCheckIn_ParkingCheckIn ParkingCheckIn { get; }

        public virtual global::System.Boolean Equals(ParkingCheckInResult? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Exact runtime-type check, the same rule every result in this group uses.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Two results are equal exactly when object.Equals holds for their selections.
            return object.Equals(ParkingCheckIn, other.ParkingCheckIn);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ParkingCheckInResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // A null selection contributes 0, so the result hashes to the seed 5.
            hashCode ^= 397 * (ParkingCheckIn?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ParkingLinkPosInvoiceResult
        : global::System.IEquatable<ParkingLinkPosInvoiceResult>
        , IParkingLinkPosInvoiceResult
    {
        /// <summary>
        /// Wraps the ParkingLinkPosInvoice selection; it is immutable after construction.
        /// </summary>
        public ParkingLinkPosInvoiceResult(IParkingLinkPosInvoice_ParkingLinkPosInvoice parkingLinkPosInvoice)
        {
            ParkingLinkPosInvoice = parkingLinkPosInvoice;
        }

        public IParkingLinkPosInvoice_ParkingLinkPosInvoice ParkingLinkPosInvoice { get; }

        public virtual global::System.Boolean Equals(ParkingLinkPosInvoiceResult? other)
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

            // Delegates to the selection's Equals, or treats two nulls as equal.
            return object.Equals(ParkingLinkPosInvoice, other.ParkingLinkPosInvoice);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ParkingLinkPosInvoiceResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Multiplication by 397 before the XOR spreads small field hashes away from the seed
            // 5.
            hashCode ^= 397 * (ParkingLinkPosInvoice?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ParkingOpenPedidoByPlateResult
        : global::System.IEquatable<ParkingOpenPedidoByPlateResult>
        , IParkingOpenPedidoByPlateResult
    {
        /// <summary>
        /// Holds the ParkingOpenPedidoByPlate selection without checking it for null.
        /// </summary>
        public ParkingOpenPedidoByPlateResult(IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate parkingOpenPedidoByPlate)
        {
            ParkingOpenPedidoByPlate = parkingOpenPedidoByPlate;
        }

        public IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate ParkingOpenPedidoByPlate { get; }

        public virtual global::System.Boolean Equals(ParkingOpenPedidoByPlateResult? other)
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

            // The wrapped selection alone decides equality.
            return object.Equals(ParkingOpenPedidoByPlate, other.ParkingOpenPedidoByPlate);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ParkingOpenPedidoByPlateResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Same formula as the rest; for a selection hash h the result is 5 ^ (397 * h).
            hashCode ^= 397 * (ParkingOpenPedidoByPlate?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ParkingOpenSessionsResult
        : global::System.IEquatable<ParkingOpenSessionsResult>
        , IParkingOpenSessionsResult
    {
        /// <summary>
        /// Takes the ParkingOpenSessions selection and exposes it read-only.
        /// </summary>
        public ParkingOpenSessionsResult(IParkingOpenSessions_ParkingOpenSessions parkingOpenSessions)
        {
            ParkingOpenSessions = parkingOpenSessions;
        }

        public IParkingOpenSessions_ParkingOpenSessions ParkingOpenSessions { get; }

        public virtual global::System.Boolean Equals(ParkingOpenSessionsResult? other)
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

            // object.Equals handles a null on either side without throwing.
            return object.Equals(ParkingOpenSessions, other.ParkingOpenSessions);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ParkingOpenSessionsResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // A null selection maps to 0, so a result with no selection hashes to 5.
            hashCode ^= 397 * (ParkingOpenSessions?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ParkingSaveCheckInPhotoResult
        : global::System.IEquatable<ParkingSaveCheckInPhotoResult>
        , IParkingSaveCheckInPhotoResult
    {
        /// <summary>
        /// Wraps the ParkingSaveCheckInPhoto selection as given.
        /// </summary>
        public ParkingSaveCheckInPhotoResult(IParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto parkingSaveCheckInPhoto)
        {
            ParkingSaveCheckInPhoto = parkingSaveCheckInPhoto;
        }

        public IParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto ParkingSaveCheckInPhoto { get; }

        public virtual global::System.Boolean Equals(ParkingSaveCheckInPhotoResult? other)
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

            // Equality is that of the wrapped selection.
            return object.Equals(ParkingSaveCheckInPhoto, other.ParkingSaveCheckInPhoto);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ParkingSaveCheckInPhotoResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Hash comes from the selection, with 0 standing in for null.
            hashCode ^= 397 * (ParkingSaveCheckInPhoto?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class RemoveItemFromOrderResult
        : global::System.IEquatable<RemoveItemFromOrderResult>
        , IRemoveItemFromOrderResult
    {
        /// <summary>
        /// Wraps a plain bool rather than a selection object, so there is no nested data and no
        /// null case.
        /// </summary>
        public RemoveItemFromOrderResult(bool removeItemFromOrder)
        {
            RemoveItemFromOrder = removeItemFromOrder;
        }

        /// <summary>
        /// A value-type property; it can never be null, which is why GetHashCode below calls it
        /// without a null-conditional.
        /// </summary>
        public bool RemoveItemFromOrder { get; }

        public virtual global::System.Boolean Equals(RemoveItemFromOrderResult? other)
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

            // object.Equals boxes both bools and compares their values, so two results holding
            // true are equal.
            return object.Equals(RemoveItemFromOrder, other.RemoveItemFromOrder);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is RemoveItemFromOrderResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // true hashes as 1 and false as 0. Example: true gives 5 ^ 397 = 392, and false gives
            // 5 ^ 0 = 5.
            hashCode ^= 397 * RemoveItemFromOrder.GetHashCode();
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class AddCondicionResult
        : global::System.IEquatable<AddCondicionResult>
        , IAddCondicionResult
    {
        /// <summary>
        /// Holds the AddCondicion selection.
        /// </summary>
        public AddCondicionResult(IAddCondicion_AddCondicion addCondicion)
        {
            AddCondicion = addCondicion;
        }

        public IAddCondicion_AddCondicion AddCondicion { get; }

        public virtual global::System.Boolean Equals(AddCondicionResult? other)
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

            // Equal when the AddCondicion selections are equal, or when both are null.
            return object.Equals(AddCondicion, other.AddCondicion);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is AddCondicionResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Seed 5 combined with 397 times the selection hash.
            hashCode ^= 397 * (AddCondicion?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class OnUbicacionChangedResult
        : global::System.IEquatable<OnUbicacionChangedResult>
        , IOnUbicacionChangedResult
    {
        /// <summary>
        /// Wraps the payload of one OnUbicacionChanged event. The class implements
        /// IOnUbicacionChangedResult, the type OnUbicacionChangedSubscription's executor is typed
        /// to.
        /// </summary>
        public OnUbicacionChangedResult(IOnUbicacionChanged_OnUbicacionChanged onUbicacionChanged)
        {
            OnUbicacionChanged = onUbicacionChanged;
        }

        public IOnUbicacionChanged_OnUbicacionChanged OnUbicacionChanged { get; }

        public virtual global::System.Boolean Equals(OnUbicacionChangedResult? other)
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

            // Compares events by their payloads, so two separately built results with equal
            // payloads count as equal.
            return object.Equals(OnUbicacionChanged, other.OnUbicacionChanged);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is OnUbicacionChangedResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // A null payload gives the seed 5.
            hashCode ^= 397 * (OnUbicacionChanged?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class OnComandaPrintAlertChangedResult
        : global::System.IEquatable<OnComandaPrintAlertChangedResult>
        , IOnComandaPrintAlertChangedResult
    {
        /// <summary>
        /// Wraps one OnComandaPrintAlertChanged payload. The class implements
        /// IOnComandaPrintAlertChangedResult, the type the alert subscription's executor is typed
        /// to.
        /// </summary>
        public OnComandaPrintAlertChangedResult(IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged onComandaPrintAlertChanged)
        {
            OnComandaPrintAlertChanged = onComandaPrintAlertChanged;
        }

        public IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged OnComandaPrintAlertChanged { get; }

        public virtual global::System.Boolean Equals(OnComandaPrintAlertChangedResult? other)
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

            // Equality follows the payload's own Equals.
            return object.Equals(OnComandaPrintAlertChanged, other.OnComandaPrintAlertChanged);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is OnComandaPrintAlertChangedResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Same seed-and-multiplier hash; a payload hash of 1 gives 392.
            hashCode ^= 397 * (OnComandaPrintAlertChanged?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class OnComandaPrintStatusChangedResult
        : global::System.IEquatable<OnComandaPrintStatusChangedResult>
        , IOnComandaPrintStatusChangedResult
    {
        /// <summary>
        /// Holds one OnComandaPrintStatusChanged payload as given.
        /// </summary>
        public OnComandaPrintStatusChangedResult(IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged onComandaPrintStatusChanged)
        {
            OnComandaPrintStatusChanged = onComandaPrintStatusChanged;
        }

        public IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged OnComandaPrintStatusChanged { get; }

        public virtual global::System.Boolean Equals(OnComandaPrintStatusChangedResult? other)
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

            // Two status results are equal when their payloads are.
            return object.Equals(OnComandaPrintStatusChanged, other.OnComandaPrintStatusChanged);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is OnComandaPrintStatusChangedResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Null payload maps to 0, giving 5.
            hashCode ^= 397 * (OnComandaPrintStatusChanged?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class ParkingOpenPedidoByStrIdDocumentoResult
        : global::System.IEquatable<ParkingOpenPedidoByStrIdDocumentoResult>
        , IParkingOpenPedidoByStrIdDocumentoResult
    {
        /// <summary>
        /// Wraps the ParkingOpenPedidoByStrIdDocumento selection without validation.
        /// </summary>
        public ParkingOpenPedidoByStrIdDocumentoResult(IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento parkingOpenPedidoByStrIdDocumento)
        {
            ParkingOpenPedidoByStrIdDocumento = parkingOpenPedidoByStrIdDocumento;
        }

        public IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento ParkingOpenPedidoByStrIdDocumento { get; }

        public virtual global::System.Boolean Equals(ParkingOpenPedidoByStrIdDocumentoResult? other)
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

            // Equality is decided by the wrapped selection alone.
            return object.Equals(ParkingOpenPedidoByStrIdDocumento, other.ParkingOpenPedidoByStrIdDocumento);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is ParkingOpenPedidoByStrIdDocumentoResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // The hash uses only the selection, consistent with Equals.
            hashCode ^= 397 * (ParkingOpenPedidoByStrIdDocumento?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class SetUserPreferenceResult
        : global::System.IEquatable<SetUserPreferenceResult>
        , ISetUserPreferenceResult
    {
        /// <summary>
        /// Holds the ISetUserPreference_SetUserPreference selection, whose value slots are all
        /// nullable.
        /// </summary>
        public SetUserPreferenceResult(ISetUserPreference_SetUserPreference setUserPreference)
        {
            SetUserPreference = setUserPreference;
        }

        public ISetUserPreference_SetUserPreference SetUserPreference { get; }

        public virtual global::System.Boolean Equals(SetUserPreferenceResult? other)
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

            // Equality of the whole result equals equality of that single preference selection.
            return object.Equals(SetUserPreference, other.SetUserPreference);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is SetUserPreferenceResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // A null selection yields 5; otherwise 5 ^ (397 * selection hash).
            hashCode ^= 397 * (SetUserPreference?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class RemoveCondicionFromDetalleResult
        : global::System.IEquatable<RemoveCondicionFromDetalleResult>
        , IRemoveCondicionFromDetalleResult
    {
        /// <summary>
        /// Another bool-only result; the value is stored directly, with no nested selection to
        /// check.
        /// </summary>
        public RemoveCondicionFromDetalleResult(bool removeCondicionFromDetalle)
        {
            RemoveCondicionFromDetalle = removeCondicionFromDetalle;
        }

        /// <summary>
        /// A non-nullable bool, so hashing and equality below never meet null.
        /// </summary>
        public bool RemoveCondicionFromDetalle { get; }

        public virtual global::System.Boolean Equals(RemoveCondicionFromDetalleResult? other)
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

            // Boxed bool comparison, so false equals false and true equals true.
            return object.Equals(RemoveCondicionFromDetalle, other.RemoveCondicionFromDetalle);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is RemoveCondicionFromDetalleResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // false hashes to 5 and true to 392, as in RemoveItemFromOrderResult.
            hashCode ^= 397 * RemoveCondicionFromDetalle.GetHashCode();
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class UpdateCondicionResult
        : global::System.IEquatable<UpdateCondicionResult>
        , IUpdateCondicionResult
    {
        /// <summary>
        /// Wraps IUpdateCondicion_UpdateCondicion, so its validity flag and EstadoValidar are
        /// reached through this property.
        /// </summary>
        public UpdateCondicionResult(IUpdateCondicion_UpdateCondicion updateCondicion)
        {
            UpdateCondicion = updateCondicion;
        }

        public IUpdateCondicion_UpdateCondicion UpdateCondicion { get; }

        public virtual global::System.Boolean Equals(UpdateCondicionResult? other)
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

            // Delegates to the selection's Equals; two null selections are equal.
            return object.Equals(UpdateCondicion, other.UpdateCondicion);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is UpdateCondicionResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Seed 5 XOR 397 times the selection hash, or 5 for null.
            hashCode ^= 397 * (UpdateCondicion?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class RemoveCondicionResult
        : global::System.IEquatable<RemoveCondicionResult>
        , IRemoveCondicionResult
    {
        /// <summary>
        /// Wraps IRemoveCondicion_RemoveCondicion, the removed condition's key, text and validity.
        /// </summary>
        public RemoveCondicionResult(IRemoveCondicion_RemoveCondicion removeCondicion)
        {
            RemoveCondicion = removeCondicion;
        }

        public IRemoveCondicion_RemoveCondicion RemoveCondicion { get; }

        public virtual global::System.Boolean Equals(RemoveCondicionResult? other)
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

            // Equal when the wrapped removal selections are equal.
            return object.Equals(RemoveCondicion, other.RemoveCondicion);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is RemoveCondicionResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // Same hash formula; a selection hash of 2 gives 799.
            hashCode ^= 397 * (RemoveCondicion?.GetHashCode() ?? 0);
            return hashCode;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class AddCondicionToDetalleResult
        : global::System.IEquatable<AddCondicionToDetalleResult>
        , IAddCondicionToDetalleResult
    {
        /// <summary>
        /// Holds the AddCondicionToDetalle selection, unchecked for null.
        /// </summary>
        public AddCondicionToDetalleResult(global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalle_AddCondicionToDetalle addCondicionToDetalle)
        {
            AddCondicionToDetalle = addCondicionToDetalle;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalle_AddCondicionToDetalle AddCondicionToDetalle { get; }

        public virtual global::System.Boolean Equals(AddCondicionToDetalleResult? other)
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

            // The wrapped selection decides equality, as in every other result here.
            return object.Equals(AddCondicionToDetalle, other.AddCondicionToDetalle);
        }

        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is AddCondicionToDetalleResult other && Equals(other);

        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // A null selection contributes 0, so the result hashes to 5.
            hashCode ^= 397 * (AddCondicionToDetalle?.GetHashCode() ?? 0);
            return hashCode;
        }
    }
}
