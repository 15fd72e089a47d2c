/*
 * Validates a model element against the validation items of a feature set and, in Normal mode,
 * persists it in its own transaction. The static entry point swaps the feature set's processing
 * mode for one run and then restores it. Validate gathers the items relevant to the changed field
 * and runs them, then saves the element, saves only its stale fields, or skips saving. It finishes
 * by raising property-changed notifications and an ElementSaved message. The element's Validando,
 * ActualizandoGui, Loading and DontHandleOnPropertyChanged flags guard against re-entrant
 * validation while properties change.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Options {
    public class FeatureValidationBase<T> where T : BaseModel {
        /// <summary>
        /// Ejecuta la validación de un elemento
        /// </summary>
        /// <param name="context">El Contexto de datos</param>
        /// <param name="modo">Indica el modo de procesamiento para la validación del elemento: Normal (Guarda los cambios) o Proactivo (Solo valida sin guardar cambios)</param>
        public static async Task ValidateAsync(T element, IFeatureSet<T> featureSet, string field, DapperContext context, ModoProcesamiento modo = ModoProcesamiento.Normal) {
            featureSet.FeaturedElement = element;
            var modoOld = featureSet.Modo;
            featureSet.Modo = modo;
            await new FeatureValidationBase<T>().Validate(element, featureSet, field, context);
            featureSet.Modo = modoOld;
        }

        /// <summary>
        /// Ejecuta la validación de un elemento sobreescribiendo el set de validación de todas maneras
        /// </summary>
        /// <param name="context">El Contexto de datos</param>
        /// <param name="modo">Indica el modo de procesamiento para la validación del elemento: Normal (Guarda los cambios) o Proactivo (Solo valida sin guardar cambios)</param>
        private static async Task ValidateAsync(T element, string field, List<ValidationItem<T>> validationSet, IFeatureSet<T> featureSet, DapperContext context, ModoProcesamiento modo = ModoProcesamiento.Normal) {
            featureSet.FeaturedElement = element;
            var ModoOld = featureSet.Modo;
            featureSet.Modo = modo;
            await new FeatureValidationBase<T>().Validate(element, field, validationSet, featureSet, context);
            featureSet.Modo = ModoOld;
        }

        /// <summary>
        /// Ejecuta la validación de un elemento
        /// </summary>
        public async Task<EstadoProceso> Validate(T element, IFeatureSet<T> featureSet, string field, DapperContext context) {
            var validationSet = new List<ValidationItem<T>>();
            // Builds the set feature by feature and skips any item whose MethodName is already
            // included, so a method shared by several features runs once. With a null field, every
            // item not flagged DontRunWhenNullField is taken; otherwise only items whose Fields
            // contain the field.
            featureSet.Features.ToList().ForEach(o => {
                var alreadyIncluded = validationSet.Select(s => s.MethodName).ToList();
                validationSet.AddRange(field == null ? o.ValidationSet.Where(x => !x.DontRunWhenNullField && !alreadyIncluded.Contains(x.MethodName)) : o.ValidationSet.Where(x => x.Fields.Contains(field) && !alreadyIncluded.Contains(x.MethodName)));
            });
            await Validate(element, field, validationSet, featureSet, context);
            return element.EstadoValidar;
        }

        private async Task Validate(T element, string field, List<ValidationItem<T>> validationSet, IFeatureSet<T> featureSet, DapperContext context) {
            bool saved = false;
            // Skips the whole pass while the element is already validating or refreshing its GUI,
            // and for the IsSelected field, so selection changes neither validate nor save.
            if (!element.Validando && !element.ActualizandoGui && field != "IsSelected") {
                var oldDontHandleInpc = element.DontHandleOnPropertyChanged;
                element.LastPropertyChangedName = field;
                // Property-changed handling is off during validation and saving, so setters
                // touched here don't start another validation; the previous value is restored on
                // both the error and the normal path.
                element.DontHandleOnPropertyChanged = true;
                try {
                    await element.ValidateObject(validationSet, context, field);
                    // A full save needs the element not loading, Normal mode and no
                    // inconsistencies; otherwise, if there are no inconsistencies, only fields
                    // marked stale are written.
                    if (!element.Loading && featureSet.Modo == ModoProcesamiento.Normal && !element.EstadoValidar.TieneInconsistencias) {
                        saved = await Save(element, field, featureSet, context);
                        featureSet.RefreshCommands();
                    } else {
                        if (element.StaleFields.Any() && !element.EstadoValidar.TieneInconsistencias) {
                            await SaveStaleFields(element, featureSet, context);
                        }
                    }
                } catch {
                    // Restores the flags before rethrowing, so the element is not left with
                    // handling blocked or stuck in Loading.
                    element.DontHandleOnPropertyChanged = oldDontHandleInpc;
                    element.Loading = false;
                    throw;
                }
                element.DontHandleOnPropertyChanged = oldDontHandleInpc;
                // Runs after the flag is restored, since RefreshElement turns handling on itself
                // to raise notifications.
                RefreshElement(element, featureSet);
                if (saved) {
                    // Goes to the feature set's ParentId channel, in addition to the message Save
                    // sends on the element's own MyGuid.
                    Messenger.Default.Send(new GenericMessage(MessageType.ElementSaved, string.Empty, element), featureSet.ParentId);
                }
                element.Loading = false;
            }
        }

        private void RefreshElement(T element, IFeatureSet<T> featureSet) {
            if (featureSet.Modo == ModoProcesamiento.Normal) {
                element.ActualizandoGui = true;
                element.DontHandleOnPropertyChanged = false;
                // Raises a notification for each queued field plus the always-refresh fields,
                // iterating a copy, then empties the queue; ActualizandoGui stays true meanwhile,
                // so Validate ignores calls triggered by these notifications.
                element.FieldsToRefresh.AddRange(featureSet.AlwaysRefreshFields);
                foreach (var item in element.FieldsToRefresh.ToList()) {
                    element.OnPropertyChanged(item);
                }
                element.FieldsToRefresh = new List<string>();
                element.ActualizandoGui = false;
            }
        }

        private async Task<bool> Save(T element, string field, IFeatureSet<T> featureSet, DapperContext context) {
            // While the feature set is loading, reports success without writing, so Validate still
            // refreshes commands and sends ElementSaved.
            if (featureSet.Loading) return true;
            bool commited = false;
            if (featureSet.Modo == ModoProcesamiento.Proactivo) return commited;
            if (!element.EstadoValidar.TieneInconsistencias) {
                // Works on a clone of the context so the transaction covers only this save;
                // BeforeSave runs on the clone, while ItemExists and PostInsertUpdateAction
                // receive the original context.
                using (var dpCx = Cx.Clone(context)) {
                    if (featureSet.BeforeSave != null)
                        await featureSet.BeforeSave(element, dpCx);
                    using (IDbTransaction transaction = dpCx.BeginTransaction()) {
                        CrudOperation operation = CrudOperation.Modify;
                        try {
                            // Inserts when the item does not exist; otherwise updates
                            // FieldsToUpdate plus the changed field, e.g. FieldsToUpdate ["Name"]
                            // with field "Price" updates Name and Price.
                            if (!await featureSet.ItemExists(element, context)) {
                                if (featureSet.PreInsertAction != null)
                                    await featureSet.PreInsertAction();
                                operation = CrudOperation.Create;
                                await dpCx.InsertAsync(element, alias: featureSet.Alias);
                            } else {
                                var fieldsToUpdate = element.FieldsToUpdate.ToList();
                                if (!fieldsToUpdate.Contains(field))
                                    fieldsToUpdate.Add(field);
                                await dpCx.UpdateAsync(element, fieldsToUpdate, alias: featureSet.Alias);
                            }
                            transaction.Commit();
                            commited = true;
                            // Runs after commit; if it throws, commited is already true, so there
                            // is no rollback, but the error is recorded as an inconsistency and
                            // Save still returns true.
                            if (featureSet.PostInsertUpdateAction != null)
                                await featureSet.PostInsertUpdateAction(element, field, operation, context);
                        } catch (Exception e) {
                            if (!commited)
                                transaction.Rollback();
                            element.EstadoValidar.AddInconsistencia("", "FeatureValidationBase.Save(" + typeof(T).Name + ")", e, TipoInconsistencia.Error, GrupoInconsistencias.Ninguno);
                        }
                        // Sent whether or not the save succeeded.
                        Messenger.Default.Send(new GenericMessage(MessageType.ElementSaved, string.Empty, element), element.MyGuid);
                    }
                }
            }
            return commited;
        }

        private async Task SaveStaleFields(T element, IFeatureSet<T> featureSet, DapperContext context) {
            using (var dpCx = Cx.Clone(context)) {
                using (IDbTransaction transaction = dpCx.BeginTransaction()) {
                    try {
                        var staleFields = element.StaleFields.ToList();
                        // Writes only the stale fields; the finally block empties StaleFields
                        // whether the update committed or failed.
                        await dpCx.UpdateAsync(element, staleFields, alias: featureSet.Alias);
                        transaction.Commit();
                    } catch (Exception e) {
                        transaction.Rollback();
                        element.EstadoValidar.AddInconsistencia("", "FeatureValidationBase.SaveStaleFields(" + typeof(T).Name + ")", e, TipoInconsistencia.Error, GrupoInconsistencias.Ninguno);
                    } finally {
                        element.StaleFields.Clear();
                    }
                }
            }
        }
    }
}
