/*
 * Converts the raw data of a ParkingCollectPayment response into a typed result tree. The tree
 * holds the payment result, its validation status with a list of inconsistencies, an optional list
 * of print rows and an optional charge breakdown. Create checks the info type and calls the root
 * mapper, which checks the type name and required flags and calls one mapper per nested object.
 * The two list mappers call their item mapper once per element. Every object mapper keeps the same
 * rules: null data gives null, an unexpected __typename throws NotSupportedException, and a
 * missing required value throws ArgumentNullException. The snapshot is passed down every level,
 * but no mapper reads it.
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
    public class ParkingCollectPaymentResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPaymentResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        /// <summary>
        /// Read only in Create, to fill in a missing snapshot.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ParkingCollectPaymentResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            // A null store fails here rather than later in Create.
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }
        /// <summary>
        /// Untyped callers see the IParkingCollectPaymentResult interface as the product type.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType
        {
            get
            {
                return typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentResult);
            }
        }

        public global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPaymentResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            // The match is by runtime type. A null info or an info from another operation falls
            // through to the ArgumentException.
            if (dataInfo is ParkingCollectPaymentResultInfo resultInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPaymentResult(
                    MapNonNullableIParkingCollectPayment_ParkingCollectPayment(
                        resultInfo.ParkingCollectPayment,
                        snapshot));
            }
            throw new global::System.ArgumentException("ParkingCollectPaymentResultInfo expected.");
        }

        /// <summary>
        /// Root mapper for the payload. It has no null guard, so a null payload fails with
        /// NullReferenceException at the __typename read instead of returning null. Checks run in
        /// source order, so a bad nested EstadoValidar throws before BitSoloVistaPreviaCobro or
        /// BitSesionCerrada are looked at. PrintRows and Cargo are mapped last, while the
        /// constructor arguments are evaluated.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment
            MapNonNullableIParkingCollectPayment_ParkingCollectPayment(
                global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCollectPaymentResultData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment? entity;

            // Ordinal comparison is case-sensitive, so "parkingCollectPaymentResult" would throw
            // NotSupportedException.
            if (data.__typename.Equals("ParkingCollectPaymentResult", global::System.StringComparison.Ordinal))
            {
                // Like every required value in this class, a missing IsValid throws
                // ArgumentNullException without a parameter name, so the message does not say
                // which field was absent.
                bool? __IsValid = data.IsValid;
                if (!__IsValid.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                // Mapped before the remaining flags are checked. A null status is allowed and
                // stays null in the result.
                global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar? __EstadoValidar = MapIParkingCollectPayment_ParkingCollectPayment_EstadoValidar(
                    data.EstadoValidar,
                    snapshot);
                // Both document ids are optional and may be null in the built object.
                string? __StrIdDocumento = data.StrIdDocumento;
                string? __StrIdDocumentoFactura = data.StrIdDocumentoFactura;
                // These two flags are required and are checked in this order, after the status has
                // already been mapped.
                bool? __BitSoloVistaPreviaCobro = data.BitSoloVistaPreviaCobro;
                if (!__BitSoloVistaPreviaCobro.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                bool? __BitSesionCerrada = data.BitSesionCerrada;
                if (!__BitSesionCerrada.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                // Arguments are passed in the order they were read. PrintEscPosBase64 goes through
                // as-is, with no decoding or length check.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult(
                    __IsValid.Value,
                    __EstadoValidar,
                    __StrIdDocumento,
                    __StrIdDocumentoFactura,
                    __BitSoloVistaPreviaCobro.Value,
                    __BitSesionCerrada.Value,
                    data.PrintEscPosBase64,
                    MapIParkingCollectPayment_ParkingCollectPayment_PrintRowsArray(
                        data.PrintRows,
                        snapshot),
                    MapIParkingCollectPayment_ParkingCollectPayment_Cargo(
                        data.Cargo,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return entity;
        }

        /// <summary>
        /// Maps the validation status. IsValid is required, while ListaInconsistencias may be null.
        /// It follows the same shape as the status mappers of the other operations but returns this
        /// operation's own interface type.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar? MapIParkingCollectPayment_ParkingCollectPayment_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar? entity;

            // The == true turns the nullable bool from the null-conditional call into a plain bool
            // for the if.
            if(data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                bool? __IsValid = data.IsValid;
                if (!__IsValid.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                // The inconsistency list is mapped only after IsValid has passed, while this
                // constructor's arguments are being evaluated.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso(
                    __IsValid.Value,
                    MapIParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistenciasArray(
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
        /// Keeps length and order. A null list gives null, an empty list gives an empty list, and a
        /// null element becomes a null entry. For example, three items whose second is null map to
        /// a three-item list with null at index 1. If any element throws, the whole mapping stops
        /// and no partial list is returned.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias>? MapIParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias>();

            foreach (var item in list)
            {
                // Each element goes through the item mapper, so a wrong __typename on any single
                // element throws NotSupportedException for the whole response.
                retVal.Add(MapIParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias(
                    item,
                    snapshot));
            }

            return retVal;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias? MapIParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias? entity;

            // Only the exact type name "InfoEstado" is accepted; any other spelling throws
            // NotSupportedException.
            if(data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                // Descripcion is optional. ErrorCode is checked before Tipo, so when both are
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
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado(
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
        /// Same rules as the inconsistency list mapper: null stays null, empty stays empty, order
        /// and null elements are kept, and one failing row aborts the whole list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows>? MapIParkingCollectPayment_ParkingCollectPayment_PrintRowsArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.PrintingRowData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows>();

            foreach (var item in list)
            {
                retVal.Add(MapIParkingCollectPayment_ParkingCollectPayment_PrintRows(
                    item,
                    snapshot));
            }

            return retVal;
        }

        /// <summary>
        /// Maps one print row. A null row gives null, and a row whose __typename is not
        /// "PrintingRow" throws NotSupportedException.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows? MapIParkingCollectPayment_ParkingCollectPayment_PrintRows(
            global::EvvaRex.UI.Blazor.GraphQL.State.PrintingRowData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows? entity;

            if(data?.__typename.Equals("PrintingRow", global::System.StringComparison.Ordinal) == true)
            {
                // Both text fields are optional. The three formatting values that follow are
                // required and are checked in the order FontWeigth, TextAlignment, Function.
                string? __Text = data.Text;
                string? __OPosText = data.OPosText;
                global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths? __FontWeigth = data.FontWeigth;
                if (!__FontWeigth.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments? __TextAlignment = data.TextAlignment;
                if (!__TextAlignment.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                global::EvvaRex.UI.Blazor.GraphQL.PrintFunction? __Function = data.Function;
                if (!__Function.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPayment_ParkingCollectPayment_PrintRows_PrintingRow(
                    __Text,
                    __OPosText,
                    __FontWeigth.Value,
                    __TextAlignment.Value,
                    __Function.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return entity;
        }

        /// <summary>
        /// Maps the charge breakdown when present; a null Cargo gives null. All eleven values are
        /// required: three int counts, two decimal amounts and six flags. Each is checked in order
        /// before the object is built.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo? MapIParkingCollectPayment_ParkingCollectPayment_Cargo(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo? entity;

            if(data?.__typename.Equals("ParkingCargoResult", global::System.StringComparison.Ordinal) == true)
            {
                // For example, if MinutosEstacionados and MinutosFacturables are present but
                // PeriodosTarifa is missing, the third check throws ArgumentNullException. Nothing
                // is built, and the later fields are never read.
                int? __MinutosEstacionados = data.MinutosEstacionados;
                if (!__MinutosEstacionados.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                int? __MinutosFacturables = data.MinutosFacturables;
                if (!__MinutosFacturables.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                int? __PeriodosTarifa = data.PeriodosTarifa;
                if (!__PeriodosTarifa.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                // ValorUnitarioPeriodo and MontoCargo stay exact decimal values. The mapper copies
                // both as received and computes neither from the other or from the minute counts.
                decimal? __ValorUnitarioPeriodo = data.ValorUnitarioPeriodo;
                if (!__ValorUnitarioPeriodo.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                decimal? __MontoCargo = data.MontoCargo;
                if (!__MontoCargo.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                // The six flags below are unwrapped one by one in the same way. A missing one
                // throws before the object is created.
                bool? __BitCortesiaReduceCargo = data.BitCortesiaReduceCargo;
                if (!__BitCortesiaReduceCargo.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                bool? __BitCortesiaVistaPrevia = data.BitCortesiaVistaPrevia;
                if (!__BitCortesiaVistaPrevia.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                bool? __BitGraciaEntradaSinFactura = data.BitGraciaEntradaSinFactura;
                if (!__BitGraciaEntradaSinFactura.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                bool? __BitGraciaSalidaSinFactura = data.BitGraciaSalidaSinFactura;
                if (!__BitGraciaSalidaSinFactura.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                bool? __BitGraciaExpiradaDespuesFacturaPos = data.BitGraciaExpiradaDespuesFacturaPos;
                if (!__BitGraciaExpiradaDespuesFacturaPos.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                bool? __BitCargoPendienteSinFactura = data.BitCargoPendienteSinFactura;
                if (!__BitCargoPendienteSinFactura.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                // Values are passed in the order they were checked, all unwrapped from their
                // nullable form.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult(
                    __MinutosEstacionados.Value,
                    __MinutosFacturables.Value,
                    __PeriodosTarifa.Value,
                    __ValorUnitarioPeriodo.Value,
                    __MontoCargo.Value,
                    __BitCortesiaReduceCargo.Value,
                    __BitCortesiaVistaPrevia.Value,
                    __BitGraciaEntradaSinFactura.Value,
                    __BitGraciaSalidaSinFactura.Value,
                    __BitGraciaExpiradaDespuesFacturaPos.Value,
                    __BitCargoPendienteSinFactura.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return entity;
        }
        /// <summary>
        /// Untyped entry used through the non-generic interface. It forwards to the typed Create,
        /// so the same snapshot default and info check apply, and the result is returned as object.
        /// </summary>
        global::System.Object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
