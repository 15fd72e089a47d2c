/*
 * Declares GraphQL input types for order-related classes so mutations can accept them as
 * arguments. Each type binds fields explicitly, so only the listed properties appear in the schema
 * and other properties of the same class cannot be set by clients. Each type is given its own name
 * ending in Input, kept apart from any output type built from the same class. ItemModelInput nests
 * DetalleBase, whose class DocumentoDetalleBaseInput also maps.
 */
using System;
using HotChocolate.Types;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Abh.InputTypes
{
    /// <Summary>
    /// Entrada de condiciones del pedido para la carga de datos en el control de pedido GestionarPedido.razor
    /// </Summary>
    public class CondicionesPedidoInputType : InputObjectType<Merlin_BR_Condiciones_x_Pedido>
    {
        /// <summary>
        /// The field list matters: adding a property to the class does not expose it until a Field
        /// line is added here.
        /// </summary>
        protected override void Configure(IInputObjectTypeDescriptor<Merlin_BR_Condiciones_x_Pedido> descriptor)
        {
            descriptor.Name("Merlin_BR_Condiciones_x_PedidoInput");
            // Without explicit binding Hot Chocolate would infer every public property, widening
            // what clients can send.
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.StrIdDocumento);
            descriptor.Field(t => t.NumIdTransaccion);
            descriptor.Field(t => t.IntIdCondicion);
            descriptor.Field(t => t.NumIdConceptoComponente);
        }
    }

    public class CondicionItemInputType : InputObjectType<Merlin_BR_Condiciones_Item>
    {
        /// <summary>
        /// Only the group, text and id of a condition are accepted.
        /// </summary>
        protected override void Configure(IInputObjectTypeDescriptor<Merlin_BR_Condiciones_Item> descriptor)
        {
            descriptor.Name("Merlin_BR_Condiciones_ItemInput");
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.IntIdGrupoCondiciones);
            descriptor.Field(t => t.StrCondicion);
            descriptor.Field(t => t.IntIdCondicion);
        }
    }

    public class DocModelInputType : InputObjectType<DocModel>
    {
        /// <summary>
        /// PrintVersionOption arrives with the document, so clients can choose the print version in
        /// the same input.
        /// </summary>
        protected override void Configure(IInputObjectTypeDescriptor<DocModel> descriptor)
        {
            descriptor.Name("DocModelInput");
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.IdUbicacion);
            descriptor.Field(t => t.IdDoc);
            descriptor.Field(t => t.PersonId);
            descriptor.Field(t => t.Module);
            descriptor.Field(t => t.CustomizationId);
            descriptor.Field(t => t.IdDocumentoBaseNota);
            descriptor.Field(t => t.PrintVersionOption);
        }
    }


    /// <Summary>
    /// Entrada de los items que posee un pedido en GestionarPedido.razor
    /// </Summary>
    public class DocumentoDetalleBaseInputType : InputObjectType<DocumentoDetalleBase>
    {
        /// <summary>
        /// Quantities, ids, texts and FieldsToUpdate are accepted; any other detail property stays
        /// at the value the server code gives it.
        /// </summary>
        protected override void Configure(IInputObjectTypeDescriptor<DocumentoDetalleBase> descriptor)
        {
            descriptor.Name("DocumentoDetalleBaseInput");
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.NumIdTransaccion);
            descriptor.Field(t => t.StrIdDocumento);
            descriptor.Field(t => t.NumIdConcepto);
            descriptor.Field(t => t.NumIdtransaccionParent);
            descriptor.Field(t => t.StrDescripcionConcepto);
            descriptor.Field(t => t.StrObservacionConcepto);

            // NumCantidad is forced to the Decimal scalar; NumCantidadDigitada, with no override,
            // keeps whatever scalar Hot Chocolate infers from its type.
            descriptor.Field(t => t.NumCantidad)
                  .Type<DecimalType>();

            descriptor.Field(t => t.NumCantidadDigitada);
            descriptor.Field(t => t.FieldsToUpdate);
        }
    }

    /// <Summary>
    /// Entrada de información general del pedido.
    /// En la clase DocumentoDetalleBase.cs.cs se encuentra Detalle, descripcion, cantidad...
    /// </Summary>
    public class ItemModelInputType : InputObjectType<ItemModel>
    {
        /// <summary>
        /// NombreCampoQueCambia travels with the detail, alongside the EsAlojamiento flag.
        /// </summary>
        protected override void Configure(IInputObjectTypeDescriptor<ItemModel> descriptor)
        {
            descriptor.Name("ItemModelInput");
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.DetalleBase);
            descriptor.Field(t => t.NombreCampoQueCambia);
            descriptor.Field(t => t.EsAlojamiento);
        }
    }

}
