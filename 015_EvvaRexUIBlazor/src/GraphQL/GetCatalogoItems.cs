/*
 * Holds the result of the GetCatalogoItems query as immutable objects. One catalog container
 * carries a validity flag, five optional single objects and twelve read-only lists, and the file
 * also defines a process-state object and a product-line record. Each type receives all of its
 * values through its constructor and exposes them as get-only properties, so an instance never
 * changes after it is built. Equals(object) funnels into a typed Equals, which requires the exact
 * same runtime type and then compares every property. GetHashCode folds each non-null property
 * into an XOR accumulator, so equal instances hash alike. Nested values are held as interfaces, so
 * their own Equals and GetHashCode decide how deep a comparison goes.
 */
#pragma warning disable CS1591

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class GetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux>, IGetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux
    {
        /// <summary>
        /// Takes every property value at once and assigns each one to its get-only property.
        /// Nothing is validated or copied, so a null passed for a list typed as non-nullable is
        /// stored as given, which is why GetHashCode tests each list for null before iterating it.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux(bool isValid, EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadoValidar? estadoValidar, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas> lineas, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos> grupos, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items> items, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem> tagsXItem, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags> tags, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones> condiciones, EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Permisos? permisos, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos> tiempos, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones> ubicaciones, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago> mediosPago, EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_InfoEmpresa? infoEmpresa, EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PrintingData? printingData, EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PosPrintingParams? posPrintingParams, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones> todasLasCondiciones, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones> estadisticasCondiciones, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas> estadisticasVentas)
        {
            this.IsValid = isValid;
            this.EstadoValidar = estadoValidar;
            this.Lineas = lineas;
            this.Grupos = grupos;
            this.Items = items;
            this.TagsXItem = tagsXItem;
            this.Tags = tags;
            this.Condiciones = condiciones;
            this.Permisos = permisos;
            this.Tiempos = tiempos;
            this.Ubicaciones = ubicaciones;
            this.MediosPago = mediosPago;
            this.InfoEmpresa = infoEmpresa;
            this.PrintingData = printingData;
            this.PosPrintingParams = posPrintingParams;
            this.TodasLasCondiciones = todasLasCondiciones;
            this.EstadisticasCondiciones = estadisticasCondiciones;
            this.EstadisticasVentas = estadisticasVentas;
        }

        /// <summary>
        /// Feeds both Equals and GetHashCode; false hashes to 0 and leaves the hash seed unchanged,
        /// while true hashes to 1.
        /// </summary>
        public bool IsValid { get; }

        /// <summary>
        /// Optional single object; when it is absent, Equals requires the other instance to lack it
        /// too, and GetHashCode skips it.
        /// </summary>
        public EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadoValidar? EstadoValidar { get; }

        /// <summary>
        /// Lists are exposed as IReadOnlyList of interface types, so this class only reads them and
        /// leaves element equality to each element's concrete type.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas> Lineas { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos> Grupos { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items> Items { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem> TagsXItem { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags> Tags { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones> Condiciones { get; }

        /// <summary>
        /// Permisos, InfoEmpresa, PrintingData and PosPrintingParams follow the same nullable
        /// single-object pattern as EstadoValidar, while every other property apart from IsValid is
        /// a list.
        /// </summary>
        public EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Permisos? Permisos { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos> Tiempos { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones> Ubicaciones { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago> MediosPago { get; }

        public EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_InfoEmpresa? InfoEmpresa { get; }

        public EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PrintingData? PrintingData { get; }

        public EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PosPrintingParams? PosPrintingParams { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones> TodasLasCondiciones { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones> EstadisticasCondiciones { get; }

        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas> EstadisticasVentas { get; }

        /// <summary>
        /// Being virtual, this method can be overridden by a derived type, but the runtime type
        /// check below still makes a base instance and a derived instance unequal even when every
        /// property matches.
        /// </summary>
        public virtual bool Equals(GetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux? other)
        {
            // A null argument is never equal. This also covers Equals(object) when the argument is
            // of another type, because the as cast yields null.
            if (other is null)
            {
                return false;
            }

            // The same reference short-circuits to true before any property is touched, which
            // skips all list comparisons for self-comparison.
            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires an exact runtime type match rather than mere assignability, which keeps
            // equality symmetric between this class and any derived class.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Properties are joined with &&, so comparison stops at the first mismatch. Nullable
            // objects are equal when both are null or when this side's value reports it equals the
            // other's. Lists go through StrawberryShake's ComparisonHelper.SequenceEqual instead
            // of a reference check, so two separately built lists can still match.
            return IsValid.Equals(other.IsValid) &&
                ((EstadoValidar == null && other.EstadoValidar == null) || (EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar))) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Lineas, other.Lineas) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Grupos, other.Grupos) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Items, other.Items) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(TagsXItem, other.TagsXItem) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Tags, other.Tags) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Condiciones, other.Condiciones) &&
                ((Permisos == null && other.Permisos == null) || (Permisos != null && Permisos.Equals(other.Permisos))) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Tiempos, other.Tiempos) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Ubicaciones, other.Ubicaciones) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(MediosPago, other.MediosPago) &&
                ((InfoEmpresa == null && other.InfoEmpresa == null) || (InfoEmpresa != null && InfoEmpresa.Equals(other.InfoEmpresa))) &&
                ((PrintingData == null && other.PrintingData == null) || (PrintingData != null && PrintingData.Equals(other.PrintingData))) &&
                ((PosPrintingParams == null && other.PosPrintingParams == null) || (PosPrintingParams != null && PosPrintingParams.Equals(other.PosPrintingParams))) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(TodasLasCondiciones, other.TodasLasCondiciones) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(EstadisticasCondiciones, other.EstadisticasCondiciones) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(EstadisticasVentas, other.EstadisticasVentas);
        }

        /// <summary>
        /// The as cast turns null or an object of any other type into null, which the typed
        /// overload rejects.
        /// </summary>
        public override bool Equals(object? obj)
            => Equals(obj as GetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux);

        /// <summary>
        /// Builds a hash that agrees with Equals: only compared properties feed in, each non-null
        /// value is multiplied by 397 and XORed into an accumulator seeded with 5, and null values
        /// and null list elements are skipped.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets 397 times a large member hash wrap around instead of throwing when
            // the project compiles with overflow checking on.
            unchecked
            {
                int hash = 5;
                // Worked example: IsValid true hashes to 1, so hash becomes 5 ^ 397 = 392; false
                // hashes to 0 and leaves hash at 5.
                hash ^= 397 * IsValid.GetHashCode();
                if (EstadoValidar is not null)
                {
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }

                // Each list element is folded in with the same XOR step. Because XOR is
                // commutative, the result does not depend on element order: elements hashing to a
                // and b give 397a ^ 397b either way. Two equal elements in one list cancel out,
                // since h ^ h = 0.
                if (Lineas is not null)
                {
                    foreach (var item in Lineas)
                    {
                        // Null elements are skipped rather than dereferenced, so a list containing
                        // nulls hashes the same as that list without them.
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (Grupos is not null)
                {
                    foreach (var item in Grupos)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (Items is not null)
                {
                    foreach (var item in Items)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (TagsXItem is not null)
                {
                    foreach (var item in TagsXItem)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (Tags is not null)
                {
                    foreach (var item in Tags)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (Condiciones is not null)
                {
                    foreach (var item in Condiciones)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                // Each single nullable object contributes one XOR step, exactly as EstadoValidar
                // does.
                if (Permisos is not null)
                {
                    hash ^= 397 * Permisos.GetHashCode();
                }

                if (Tiempos is not null)
                {
                    foreach (var item in Tiempos)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (Ubicaciones is not null)
                {
                    foreach (var item in Ubicaciones)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (MediosPago is not null)
                {
                    foreach (var item in MediosPago)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (InfoEmpresa is not null)
                {
                    hash ^= 397 * InfoEmpresa.GetHashCode();
                }

                if (PrintingData is not null)
                {
                    hash ^= 397 * PrintingData.GetHashCode();
                }

                if (PosPrintingParams is not null)
                {
                    hash ^= 397 * PosPrintingParams.GetHashCode();
                }

                // Members are folded in declaration order, but since every step is an XOR, the
                // order of these blocks does not change the final value.
                if (TodasLasCondiciones is not null)
                {
                    foreach (var item in TodasLasCondiciones)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (EstadisticasCondiciones is not null)
                {
                    foreach (var item in EstadisticasCondiciones)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                if (EstadisticasVentas is not null)
                {
                    foreach (var item in EstadisticasVentas)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }

                // The hash is not cached, so every call walks all twelve lists again, and the cost
                // grows with the total number of list elements.
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class GetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso>, IGetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Stores a validity flag and the list of inconsistencies without checks. The list elements
        /// are typed by the GetDetalleUbicacion inconsistency interface, which the GetOrderById
        /// state type in this document uses as well.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso(bool isValid, global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> listaInconsistencias)
        {
            this.IsValid = isValid;
            this.ListaInconsistencias = listaInconsistencias;
        }

        public bool IsValid { get; }

        /// <summary>
        /// Typed as non-nullable, yet GetHashCode still checks it for null because the constructor
        /// does not.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }

        public virtual bool Equals(GetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso? other)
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

            // Equal only when the flags match and the two inconsistency lists compare equal
            // through the StrawberryShake sequence helper.
            return IsValid.Equals(other.IsValid) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListaInconsistencias, other.ListaInconsistencias);
        }

        public override bool Equals(object? obj)
            => Equals(obj as GetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso);

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same seed-and-XOR scheme as the catalog type: with IsValid false and an
                // empty list, the hash stays 5.
                int hash = 5;
                hash ^= 397 * IsValid.GetHashCode();
                if (ListaInconsistencias is not null)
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

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class GetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas : global::System.IEquatable<GetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas>, IGetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas
    {
        /// <summary>
        /// Stores the seven values of a product line unchanged. The two identifiers are decimal
        /// rather than integer, and only StrRGB_BR and StrLinkImagen are declared nullable.
        /// </summary>
        public GetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas(decimal numIdClaseProducto, decimal numIdLineaProducto, string strCodigoLinea, string strDescripcion, bool bitIncluir_BR, string? strRGB_BR, string? strLinkImagen)
        {
            this.NumIdClaseProducto = numIdClaseProducto;
            this.NumIdLineaProducto = numIdLineaProducto;
            this.StrCodigoLinea = strCodigoLinea;
            this.StrDescripcion = strDescripcion;
            this.BitIncluir_BR = bitIncluir_BR;
            this.StrRGB_BR = strRGB_BR;
            this.StrLinkImagen = strLinkImagen;
        }

        /// <summary>
        /// Decimal identifiers compare by numeric value, so 12 and 12.0 are equal and hash alike.
        /// </summary>
        public decimal NumIdClaseProducto { get; }

        public decimal NumIdLineaProducto { get; }

        public string StrCodigoLinea { get; }

        public string StrDescripcion { get; }

        public bool BitIncluir_BR { get; }

        public string? StrRGB_BR { get; }

        public string? StrLinkImagen { get; }

        /// <summary>
        /// Follows the same type-checked pattern as the other classes: null gives false, the same
        /// reference gives true, a different runtime type gives false, and only then are fields
        /// compared.
        /// </summary>
        public virtual bool Equals(GetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas? other)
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

            // Strings compare with string.Equals, which is ordinal and case-sensitive, so codes
            // that differ only in letter case are different lines. The null pairs also cover
            // StrCodigoLinea and StrDescripcion even though both are declared non-nullable.
            return NumIdClaseProducto.Equals(other.NumIdClaseProducto) &&
                NumIdLineaProducto.Equals(other.NumIdLineaProducto) &&
                ((StrCodigoLinea == null && other.StrCodigoLinea == null) || (StrCodigoLinea != null && StrCodigoLinea.Equals(other.StrCodigoLinea))) &&
                ((StrDescripcion == null && other.StrDescripcion == null) || (StrDescripcion != null && StrDescripcion.Equals(other.StrDescripcion))) &&
                BitIncluir_BR.Equals(other.BitIncluir_BR) &&
                ((StrRGB_BR == null && other.StrRGB_BR == null) || (StrRGB_BR != null && StrRGB_BR.Equals(other.StrRGB_BR))) &&
                ((StrLinkImagen == null && other.StrLinkImagen == null) || (StrLinkImagen != null && StrLinkImagen.Equals(other.StrLinkImagen)));
        }

        public override bool Equals(object? obj)
            => Equals(obj as GetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                // Both identifiers feed the hash unconditionally because decimal cannot be null.
                hash ^= 397 * NumIdClaseProducto.GetHashCode();
                hash ^= 397 * NumIdLineaProducto.GetHashCode();
                if (StrCodigoLinea is not null)
                {
                    // String hash codes are randomized per process in .NET, so these hashes differ
                    // between runs and should not be stored.
                    hash ^= 397 * StrCodigoLinea.GetHashCode();
                }

                if (StrDescripcion is not null)
                {
                    hash ^= 397 * StrDescripcion.GetHashCode();
                }

                // XORs 397 in when the flag is true and leaves the hash unchanged when it is
                // false.
                hash ^= 397 * BitIncluir_BR.GetHashCode();
                if (StrRGB_BR is not null)
                {
                    hash ^= 397 * StrRGB_BR.GetHashCode();
                }

                if (StrLinkImagen is not null)
                {
                    hash ^= 397 * StrLinkImagen.GetHashCode();
                }

                return hash;
            }
        }
    }
}
