#pragma warning disable CS1591

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Immutable value record for one table at a location, as returned inside the query's location
    /// field. It implements its own result interface, the interface of the parent field, and the
    /// shared IMesaCore interface, so callers can handle it through any of the three. Two instances
    /// are equal when they have the same runtime type and all 21 values match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas
        , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion
        , global::EvvaRex.UI.Blazor.GraphQL.IMesaCore
    {
        /// <summary>
        /// Takes all 21 values in one call and checks none of them, so any string marked nullable
        /// may come in as null. A caller has to supply every argument, including lock data and
        /// display values, because no overload or default exists.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas(
            int intIdMesa
            , int intIdUbicacion
            , string? strNombreMesa
            , bool bitAbierta
            , bool bitBloqueada
            , bool bitDomicilio
            , bool bitFacturada
            , decimal numIdTercero
            , string? strUsuarioBloquea
            , string? strEstacionBloquea
            , string? strIdBloqueo
            , global::System.DateTimeOffset datFechaUltimoCambio
            , int? intNumeroPersonasReales
            , int? tagEstado
            , int? tagTipoUbicacion
            , bool esSeleccionable
            , string? colorDelModo
            , bool locked
            , string? lockedFor
            , string? lockedFrom
            , string? lockId
            )
        {
            // These assignments are the only place the properties are ever written. Since the
            // values never change afterwards, the hash code computed below stays the same for the
            // object's whole life, so an instance can be used as a dictionary or set key.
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

        public int IntIdMesa { get; }

        public int IntIdUbicacion { get; }

        public string? StrNombreMesa { get; }

        public bool BitAbierta { get; }

        public bool BitBloqueada { get; }

        public bool BitDomicilio { get; }

        public bool BitFacturada { get; }

        /// <summary>
        /// This decimal is compared by its numeric value rather than its stored scale, so 7.0m and
        /// 7.00m count as equal in Equals and produce the same hash.
        /// </summary>
        public decimal NumIdTercero { get; }

        public string? StrUsuarioBloquea { get; }

        public string? StrEstacionBloquea { get; }

        public string? StrIdBloqueo { get; }

        /// <summary>
        /// DateTimeOffset equality compares the UTC instant, so 10:00 at +00:00 and 05:00 at -05:00
        /// are equal here even though their offsets differ.
        /// </summary>
        public global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        /// <summary>
        /// Nullable value properties go through object.Equals after boxing. A nullable with no
        /// value boxes to null, so two empty values compare equal, while an empty value and 0 do
        /// not.
        /// </summary>
        public int? IntNumeroPersonasReales { get; }

        public int? TagEstado { get; }

        public int? TagTipoUbicacion { get; }

        public bool EsSeleccionable { get; }

        public string? ColorDelModo { get; }

        public bool Locked { get; }

        public string? LockedFor { get; }

        public string? LockedFrom { get; }

        public string? LockId { get; }

        /// <summary>
        /// Typed equality: a null argument returns false, the same reference returns true, and a
        /// different runtime type returns false before any field is compared. That last check stops
        /// an instance from being equal to an instance of a derived class, which keeps Equals
        /// symmetric.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas? other)
        {
            if (other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Exact type match, not "is": a subclass with the same field values still counts as
            // different.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The fields are joined with &&, so comparison stops at the first mismatch. Value
            // fields use object.Equals. Each string uses the pattern "both null, or this non-null
            // and equal". Since && binds tighter than ||, the case where this value is null and
            // the other is not falls through to false. String.Equals compares ordinally and is
            // case-sensitive, so "Mesa 1" and "mesa 1" differ.
            return
                global::System.Object.Equals(IntIdMesa, other.IntIdMesa) &&
                global::System.Object.Equals(IntIdUbicacion, other.IntIdUbicacion) &&
                (StrNombreMesa == null && other.StrNombreMesa == null ||
                 StrNombreMesa != null && StrNombreMesa.Equals(other.StrNombreMesa)) &&
                global::System.Object.Equals(BitAbierta, other.BitAbierta) &&
                global::System.Object.Equals(BitBloqueada, other.BitBloqueada) &&
                global::System.Object.Equals(BitDomicilio, other.BitDomicilio) &&
                global::System.Object.Equals(BitFacturada, other.BitFacturada) &&
                global::System.Object.Equals(NumIdTercero, other.NumIdTercero) &&
                (StrUsuarioBloquea == null && other.StrUsuarioBloquea == null ||
                 StrUsuarioBloquea != null && StrUsuarioBloquea.Equals(other.StrUsuarioBloquea)) &&
                (StrEstacionBloquea == null && other.StrEstacionBloquea == null ||
                 StrEstacionBloquea != null && StrEstacionBloquea.Equals(other.StrEstacionBloquea)) &&
                (StrIdBloqueo == null && other.StrIdBloqueo == null ||
                 StrIdBloqueo != null && StrIdBloqueo.Equals(other.StrIdBloqueo)) &&
                DatFechaUltimoCambio.Equals(other.DatFechaUltimoCambio) &&
                global::System.Object.Equals(IntNumeroPersonasReales, other.IntNumeroPersonasReales) &&
                global::System.Object.Equals(TagEstado, other.TagEstado) &&
                global::System.Object.Equals(TagTipoUbicacion, other.TagTipoUbicacion) &&
                global::System.Object.Equals(EsSeleccionable, other.EsSeleccionable) &&
                (ColorDelModo == null && other.ColorDelModo == null ||
                 ColorDelModo != null && ColorDelModo.Equals(other.ColorDelModo)) &&
                global::System.Object.Equals(Locked, other.Locked) &&
                (LockedFor == null && other.LockedFor == null ||
                 LockedFor != null && LockedFor.Equals(other.LockedFor)) &&
                (LockedFrom == null && other.LockedFrom == null ||
                 LockedFrom != null && LockedFrom.Equals(other.LockedFrom)) &&
                (LockId == null && other.LockId == null ||
                 LockId != null && LockId.Equals(other.LockId));
        }

        /// <summary>
        /// Object overload. It repeats the null, reference and type checks, so the cast on its last
        /// line cannot fail, then delegates to the typed Equals above.
        /// </summary>
        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas)obj);
        }

        /// <summary>
        /// Combines every field into one int by XOR-ing in 397 times each field's hash, starting
        /// from 5. Fields that are equal under Equals give equal hashes, which keeps the contract
        /// that equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // The unchecked block lets 397 times a large hash wrap around instead of throwing
            // OverflowException when the project compiles with overflow checking on.
            unchecked
            {
                int hash = 5;
                // Worked case: an int hashes to itself, so IntIdMesa = 2 gives 397 * 2 = 794, and
                // 5 ^ 794 = 799. Since XOR is order-independent, two int fields holding the same
                // value cancel each other out of the result.
                hash ^= 397 * IntIdMesa.GetHashCode();
                hash ^= 397 * IntIdUbicacion.GetHashCode();
                // Null strings are skipped, which has the same effect as XOR-ing 0. Both-null
                // fields therefore leave the hash unchanged on both sides, matching the both-null
                // branch of Equals.
                if (StrNombreMesa != null)
                {
                    hash ^= 397 * StrNombreMesa.GetHashCode();
                }

                // A bool hashes to 1 for true and 0 for false, so a false flag contributes 397 * 0
                // = 0 and leaves the hash unchanged, while a true flag flips it by 397.
                hash ^= 397 * BitAbierta.GetHashCode();
                hash ^= 397 * BitBloqueada.GetHashCode();
                hash ^= 397 * BitDomicilio.GetHashCode();
                hash ^= 397 * BitFacturada.GetHashCode();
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

                hash ^= 397 * DatFechaUltimoCambio.GetHashCode();
                // The null check skips an empty nullable. When the value is present,
                // Nullable.GetHashCode returns the hash of the underlying int.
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

                // The result is only for grouping in hash-based collections. Different objects may
                // share a hash, so Equals still decides identity.
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Immutable document model returned in the query's Pedidos field. Besides scalar identifiers
    /// it holds three child objects and two lists, and its equality and hash both reach into those
    /// children.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel
        , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos
        , global::EvvaRex.UI.Blazor.GraphQL.IDocModelCore
    {
        /// <summary>
        /// Takes the children as interface types, so any implementation of each interface can be
        /// passed in. Nothing here rejects a null child or a null list; the Equals and GetHashCode
        /// below handle nulls for them.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel(
            string? idDoc
            , int idUbicacion
            , decimal personId
            , global::EvvaRex.UI.Blazor.GraphQL.Modules module
            , bool isValid
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar estadoValidar
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo docInfo
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux encAux
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> movimientoCaja
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> detalle
            )
        {
            // The list references are stored as given. The read-only interface only limits this
            // class's own view of them.
            IdDoc = idDoc;
            IdUbicacion = idUbicacion;
            PersonId = personId;
            Module = module;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            DocInfo = docInfo;
            EncAux = encAux;
            MovimientoCaja = movimientoCaja;
            Detalle = detalle;
        }

        public string? IdDoc { get; }

        public int IdUbicacion { get; }

        public decimal PersonId { get; }

        /// <summary>
        /// An enum compares and hashes by its underlying value, so Module.Equals and
        /// Module.GetHashCode need no null handling.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        public bool IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }

        /// <summary>
        /// Same order of checks as the other Equals methods: null, then reference, then exact
        /// runtime type, then field by field.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel? other)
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

            // Child objects are compared with their own Equals, so two models built from separate
            // but equal children still match. The two lists go to StrawberryShake's
            // ComparisonHelper.SequenceEqual, which compares their elements instead of the list
            // references.
            return
                (IdDoc == null && other.IdDoc == null ||
                 IdDoc != null && IdDoc.Equals(other.IdDoc)) &&
                global::System.Object.Equals(IdUbicacion, other.IdUbicacion) &&
                global::System.Object.Equals(PersonId, other.PersonId) &&
                Module.Equals(other.Module) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar == null && other.EstadoValidar == null ||
                 EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar)) &&
                (DocInfo == null && other.DocInfo == null ||
                 DocInfo != null && DocInfo.Equals(other.DocInfo)) &&
                (EncAux == null && other.EncAux == null ||
                 EncAux != null && EncAux.Equals(other.EncAux)) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(MovimientoCaja, other.MovimientoCaja) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Detalle, other.Detalle);
        }

        public override bool Equals(object? obj)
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

            // The type check just above guarantees this cast succeeds.
            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel)obj);
        }

        /// <summary>
        /// Hashes the scalars and children as in the table record, then XORs in the hash of each
        /// non-null list element.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if (IdDoc != null)
                {
                    hash ^= 397 * IdDoc.GetHashCode();
                }

                hash ^= 397 * IdUbicacion.GetHashCode();
                hash ^= 397 * PersonId.GetHashCode();
                hash ^= 397 * Module.GetHashCode();
                hash ^= 397 * IsValid.GetHashCode();
                if (EstadoValidar != null)
                {
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }

                if (DocInfo != null)
                {
                    hash ^= 397 * DocInfo.GetHashCode();
                }

                if (EncAux != null)
                {
                    hash ^= 397 * EncAux.GetHashCode();
                }

                // A null list and an empty list both add nothing, so they hash alike. Because XOR
                // cancels repeats, a list holding two equal elements also hashes like an empty
                // one: e.g. h ^ (397*x) ^ (397*x) = h.
                if (MovimientoCaja != null)
                {
                    // The enumerator is walked directly. It reads the whole list each time
                    // GetHashCode is called, so hashing cost grows with the number of movements
                    // and detail lines.
                    var enumerator_MovimientoCaja = MovimientoCaja.GetEnumerator();
                    while (enumerator_MovimientoCaja.MoveNext())
                    {
                        var element_MovimientoCaja = enumerator_MovimientoCaja.Current;
                        // Null elements are skipped and so contribute nothing, the same as if they
                        // were absent from the hash.
                        if (element_MovimientoCaja != null)
                        {
                            hash ^= 397 * element_MovimientoCaja.GetHashCode();
                        }
                    }
                }

                // Same list handling as above for the detail lines, including the cancellation of
                // duplicate elements.
                if (Detalle != null)
                {
                    var enumerator_Detalle = Detalle.GetEnumerator();
                    while (enumerator_Detalle.MoveNext())
                    {
                        var element_Detalle = enumerator_Detalle.Current;
                        if (element_Detalle != null)
                        {
                            hash ^= 397 * element_Detalle.GetHashCode();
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
    /// <summary>
    /// Immutable document model for the query's Facturas field. It has the same ten values and the
    /// same equality and hashing as the Pedidos model, but it is a separate type, so a Facturas
    /// instance never equals a Pedidos instance even when every value matches.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class
        GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel
        , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Facturas
        , global::EvvaRex.UI.Blazor.GraphQL.IDocModelCore
    {
        /// <summary>
        /// Its child and list parameters use the Pedidos_ nested interfaces, so both document
        /// fields share one set of nested result types. Code that reads the state, header or lines
        /// can therefore serve either field.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel(
            string? idDoc
            , int idUbicacion
            , decimal personId
            , global::EvvaRex.UI.Blazor.GraphQL.Modules module
            , bool isValid
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar estadoValidar
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo docInfo
            , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux encAux
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> movimientoCaja
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> detalle
            )
        {
            IdDoc = idDoc;
            IdUbicacion = idUbicacion;
            PersonId = personId;
            Module = module;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            DocInfo = docInfo;
            EncAux = encAux;
            MovimientoCaja = movimientoCaja;
            // As with the Pedidos model, these are the only writes, so the object's equality and
            // hash never change.
            Detalle = detalle;
        }

        public string? IdDoc { get; }

        public int IdUbicacion { get; }

        public decimal PersonId { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        public bool IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }

        /// <summary>
        /// Null, same reference, or a different runtime type are each decided before any field is
        /// read.
        /// </summary>
        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel? other)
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

            // Scalars use object.Equals, children their own Equals, and the two lists
            // StrawberryShake's sequence helper. Reordering these terms changes only which
            // mismatch stops the comparison, not the result.
            return
                (IdDoc == null && other.IdDoc == null ||
                 IdDoc != null && IdDoc.Equals(other.IdDoc)) &&
                global::System.Object.Equals(IdUbicacion, other.IdUbicacion) &&
                global::System.Object.Equals(PersonId, other.PersonId) &&
                Module.Equals(other.Module) &&
                global::System.Object.Equals(IsValid, other.IsValid) &&
                (EstadoValidar == null && other.EstadoValidar == null ||
                 EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar)) &&
                (DocInfo == null && other.DocInfo == null ||
                 DocInfo != null && DocInfo.Equals(other.DocInfo)) &&
                (EncAux == null && other.EncAux == null ||
                 EncAux != null && EncAux.Equals(other.EncAux)) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(MovimientoCaja, other.MovimientoCaja) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Detalle, other.Detalle);
        }

        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel)obj);
        }

        /// <summary>
        /// Uses the same seed 5 and the same multiplier 397 as every other type here. The Facturas
        /// and Pedidos models with equal values therefore produce the same hash, and only Equals
        /// tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if (IdDoc != null)
                {
                    hash ^= 397 * IdDoc.GetHashCode();
                }

                hash ^= 397 * IdUbicacion.GetHashCode();
                hash ^= 397 * PersonId.GetHashCode();
                hash ^= 397 * Module.GetHashCode();
                hash ^= 397 * IsValid.GetHashCode();
                if (EstadoValidar != null)
                {
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }

                if (DocInfo != null)
                {
                    hash ^= 397 * DocInfo.GetHashCode();
                }

                if (EncAux != null)
                {
                    hash ^= 397 * EncAux.GetHashCode();
                }

                // Empty and null lists add nothing, and null elements are skipped, mirroring the
                // Pedidos model.
                if (MovimientoCaja != null)
                {
                    var enumerator_MovimientoCaja = MovimientoCaja.GetEnumerator();
                    while (enumerator_MovimientoCaja.MoveNext())
                    {
                        var element_MovimientoCaja = enumerator_MovimientoCaja.Current;
                        if (element_MovimientoCaja != null)
                        {
                            hash ^= 397 * element_MovimientoCaja.GetHashCode();
                        }
                    }
                }

                if (Detalle != null)
                {
                    var enumerator_Detalle = Detalle.GetEnumerator();
                    while (enumerator_Detalle.MoveNext())
                    {
                        var element_Detalle = enumerator_Detalle.Current;
                        if (element_Detalle != null)
                        {
                            hash ^= 397 * element_Detalle.GetHashCode();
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
    /// <summary>
    /// Validation result object used as the EstadoValidar child of both document models. It pairs a
    /// validity flag with an optional list of inconsistency entries, and also implements the shared
    /// IEstadoResult interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso
        , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar
        , global::EvvaRex.UI.Blazor.GraphQL.IEstadoResult
    {
        /// <summary>
        /// The inconsistency list is declared nullable and may be omitted entirely, separately from
        /// whether IsValid is true.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso(
            bool isValid
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? listaInconsistencias
            )
        {
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        /// <summary>
        /// A null list here and an empty list hash the same, since both add nothing in GetHashCode.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }

        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso? other)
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

            // Equal only when the flags match and the sequence helper finds the two inconsistency
            // lists equal.
            return
                global::System.Object.Equals(IsValid, other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso)obj);
        }

        /// <summary>
        /// With IsValid false and no list, the hash is just the seed: 5 ^ (397 * 0) = 5. With
        /// IsValid true and no list it is 5 ^ 397 = 392.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                // Each non-null entry is XOR-ed in, so the order of entries does not affect the
                // hash, and a pair of equal entries cancels out.
                if (ListaInconsistencias != null)
                {
                    var enumerator_ListaInconsistencias = ListaInconsistencias.GetEnumerator();
                    while (enumerator_ListaInconsistencias.MoveNext())
                    {
                        var element_ListaInconsistencias = enumerator_ListaInconsistencias.Current;
                        if (element_ListaInconsistencias != null)
                        {
                            hash ^= 397 * element_ListaInconsistencias.GetHashCode();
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
    /// <summary>
    /// Document header object used as the DocInfo child of both document models. It carries the
    /// document identifier, a flag, an optional date, a decimal document number and an optional
    /// ticket list, and also implements the shared document-header core interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
        , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo
        , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_MovimientoDocumentosFacturacion_EncCore
    {
        /// <summary>
        /// The date and ticket list are optional and may be passed as null. The decimal number and
        /// the flag are always required.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(
            string? strIdDocumento
            , bool esDummie
            , global::System.DateTimeOffset? datFechaDocumento
            , decimal numDocumentonumero
            , global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? tickets
            )
        {
            StrIdDocumento = strIdDocumento;
            EsDummie = esDummie;
            DatFechaDocumento = datFechaDocumento;
            NumDocumentonumero = numDocumentonumero;
            Tickets = tickets;
        }

        public string? StrIdDocumento { get; }

        public bool EsDummie { get; }

        /// <summary>
        /// An empty date is distinct from any real date in Equals, and it is skipped in the hash.
        /// </summary>
        public global::System.DateTimeOffset? DatFechaDocumento { get; }

        public decimal NumDocumentonumero { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }

        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc? other)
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

            // The date term is true when both dates are empty, or when this date has a value that
            // Nullable.Equals finds equal to the other. Per DateTimeOffset rules, the same instant
            // written with different offsets counts as equal.
            return
                (StrIdDocumento == null && other.StrIdDocumento == null ||
                 StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                global::System.Object.Equals(EsDummie, other.EsDummie) &&
                (!DatFechaDocumento.HasValue && !other.DatFechaDocumento.HasValue ||
                 DatFechaDocumento.HasValue && DatFechaDocumento.Equals(other.DatFechaDocumento)) &&
                global::System.Object.Equals(NumDocumentonumero, other.NumDocumentonumero) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Tickets, other.Tickets);
        }

        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if (StrIdDocumento != null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }

                hash ^= 397 * EsDummie.GetHashCode();
                // The null check skips an empty date. A present date hashes through its UTC
                // instant, which matches how Equals compares dates.
                if (DatFechaDocumento != null)
                {
                    hash ^= 397 * DatFechaDocumento.GetHashCode();
                }

                // Decimal hashing follows numeric value, so 100m and 100.0m add the same amount
                // here.
                hash ^= 397 * NumDocumentonumero.GetHashCode();
                // Tickets are folded in one by one, with nulls skipped. A null ticket list and an
                // empty one hash alike.
                if (Tickets != null)
                {
                    var enumerator_Tickets = Tickets.GetEnumerator();
                    while (enumerator_Tickets.MoveNext())
                    {
                        var element_Tickets = enumerator_Tickets.Current;
                        if (element_Tickets != null)
                        {
                            hash ^= 397 * element_Tickets.GetHashCode();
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
    /// <summary>
    /// Order header object used as the EncAux child of both document models. It holds four small
    /// values (two required ints, an optional short and a flag) and implements the shared
    /// order-header core interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
        , global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux
        , global::EvvaRex.UI.Blazor.GraphQL.IMerlin_MovimientoDocumentos_Pedidos_EncCore
    {
        /// <summary>
        /// Only the order-state value is nullable. The other three are required, and all are stored
        /// without checks.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(
            int intIdModeloCaptura
            , short? intIdEstadoPedido
            , int idFlujoDetalle
            , bool aprobado
            )
        {
            IntIdModeloCaptura = intIdModeloCaptura;
            IntIdEstadoPedido = intIdEstadoPedido;
            IdFlujoDetalle = idFlujoDetalle;
            Aprobado = aprobado;
        }

        public int IntIdModeloCaptura { get; }

        public short? IntIdEstadoPedido { get; }

        public int IdFlujoDetalle { get; }

        public bool Aprobado { get; }

        public virtual bool Equals(GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc? other)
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

            // All four terms use object.Equals. For the short? this boxes an empty value to null,
            // so two empty states are equal and an empty state differs from 0.
            return
                global::System.Object.Equals(IntIdModeloCaptura, other.IntIdModeloCaptura) &&
                global::System.Object.Equals(IntIdEstadoPedido, other.IntIdEstadoPedido) &&
                global::System.Object.Equals(IdFlujoDetalle, other.IdFlujoDetalle) &&
                global::System.Object.Equals(Aprobado, other.Aprobado);
        }

        public override bool Equals(object? obj)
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

            return Equals((GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc)obj);
        }

        /// <summary>
        /// Small-object case of the same hash scheme. E.g. IntIdModeloCaptura = 1, IdFlujoDetalle =
        /// 1, no state and Aprobado false gives 5 ^ 397 ^ 397 ^ 0 = 5, because the two equal ints
        /// cancel.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * IntIdModeloCaptura.GetHashCode();
                // An empty state is skipped. A present short hashes to a value derived from the
                // short itself, multiplied by 397.
                if (IntIdEstadoPedido != null)
                {
                    hash ^= 397 * IntIdEstadoPedido.GetHashCode();
                }

                hash ^= 397 * IdFlujoDetalle.GetHashCode();
                // A true flag flips the hash by 397 and a false flag leaves it unchanged.
                hash ^= 397 * Aprobado.GetHashCode();
                return hash;
            }
        }
    }
}
