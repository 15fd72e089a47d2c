using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.WebSockets;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetComandaPrintAlertsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public GetComandaPrintAlertsResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult);

        public global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;
            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.GetComandaPrintAlertsResultInfo typedDataInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsResult(
                    MapNonNullableIGetComandaPrintAlerts_GetComandaPrintAlertsNonNullableArray(typedDataInfo.GetComandaPrintAlerts, snapshot)
        );
            }
            else
            {
                throw new global::System.ArgumentException("GetComandaPrintAlertsResultInfo expected.");
            }
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts> MapNonNullableIGetComandaPrintAlerts_GetComandaPrintAlertsNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData> list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }
            List<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts> retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts>();
            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData item in list)
            {
                retVal.Add(MapNonNullableIGetComandaPrintAlerts_GetComandaPrintAlerts(item, snapshot));
            }
            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts MapNonNullableIGetComandaPrintAlerts_GetComandaPrintAlerts(
            global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts retVal = null!;
            if(data.__typename.Equals("ComandaPrintAlert", System.StringComparison.Ordinal))
            {

                string StrIdDocumento = data.StrIdDocumento;
                
                global::System.Int32? IntIdMesa_ = data.IntIdMesa;
                if(!IntIdMesa_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Int32 IntIdMesa = IntIdMesa_.GetValueOrDefault();

                string? StrNombreMesa = data.StrNombreMesa;
                
                global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions? PrintVersion_ = data.PrintVersion;
                if(!PrintVersion_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions PrintVersion = PrintVersion_.GetValueOrDefault();
                
                global::System.DateTimeOffset? LastAttemptUtc_ = data.LastAttemptUtc;
                if(!LastAttemptUtc_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.DateTimeOffset LastAttemptUtc = LastAttemptUtc_.GetValueOrDefault();

                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens>? FailedCens = MapIGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCensArray(
                    data.FailedCens, snapshot);

                retVal = new global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_ComandaPrintAlert(
                    StrIdDocumento, IntIdMesa, StrNombreMesa, PrintVersion, LastAttemptUtc, FailedCens);
            }
            else           
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens>? MapIGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCensArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return default;
            }
            List<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens> retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens>();
            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData item in list)
            {
                retVal.Add(MapIGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens(item, snapshot));
            }
            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens? MapIGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens(
            global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens? retVal = null;
            if(data?.__typename.Equals("ComandaCenPrintFailure", System.StringComparison.Ordinal) == true)
            {
                global::System.Int32? IntIdCEN_ = data.IntIdCEN;
                if(!IntIdCEN_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Int32 IntIdCEN = IntIdCEN_.GetValueOrDefault();

                string? StrNombreCEN = data.StrNombreCEN;

                string Message = data.Message;

                retVal = new global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens_ComandaCenPrintFailure(
                    IntIdCEN, StrNombreCEN, Message);
            }
            else           
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
            => Create(dataInfo, snapshot);
    }
}
