using System;
using System.Collections.Generic;
using EvvaRex.UI.Blazor.GraphQL;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddItemToOrderResult
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrderResult>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderResult
    {
        public AddItemToOrderResult(global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder addItemToOrder)
        {
            AddItemToOrder = addItemToOrder;
        }
        public global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder AddItemToOrder { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrderResult? other)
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

            return
                AddItemToOrder.Equals(other.AddItemToOrder);
        }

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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrderResult)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * AddItemToOrder.GetHashCode();
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddItemToOrder_AddItemToOrder_DocumentoDetalleBase
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DocumentoDetalleBase>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_DocumentoDetalleBase
    {
        public AddItemToOrder_AddItemToOrder_DocumentoDetalleBase(
            decimal numIdTransaccion,
            string strIdDocumento,
            decimal numIdConcepto,
            decimal? numIdtransaccionParent,
            string strDescripcionConcepto,
            string strObservacionConcepto,
            decimal? numCantidadDigitada,
            decimal numCantidad,
            int? intIdGrupoCondiciones,
            bool bitPermiteDesctoComercial,
            bool bitDescuentoComercialManual,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> detalleProduccion,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> condiciones,
            bool isValid,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar estadoValidar)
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
        public decimal NumIdTransaccion { get; }

        public string StrIdDocumento { get; }

        public decimal NumIdConcepto { get; }

        public decimal? NumIdtransaccionParent { get; }

        public string StrDescripcionConcepto { get; }

        public string StrObservacionConcepto { get; }

        public decimal? NumCantidadDigitada { get; }

        public decimal NumCantidad { get; }

        public int? IntIdGrupoCondiciones { get; }

        public bool BitPermiteDesctoComercial { get; }

        public bool BitDescuentoComercialManual { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> DetalleProduccion { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> Condiciones { get; }

        public bool IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DocumentoDetalleBase? other)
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

            return
                NumIdTransaccion.Equals(other.NumIdTransaccion) &&
                ((StrIdDocumento == null && other.StrIdDocumento == null) ||
                StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                NumIdConcepto.Equals(other.NumIdConcepto) &&
                NumIdtransaccionParent.Equals(other.NumIdtransaccionParent) &&
                ((StrDescripcionConcepto == null && other.StrDescripcionConcepto == null) ||
                StrDescripcionConcepto != null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto)) &&
                ((StrObservacionConcepto == null && other.StrObservacionConcepto == null) ||
                StrObservacionConcepto != null && StrObservacionConcepto.Equals(other.StrObservacionConcepto)) &&
                NumCantidadDigitada.Equals(other.NumCantidadDigitada) &&
                NumCantidad.Equals(other.NumCantidad) &&
                IntIdGrupoCondiciones.Equals(other.IntIdGrupoCondiciones) &&
                BitPermiteDesctoComercial.Equals(other.BitPermiteDesctoComercial) &&
                BitDescuentoComercialManual.Equals(other.BitDescuentoComercialManual) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(DetalleProduccion, other.DetalleProduccion) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Condiciones, other.Condiciones) &&
                IsValid.Equals(other.IsValid) &&
                ((EstadoValidar == null && other.EstadoValidar == null) ||
                EstadoValidar != null && EstadoValidar.Equals(other.EstadoValidar));
        }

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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DocumentoDetalleBase)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * NumIdTransaccion.GetHashCode();
                if(StrIdDocumento is not null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }
                hash ^= 397 * NumIdConcepto.GetHashCode();
                if(NumIdtransaccionParent is not null)
                {
                    hash ^= 397 * NumIdtransaccionParent.GetHashCode();
                }
                if(StrDescripcionConcepto is not null)
                {
                    hash ^= 397 * StrDescripcionConcepto.GetHashCode();
                }
                if(StrObservacionConcepto is not null)
                {
                    hash ^= 397 * StrObservacionConcepto.GetHashCode();
                }
                if(NumCantidadDigitada is not null)
                {
                    hash ^= 397 * NumCantidadDigitada.GetHashCode();
                }
                hash ^= 397 * NumCantidad.GetHashCode();
                if(IntIdGrupoCondiciones is not null)
                {
                    hash ^= 397 * IntIdGrupoCondiciones.GetHashCode();
                }
                hash ^= 397 * BitPermiteDesctoComercial.GetHashCode();
                hash ^= 397 * BitDescuentoComercialManual.GetHashCode();
                if(DetalleProduccion is not null)
                {
                    foreach (var item in DetalleProduccion)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }
                if(Condiciones is not null)
                {
                    foreach (var item in Condiciones)
                    {
                        if (item is not null)
                        {
                            hash ^= 397 * item.GetHashCode();
                        }
                    }
                }
                hash ^= 397 * IsValid.GetHashCode();
                if(EstadoValidar is not null)
                {
                    hash ^= 397 * EstadoValidar.GetHashCode();
                }
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddItemToOrder_AddItemToOrder_DetalleProduccion_DocumentoDetalleBaseProduccion
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DetalleProduccion_DocumentoDetalleBaseProduccion>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_DetalleProduccion_DocumentoDetalleBaseProduccion
    {
        public AddItemToOrder_AddItemToOrder_DetalleProduccion_DocumentoDetalleBaseProduccion(
            decimal numIdTransaccion,
            decimal numIdConcepto,
            decimal numIdConceptoMaterial,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial itemMaterial,
            int intIdUmConsumoEstandar,
            string idProduccion,
            int intIdBodega,
            string strIdDocumento,
            decimal idFichatecnica)
        {
            NumIdTransaccion = numIdTransaccion;
            NumIdConcepto = numIdConcepto;
            NumIdConceptoMaterial = numIdConceptoMaterial;
            ItemMaterial = itemMaterial;
            IntIdUmConsumoEstandar = intIdUmConsumoEstandar;
            IdProduccion = idProduccion;
            IntIdBodega = intIdBodega;
            StrIdDocumento = strIdDocumento;
            IdFichatecnica = idFichatecnica;
        }
        public decimal NumIdTransaccion { get; }

        public decimal NumIdConcepto { get; }

        public decimal NumIdConceptoMaterial { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

        public int IntIdUmConsumoEstandar { get; }

        public string IdProduccion { get; }

        public int IntIdBodega { get; }

        public string StrIdDocumento { get; }

        public decimal IdFichatecnica { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DetalleProduccion_DocumentoDetalleBaseProduccion? other)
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

            return
                NumIdTransaccion.Equals(other.NumIdTransaccion) &&
                NumIdConcepto.Equals(other.NumIdConcepto) &&
                NumIdConceptoMaterial.Equals(other.NumIdConceptoMaterial) &&
                ((ItemMaterial == null && other.ItemMaterial == null) ||
                ItemMaterial != null && ItemMaterial.Equals(other.ItemMaterial)) &&
                IntIdUmConsumoEstandar.Equals(other.IntIdUmConsumoEstandar) &&
                ((IdProduccion == null && other.IdProduccion == null) ||
                IdProduccion != null && IdProduccion.Equals(other.IdProduccion)) &&
                IntIdBodega.Equals(other.IntIdBodega) &&
                ((StrIdDocumento == null && other.StrIdDocumento == null) ||
                StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                IdFichatecnica.Equals(other.IdFichatecnica);
        }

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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_DetalleProduccion_DocumentoDetalleBaseProduccion)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * NumIdTransaccion.GetHashCode();
                hash ^= 397 * NumIdConcepto.GetHashCode();
                hash ^= 397 * NumIdConceptoMaterial.GetHashCode();
                if(ItemMaterial is not null)
                {
                    hash ^= 397 * ItemMaterial.GetHashCode();
                }
                hash ^= 397 * IntIdUmConsumoEstandar.GetHashCode();
                if(IdProduccion is not null)
                {
                    hash ^= 397 * IdProduccion.GetHashCode();
                }
                hash ^= 397 * IntIdBodega.GetHashCode();
                if(StrIdDocumento is not null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }
                hash ^= 397 * IdFichatecnica.GetHashCode();
                return hash;
            }
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial class AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido
        : global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido>
        , global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido
    {
        public AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido(
            string strIdDocumento,
            decimal numIdTransaccion,
            int intIdCondicion,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item merlin_BR_Condiciones_Item)
        {
            StrIdDocumento = strIdDocumento;
            NumIdTransaccion = numIdTransaccion;
            IntIdCondicion = intIdCondicion;
            Merlin_BR_Condiciones_Item = merlin_BR_Condiciones_Item;
        }
        public string StrIdDocumento { get; }

        public decimal NumIdTransaccion { get; }

        public int IntIdCondicion { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }

        public virtual global::System.Boolean Equals(global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido? other)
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

            return
                ((StrIdDocumento == null && other.StrIdDocumento == null) ||
                StrIdDocumento != null && StrIdDocumento.Equals(other.StrIdDocumento)) &&
                NumIdTransaccion.Equals(other.NumIdTransaccion) &&
                IntIdCondicion.Equals(other.IntIdCondicion) &&
                ((Merlin_BR_Condiciones_Item == null && other.Merlin_BR_Condiciones_Item == null) ||
                Merlin_BR_Condiciones_Item != null && Merlin_BR_Condiciones_Item.Equals(other.Merlin_BR_Condiciones_Item));
        }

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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.AddItemToOrder_AddItemToOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if(StrIdDocumento is not null)
                {
                    hash ^= 397 * StrIdDocumento.GetHashCode();
                }
                hash ^= 397 * NumIdTransaccion.GetHashCode();
                hash ^= 397 * IntIdCondicion.GetHashCode();
                if(Merlin_BR_Condiciones_Item is not null)
                {
                    hash ^= 397 * Merlin_BR_Condiciones_Item.GetHashCode();
                }
                return hash;
            }
        }
    }
}
