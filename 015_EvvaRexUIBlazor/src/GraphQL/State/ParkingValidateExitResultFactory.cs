/*
 * Converts the raw data of a ParkingValidateExit response into its typed result. That result holds
 * a validity flag, an optional validation status with its inconsistency list, and an optional
 * charge breakdown. Create checks the info type and calls the root mapper, which calls one mapper
 * for the status and one for the charge. The status mapper in turn maps the inconsistency list
 * element by element. Null nested data maps to null, an unexpected __typename throws
 * NotSupportedException, and a missing required value throws ArgumentNullException. The snapshot
 * is handed down through every call, but no mapper reads it.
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
    public class ParkingValidateExitResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        /// <summary>
        /// Read only by Create, to supply CurrentSnapshot when no snapshot is passed.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ParkingValidateExitResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }
        /// <summary>
        /// Untyped callers see the IParkingValidateExitResult interface as the produced type.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType
        {
            get
            {
                return typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitResult);
            }
        }

        public global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            // Matching is by runtime type. A null info or another operation's info falls through
            // to the ArgumentException.
            if (dataInfo is ParkingValidateExitResultInfo resultInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExitResult(
                    MapNonNullableIParkingValidateExit_ParkingValidateExit(
                        resultInfo.ParkingValidateExit,
                        snapshot));
            }
            throw new global::System.ArgumentException("ParkingValidateExitResultInfo expected.");
        }

        /// <summary>
        /// The root payload has no null guard, so a null payload fails with NullReferenceException
        /// at the __typename read. IsValid is the only top-level value checked here. The status and
        /// the charge are both optional and are mapped in that order while the constructor
        /// arguments are evaluated, so a bad status throws before the charge is looked at.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit
            MapNonNullableIParkingValidateExit_ParkingValidateExit(
                global::EvvaRex.UI.Blazor.GraphQL.State.ParkingValidateExitResultData data,
                global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit? entity;

            // Case-sensitive ordinal match against "ParkingValidateExitResult"; anything else
            // throws NotSupportedException.
            if (data.__typename.Equals("ParkingValidateExitResult", global::System.StringComparison.Ordinal))
            {
                bool? __IsValid = data.IsValid;
                if (!__IsValid.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult(
                    __IsValid.Value,
                    MapIParkingValidateExit_ParkingValidateExit_EstadoValidar(
                        data.EstadoValidar,
                        snapshot),
                    MapIParkingValidateExit_ParkingValidateExit_Cargo(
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
        /// Maps the validation status. IsValid is required, while ListaInconsistencias may be null
        /// and is mapped only after IsValid passes.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar? MapIParkingValidateExit_ParkingValidateExit_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar? entity;

            // The == true turns the nullable bool from the null-conditional call into a plain bool
            // for the if.
            if(data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                bool? __IsValid = data.IsValid;
                if (!__IsValid.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExit_ParkingValidateExit_EstadoValidar_EstadoProceso(
                    __IsValid.Value,
                    MapIParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistenciasArray(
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
        /// null element becomes a null entry; for example, two items with the first null map to a
        /// two-item list starting with null. Any element that throws aborts the whole mapping.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias>? MapIParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias>();

            foreach (var item in list)
            {
                // A wrong __typename on any one element throws NotSupportedException for the whole
                // response.
                retVal.Add(MapIParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias(
                    item,
                    snapshot));
            }

            return retVal;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias? MapIParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias? entity;

            if(data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                // Descripcion may be null. ErrorCode is checked before Tipo, so when both are
                // missing the ErrorCode check throws first.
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
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado(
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
        /// Maps the charge breakdown when present; a null Cargo gives null. All eleven values are
        /// required and are checked in the order they are read, so the first missing one throws and
        /// the rest are never looked at.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_Cargo? MapIParkingValidateExit_ParkingValidateExit_Cargo(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_Cargo? entity;

            if(data?.__typename.Equals("ParkingCargoResult", global::System.StringComparison.Ordinal) == true)
            {
                // For example, with MinutosEstacionados present but MinutosFacturables missing,
                // the second check throws ArgumentNullException with no parameter name, and no
                // charge object is created.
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
                // ValorUnitarioPeriodo and MontoCargo stay exact decimal values and are copied as
                // received. The mapper computes neither from the minute counts or the period
                // count.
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
                // The six flags from here on follow the same unwrap-or-throw pattern as the
                // numbers above.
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
                // Arguments go in the same order the values were checked, each unwrapped from its
                // nullable form.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.ParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult(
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
        /// Untyped entry used through the non-generic interface. It forwards to the typed Create
        /// and returns the result as object.
        /// </summary>
        global::System.Object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
