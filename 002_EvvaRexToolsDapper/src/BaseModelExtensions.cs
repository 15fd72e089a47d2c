using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Changes and saving of models that keep the names of their changed fields
    /// (BaseModel.FieldsToUpdate).
    /// </summary>
    public static class BaseModelExtensions
    {
        /// <summary>
        /// Sets the property that the expression names and adds it to the fields to update.
        /// </summary>
        public static void AddOrUpdate<T, TProperty>(this T model, Expression<Func<T, TProperty>> property, TProperty value) where T : BaseModel
        {
            var member = (PropertyInfo)((MemberExpression)property.Body).Member;
            member.SetValue(model, value);
            model.AddToUpdateList(member.Name);
        }

        /// <summary>
        /// Writes the changed fields of the row found by its key when there are any; cleanList
        /// empties the list of changed fields once they are written. True when a row changed.
        /// </summary>
        public static async Task<bool> SaveIfIsDirty<T>(this T model, bool cleanList, DapperContext context) where T : BaseModel
        {
            if (model.FieldsToUpdate.Count == 0) return false;
            var saved = await context.UpdateAsync(model, model.FieldsToUpdate.ToList());
            if (saved && cleanList) model.FieldsToUpdate.Clear();
            return saved;
        }

        /// <summary>
        /// Queues a change of the model; it is applied at once unless the queue is blocked (while
        /// the model validates), and then by ProcessWorkQueueAsync.
        /// </summary>
        public static void AddToChangesQueue(this BaseModel model, Action change, DapperContext context)
        {
            model.WorkQueue().Enqueue(change);
            if (!model.BlockCallsToWorkQueue) model.ProcessWorkQueueAsync(context).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Applies the queued changes of the model in order, until the queue is empty or blocked.
        /// </summary>
        public static Task ProcessWorkQueueAsync(this BaseModel model, DapperContext context)
        {
            while (!model.BlockCallsToWorkQueue && model.WorkQueue().Count > 0)
                model.WorkQueue().Dequeue()();
            return Task.CompletedTask;
        }

        /// <summary>
        /// A copy of the model with its public values (through its JSON form; a reference back to
        /// an object already being copied is left out).
        /// </summary>
        public static T CloneObject<T>(this T model) where T : BaseModel
            => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Newtonsoft.Json.JsonConvert.SerializeObject(model,
                new Newtonsoft.Json.JsonSerializerSettings { ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore }));

        /// <summary>
        /// Runs the rules on the model at once; each failing rule is recorded on the model's
        /// validation state.
        /// </summary>
        public static void Validate<T>(this EstadoProceso estado, T model, DapperContext context, Func<List<ValidationItem<T>>> reglas) where T : BaseModel
            => model.ValidateObject(reglas(), context).GetAwaiter().GetResult();
    }
}
