/*
 * Runs validation rules against BaseModel objects, then queues the affected fields for refresh and
 * update and can finish with a save. Public overloads usually take one field name and wrap it in a
 * list. A selector picks the items tied to those fields, and a runner executes them in Order,
 * records each failure in EstadoValidar instead of throwing, queues the fields and awaits the
 * optional save. The model's Validando flag blocks re-entry into a run on the same object.
 * RefreshFields sets ActualizandoGui while it raises change notifications, so validations
 * requested meanwhile are skipped. There are three families: items that receive a DapperContext,
 * basic items that take only the model, and items that receive a parent and a child model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Tools.Dapper
{
    public static class VldFuncs
    {
        #region ValidateObject<T>

        /// <summary>
        /// Core runner for context-aware items. It does not filter by field; callers pass an
        /// already selected list. The fields argument only controls which names are queued for
        /// refresh after the validators run.
        /// </summary>
        public static async Task ValidateObject<T>( this T validable , List<ValidationItem<T>> validations , DapperContext context ,
            Func<Task> saveFunc = null , List<string> fields = null ) where T : BaseModel
        {
            // A call made while this object is already validating, or while RefreshFields is
            // raising notifications for it, returns at once without running anything or saving.
            if ( validable.Validando || validable.ActualizandoGui ) return;

            // Set before the try so the finally clears it even if ordering or queuing throws.
            validable.Validando = true;

            try
            {
                // OrderBy is a stable sort, so items with equal Order keep their list order.
                var vldAplicar = validations.OrderBy( o => o.Order ).ToList();

                foreach ( var validation in vldAplicar )
                {
                    try
                    {
                        // An item may carry both delegates; the synchronous Action runs first,
                        // then the awaited Func.
                        validation.Action?.Invoke( validable , context );

                        if ( validation.Func != null ) await validation.Func.Invoke( validable , context );
                    }
                    catch ( Exception ex )
                    {
                        // One failing validator does not stop the rest. Its exception is stored
                        // with a location string built from the model type and the item's
                        // MethodName.
                        validable.EstadoValidar.AddInconsistencia( "" , $"VldFuncs.ValidateObject.{validable.GetType().Name}.{validation.MethodName}()" , ex );
                    }
                }

                if ( fields != null )
                {
                    foreach ( var field in fields )
                    {
                        // A field already in FieldsToUpdate is not queued a second time.
                        if ( !validable.FieldsToUpdate.Contains( field ) ) validable.AddToRefreshAndUpdateList( field );
                    }
                }

                if ( saveFunc != null )
                {
                    // The save runs even when validators recorded inconsistencies. A save
                    // exception is recorded on the model and does not propagate.
                    try { await saveFunc(); }
                    catch ( Exception ex ) { validable.EstadoValidar.AddInconsistencia( ex ); }                    
                }
            }
            finally
            {
                validable.Validando = false;
            }
        }

        /// <summary>
        /// Valida el objeto y refresca los campos indicados
        /// </summary>
        public static async Task ValidateObject<T>( this T validable , List<ValidationItem<T>> validations , string field ) where T : BaseModel
        {
            // Uses the model's own Context, cast to DapperContext; a Context of any other type
            // throws InvalidCastException. No save function is passed.
            await ValidateObject( validable , validations , (DapperContext)validable.Context , new List<string>() { field });
        }

        public static async Task ValidateObject<T>( this T validable , List<ValidationItem<T>> validations , DapperContext context , string field , Func<Task> saveFunc = null) where T : BaseModel
        {
            await ValidateObject( validable , validations , context , new List<string>() { field } , saveFunc );
        }

        /// <summary>
        /// Selects the items for the given fields, then passes the same field list to the runner so
        /// those fields are also queued for refresh.
        /// </summary>
        static async Task ValidateObject<T>( this T validable , List<ValidationItem<T>> validations , DapperContext context , List<string> fields , Func<Task> saveFunc = null ) where T : BaseModel
        {
            List<ValidationItem<T>> vldAplicar = GetValidationsToRun( validations , fields );

            await ValidateObject( validable , vldAplicar , context , saveFunc , fields );
        }

        /// <summary>
        /// Selection rules: ValidateAll returns every item. A list whose entries are all null
        /// returns the items whose DontRunWhenNullField is false. Otherwise it returns the items
        /// listing a requested field, plus the items with null Fields or with ValidateAlways.
        /// Example: fields ["Nombre"] with A.Fields=["Nombre"], B.Fields=null and
        /// C.Fields=["Precio", ValidateAlways] gives A, B, C. The fields list itself must not be
        /// null, because Any throws on a null source.
        /// </summary>
        static List<ValidationItem<T>> GetValidationsToRun<T>( List<ValidationItem<T>> validations , List<string> fields ) where T : BaseModel
        {
            List<ValidationItem<T>> vldAplicar = new List<ValidationItem<T>>();

            //Si hay un campo que indica que se validen todos los validadores, entonces se omiten los campos particulares y se aplican todos
            if ( fields.Any( a => a == VldConstants.ValidateAll ) )
            {
                // Returns the caller's list itself, not a copy; the runner only reads it, through
                // a sorted copy.
                vldAplicar = validations;
            }
            else
            {
                //Si hay campos entonces se validan los campos que correspondan
                if ( fields.Where( x => x != null ).Count() == 0 )
                    vldAplicar.AddRange( validations.Where( x => x.DontRunWhenNullField == false ) );
                else
                {
                    foreach ( string item in fields )
                    {
                        // Items are added once per matching entry. A duplicate field name, or an
                        // item listing two of the requested fields, makes that item run more than
                        // once.
                        vldAplicar.AddRange( validations.Where( x => x.Fields != null && x.Fields.Contains( item ) ) );
                    }

                    //Además, siempre se aplican las validaciones que incluyan el campo 'ValidateAlways'
                    vldAplicar.AddRange( validations.Where( x=> x.Fields == null || x.Fields.Contains( VldConstants.ValidateAlways ) ) );
                }
            }

            return vldAplicar;
        }

        #endregion

        /// <summary>
        /// Raises a property change for each field and removes it from FieldsToRefresh. With no
        /// list given, it drains every pending refresh.
        /// </summary>
        public static void RefreshFields( BaseModel item , List<string> fields = null )
        {
            // ToList takes a snapshot, so entries can be removed from FieldsToRefresh inside the
            // loop below.
            fields = fields ?? item.FieldsToRefresh.ToList();
            // While this is true, ValidateObject calls on this model return immediately. Changes
            // raised here therefore do not start new validations.
            item.ActualizandoGui = true;
            item.UnLockINPC_Propagation();

            foreach ( var field in fields )
            {
                item.OnPropertyChanged( field );
                item.FieldsToRefresh.Remove( field );
            }
            item.ActualizandoGui = false;
        }

        #region RemoveValidation<T>

        /// <summary>
        /// Matches by method name alone and removes only the first match. Methods with the same
        /// name on different types cannot be told apart. No match leaves the list unchanged.
        /// </summary>
        public static void RemoveValidation<T>( this List<ValidationItem<T>> validations , Action<T, DapperContext> action )
            where T : BaseModel
        {
            var validationToRemove = validations.Where( x => x.MethodName == action.Method.Name ).FirstOrDefault();

            if ( validationToRemove != null )
                validations.Remove( validationToRemove );
        }

        public static void RemoveValidation<T>( this List<ValidationItem<T>> validations , Func<T, DapperContext, Task> func )
            where T : BaseModel
        {
            var validationToRemove = validations.Where( x => x.MethodName == func.Method.Name ).FirstOrDefault();

            if ( validationToRemove != null )
                validations.Remove( validationToRemove );
        }

        #endregion

        #region Validaciones Básicas

        #region ValidateObject Basic

        /// <summary>
        /// Same flow as the context-aware runner, but for items whose delegates take only the
        /// model. Selection is again done by the caller.
        /// </summary>
        public static async Task ValidateObject<T>( this T validable , List<BasicValidationItem<T>> validations , Func<Task> saveFunc = null , List<string> fields = null ) where T : BaseModel
        {
            // Skips the call during another validation run or a GUI refresh of the same object.
            if ( validable.Validando || validable.ActualizandoGui ) return;

            validable.Validando = true;

            try
            {
                var vldAplicar = validations.OrderBy( o => o.Order ).ToList();

                foreach ( var validation in vldAplicar )
                {
                    try
                    {
                        validation.Action?.Invoke( validable );

                        if ( validation.Func != null )
                            await validation.Func.Invoke(validable);
                    }
                    catch ( Exception ex )
                    {
                        // The "Basic" segment in the location string sets these failures apart
                        // from the context-aware ones.
                        validable.EstadoValidar.AddInconsistencia( "",
                            $"VldFuncs.ValidateObject.Basic.{validable.GetType().Name}.{validation.MethodName}()", ex );
                    }
                }

                if ( fields != null )
                {
                    foreach ( var field in fields )
                    {
                        if ( !validable.FieldsToUpdate.Contains( field ) ) validable.AddToRefreshAndUpdateList( field );
                    }
                }

                if ( saveFunc != null )
                {
                    try { await saveFunc(); }
                    catch ( Exception ex ) { validable.EstadoValidar.AddInconsistencia( ex ); }
                }
            }
            finally
            {
                // Cleared in finally, so a later call on this model is not blocked after an
                // unexpected exception.
                validable.Validando = false;
            }
        }

        /// <summary>
        /// A call with just a field binds here rather than to the next overload. Both end up
        /// running without a save function.
        /// </summary>
        public static async Task ValidateObject<T>( this T validable , List<BasicValidationItem<T>> validations ,
            string field ) where T : BaseModel
        {
            await ValidateObject( validable , validations , new List<string>() { field } );
        }

        public static async Task ValidateObject<T>( this T validable , List<BasicValidationItem<T>> validations ,
            string field , Func<Task> saveFunc = null ) where T : BaseModel
        {
            await ValidateObject( validable , validations , new List<string>() { field } , saveFunc );
        }

        /// <summary>
        /// Selects the basic items for the fields, then runs them and queues those same fields.
        /// </summary>
        static async Task ValidateObject<T>( this T validable , List<BasicValidationItem<T>> validations , List<string> fields , Func<Task> saveFunc = null ) where T : BaseModel
        {
            List<BasicValidationItem<T>> vldAplicar = GetBasicValidationsToRun<T>( validations , fields );

            await ValidateObject( validable , vldAplicar , saveFunc , fields );
        }

        /// <summary>
        /// Applies the same field rules as the context-aware selector, including repeated entries
        /// for duplicate matches and a required non-null field list.
        /// </summary>
        static List<BasicValidationItem<T>> GetBasicValidationsToRun<T>( List<BasicValidationItem<T>> validations , List<string> fields ) where T : BaseModel
        {
            List<BasicValidationItem<T>> vldAplicar = new List<BasicValidationItem<T>>();

            //Si hay un campo que indica que se validen todos los validadores, entonces se omiten los campos particulares y se aplican todos
            if ( fields.Any( a => a == VldConstants.ValidateAll ) )
            {
                vldAplicar = validations;
            }
            else
            {
                //Si hay campos entonces se validan los campos que correspondan
                if ( fields.Where( x => x != null ).Count() == 0 )
                    vldAplicar.AddRange( validations.Where( x => x.DontRunWhenNullField == false ) );
                else
                {
                    foreach ( string item in fields )
                    {
                        vldAplicar.AddRange( validations.Where( x => x.Fields != null && x.Fields.Contains( item ) ) );
                    }

                    //Además, siempre se aplican las validaciones que incluyan el campo 'ValidateAlways'
                    vldAplicar.AddRange( validations.Where( x => x.Fields == null || x.Fields.Contains( VldConstants.ValidateAlways ) ) );

                }
            }

            return vldAplicar;
        }



        #endregion

        #endregion

        #region ValidateObject<TParent, TChild>

        /// <summary>
        /// Validaciones de un modelo hijo que está dentro de un modelo padre
        /// </summary>
        /// <typeparam name="TParent">Tipo del modelo padre</typeparam>
        /// <typeparam name="TChild">tipo del modelo hijo</typeparam>
        /// <param name="parent">El objeto padre</param>
        /// <param name="child">El objeto hijo</param>
        /// <param name="validations">Las validaciones a las que se le aplicará el modelo hijo</param>
        /// <param name="saveFunc">Función de guardado</param>
        public static async Task ValidateObject<TParent , TChild>( TParent parent , TChild child ,
            List<ValidationItem<TParent , TChild>> validations , string field , DapperContext context , Func<Task> saveFunc = null )
            where TParent : BaseModel where TChild : BaseModel
        {
            // Wraps the single field in a list and forwards everything else unchanged.
            await ValidateObject( parent , child , validations , new List<string>() { field } , context , saveFunc );
        }

        public static async Task ValidateObject<TParent , TChild>( TParent parent , TChild child ,
            List<ValidationItem<TParent , TChild>> validations , List<string> fields , DapperContext context ,
            Func<Task> saveFunc = null )
            where TParent : BaseModel where TChild : BaseModel
        {
            // Uses the parent-child selector, which follows the same field rules as the
            // single-model ones.
            List<ValidationItem<TParent , TChild>> vldAplicar = GetValidationsToRun( validations , fields );

            await ValidateObjectParentChild( parent , child , vldAplicar , fields , context , saveFunc );
        }

        /// <summary>
        /// Runs parent-child items. Errors, field queuing and the save all apply to the child. Only
        /// the child's Validando flag guards re-entry: the parent's flags are neither checked nor
        /// set, and ActualizandoGui is not consulted.
        /// </summary>
        static async Task ValidateObjectParentChild<TParent, TChild>(TParent parent, TChild child,
            List<ValidationItem<TParent, TChild>> validations, List<string> fields, DapperContext context, Func<Task> saveFunc = null ) where TParent : BaseModel where TChild : BaseModel
        {
            if ( child.Validando ) return;

            child.Validando = true;

            // Stable sort by Order, as in the single-model runners.
            var vldAplicar = validations.OrderBy( o => o.Order ).ToList();

            foreach ( var validation in vldAplicar )
            {
                try
                {
                    // Each item receives the parent, the child and the shared context, so a rule
                    // can compare child values against the parent.
                    validation.Action?.Invoke( parent , child , context );

                    if ( validation.Func != null ) await validation.Func.Invoke( parent , child , context );

                }
                catch ( Exception ex )
                {
                    // The failure is recorded on the child, with the child's type name in the
                    // location string.
                    child.EstadoValidar.AddInconsistencia( "" ,
                        $"VldFuncs.ValidateObject.{child.GetType().Name}.{validation.MethodName}()" , ex );
                }
            }

            if ( fields != null )
            {
                foreach ( var field in fields )
                {
                    if ( !child.FieldsToUpdate.Contains( field ) ) child.AddToRefreshAndUpdateList( field );
                }
            }

            // As in the other runners, a save exception is recorded on the child and not rethrown.
            if ( saveFunc != null )
            {
                try { await saveFunc(); }
                catch ( Exception ex ) { child.EstadoValidar.AddInconsistencia( ex ); }
            }
            // Not in a finally block: the flag is cleared only when the steps above finish without
            // an uncaught exception.
            child.Validando = false;
        }

        /// <summary>
        /// Name-based removal of the first item whose MethodName matches the given delegate's
        /// method. A missing match leaves the list unchanged.
        /// </summary>
        public static void RemoveValidation<TParent , TChild>( this List<ValidationItem<TParent , TChild>> validations , Func<TParent , TChild, Task> func )
                where TParent : BaseModel where TChild : BaseModel
        {
            var validationToRemove = validations.Where( x => x.MethodName == func.Method.Name ).FirstOrDefault();

            if ( validationToRemove != null )
                validations.Remove( validationToRemove );
        }

        public static void RemoveValidation<TParent , TChild>( this List<ValidationItem<TParent , TChild>> validations , Action<TParent, TChild> action )
                where TParent : BaseModel where TChild : BaseModel
        {
            var validationToRemove = validations.Where( x => x.MethodName == action.Method.Name ).FirstOrDefault();

            if ( validationToRemove != null )
                validations.Remove( validationToRemove );
        }

        /// <summary>
        /// Parent-child version of the selector. ValidateAll returns the input list itself.
        /// Null-only fields select the items with DontRunWhenNullField false. Otherwise it returns
        /// field matches, added once per matching entry, plus the items with null Fields or
        /// ValidateAlways.
        /// </summary>
        static List<ValidationItem<TParent, TChild>> GetValidationsToRun<TParent, TChild>( List<ValidationItem<TParent, TChild>> validations , List<string> fields )
                where TParent : BaseModel where TChild : BaseModel
        {
            List<ValidationItem<TParent, TChild>> vldAplicar = new List<ValidationItem<TParent, TChild>>();

            //Si hay un campo que indica que se validen todos los validadores, entonces se omiten los campos particulares y se aplican todos
            if ( fields.Any( a => a == VldConstants.ValidateAll ) )
            {
                vldAplicar = validations;
            }
            else
            {
                //Si hay campos entonces se validan los campos que correspondan
                if ( fields.Where( x => x != null ).Count() == 0 )
                    vldAplicar.AddRange( validations.Where( x => x.DontRunWhenNullField == false ) );
                else
                {
                    foreach ( string item in fields )
                    {
                        vldAplicar.AddRange( validations.Where( x => x.Fields != null && x.Fields.Contains( item ) ) );
                    }

                    //Además, siempre se aplican las validaciones que incluyan el campo 'ValidateAlways'
                    vldAplicar.AddRange( validations.Where( x => x.Fields == null || x.Fields.Contains( VldConstants.ValidateAlways ) ) );
                }
            }

            return vldAplicar;
        }
        #endregion
    }
}
