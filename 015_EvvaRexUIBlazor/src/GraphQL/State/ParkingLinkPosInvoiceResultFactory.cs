/*
 * Converts the raw data of a ParkingLinkPosInvoice response into its typed result. That result
 * holds the link result with its flags and document ids, plus an optional validation status with a
 * list of inconsistencies. Create checks the info type and calls the root mapper, which calls the
 * status mapper. The status mapper calls the list mapper, which calls the item mapper once per
 * element. Null nested data maps to null, an unexpected __typename throws NotSupportedException,
 * and a missing required value throws ArgumentNullException. The snapshot is passed down through
 * every call, but none of these mappers reads it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingLinkPosInvoiceResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ParkingLinkPosInvoiceResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        /// <summary>
        /// Used only by Create to fill in a missing snapshot.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ParkingLinkPosInvoiceResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }
        /// <summary>
        /// Untyped callers see the IParkingLinkPosInvoiceResult interface as the produced type.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType
        {
            get
            {
                return typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoiceResult);
            }
        }

        public global::EvvaRex.UI.Blazor.GraphQL.ParkingLinkPosInvoiceResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            // Only this operation's info type is accepted. A null info or any other type ends in
            // the ArgumentException.
            if (dataInfo is ParkingLinkPosInvoiceResultInfo resultInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ParkingLinkPosInvoiceResult(
                    MapNonNullableIParkingLinkPosInvoice_ParkingLinkPosInvoice(
                        resultInfo.ParkingLinkPosInvoice,
                        snapshot));
            }
            throw new global::System.ArgumentException("ParkingLinkPosInvoiceResultInfo expected.");
        }

        /// <summary>
        /// The root payload has no null guard, so a null payload fails with NullReferenceException
        /// at the __typename read. IsValid is checked first, then the status is mapped, then
        /// BitYaVinculado is checked. A failure inside the status therefore surfaces before a
        /// missing BitYaVinculado.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice
            MapNonNullableIParkingLinkPosInvoice_ParkingLinkPosInvoice(
                global::EvvaRex.UI.Blazor.GraphQL.State.ParkingLinkPosInvoiceResultData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice? entity;

            if (data.__typename.Equals("ParkingLinkPosInvoiceResult", global::System.StringComparison.Ordinal))
            {
                bool? __IsValid = data.IsValid;
                if (!__IsValid.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar? __EstadoValidar = MapIParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar(
                    data.EstadoValidar,
                    snapshot);
                // Both document ids are optional and pass through as null when absent.
                string? __StrIdDocumentoPedido = data.StrIdDocumentoPedido;
                string? __StrIdDocumentoPos = data.StrIdDocumentoPos;
                bool? __BitYaVinculado = data.BitYaVinculado;
                if (!__BitYaVinculado.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                // The two required booleans are unwrapped here, while the nullable status and ids
                // are passed as they are.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult(
                    __IsValid.Value,
                    __EstadoValidar,
                    __StrIdDocumentoPedido,
                    __StrIdDocumentoPos,
                    __BitYaVinculado.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return entity;
        }

        /// <summary>
        /// IsValid is required. The inconsistency list may be null and is mapped only after IsValid
        /// passes.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar? MapIParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar? entity;

            // Ordinal, case-sensitive match; any other spelling of "EstadoProceso" throws
            // NotSupportedException.
            if(data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                bool? __IsValid = data.IsValid;
                if (!__IsValid.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso(
                    __IsValid.Value,
                    MapIParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistenciasArray(
                        data.ListaInconsistencias,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return entity;
        }

        /// <summary>
        /// Keeps length and order. A null list gives null, an empty list gives an empty list, and
        /// null elements stay as null entries; for example, a, null, b maps to three entries with
        /// null in the middle. One failing element aborts the whole mapping.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias>? MapIParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias>();

            foreach (var item in list)
            {
                retVal.Add(MapIParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias(
                    item,
                    snapshot));
            }

            return retVal;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias? MapIParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias? entity;

            if(data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                // Descripcion may be null. ErrorCode is checked before Tipo, so when both are
                // missing the ErrorCode check is the one that throws.
                string? __Descripcion = data.Descripcion;
                int? __ErrorCode = data.ErrorCode;
                if (!__ErrorCode.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia? __Tipo = data.Tipo;
                if (!__Tipo.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado(
                    __Descripcion,
                    __ErrorCode.Value,
                    __Tipo.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return entity;
        }
        /// <summary>
        /// Untyped entry that forwards to the typed Create, with the same snapshot default and
        /// info-type check.
        /// </summary>
        global::System.Object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
