/*
 * Describes validation steps for BaseModel records: a step holds a synchronous Action or an
 * asynchronous Func over the record and a DapperContext, with an Order, a list of Fields and the
 * name of the delegate's method. The rule constructor turns a boolean predicate into an Action
 * that moves a ProgresoTarea on and then reports the result through the record's HandleError. The
 * empty constructor makes a step with neither delegate until AddValidation sets one. A second
 * class does the same for parent and child records.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    public class ValidationItem<T> where T : BaseModel
    {
        public ValidationItem(int order, Action<T, DapperContext> action, List<string> fields, bool dontRunWhenNullField = false)
        {
            Action = action;
            Order = order;
            Fields = fields ?? new List<string>();
            // A null action throws NullReferenceException here, because Method is read from it.
            MethodName = action.Method.Name;
            DontRunWhenNullField = dontRunWhenNullField;
        }
        public ValidationItem(int order, Func<T, DapperContext, Task> func, List<string> fields, bool dontRunWhenNullField = false)
        {
            Func = func;
            Order = order;
            Fields = fields ?? new List<string>();
            MethodName = func.Method.Name;
            DontRunWhenNullField = dontRunWhenNullField;
        }

        /// <summary>
        /// A rule that the record meets or else gets the error; each check moves the progress on.
        /// </summary>
        public ValidationItem(Func<T, bool> rule, ProgresoTarea progreso, Error error)
            : this(0, (record, context) =>
            {
                // Progress moves before the rule runs, so it has already moved even if the rule
                // throws.
                progreso.ActualizarProgreso();
                // The rule is negated so that a failing check flags the error: if the rule returns
                // false, HandleError gets true.
                record.HandleError(!rule(record), error);
            }, null)
        {
            // Replaces the name of the wrapping lambda, set by the chained constructor, with the
            // name of the rule's own method.
            MethodName = rule.Method.Name;
        }

        public Action<T, DapperContext> Action { get; set; }
        public Func<T, DapperContext, Task> Func { get; set; }
        public int Order { get; set; }
        public List<string> Fields { get; set; }
        public string MethodName { get; set; }
        public bool DontRunWhenNullField { get; set; }

        /// <summary>
        /// An empty step (order 0, no fields) that AddValidation fills.
        /// </summary>
        public ValidationItem()
        {
            Fields = new List<string>();
        }

        /// <summary>
        /// Sets the step's check to run on the record and hands the step back.
        /// </summary>
        public ValidationItem<T> AddValidation(Func<T, Task> validation)
        {
            // The context argument is dropped, and Action is left as it was.
            Func = (record, context) => validation(record);
            MethodName = validation.Method.Name;
            return this;
        }
    }

    /// <summary>
    /// Its constructors never set DontRunWhenNullField, so it stays false unless the property is
    /// assigned.
    /// </summary>
    public class ValidationItem<TParent, TChild> where TParent : BaseModel where TChild : BaseModel
    {
        public ValidationItem(int order, Action<TParent, TChild, DapperContext> action, List<string> fields)
        {
            Action = action;
            Order = order;
            Fields = fields ?? new List<string>();
            MethodName = action.Method.Name;
        }
        public ValidationItem(int order, Func<TParent, TChild, DapperContext, Task> func, List<string> fields)
        {
            Func = func;
            Order = order;
            Fields = fields ?? new List<string>();
            MethodName = func.Method.Name;
        }

        public Action<TParent, TChild, DapperContext> Action { get; set; }
        public Func<TParent, TChild, DapperContext, Task> Func { get; set; }
        public int Order { get; set; }
        public List<string> Fields { get; set; }
        public string MethodName { get; set; }
        public bool DontRunWhenNullField { get; set; }
    }


    public static class VldConstants
    {
        public static string ValidateAll = "~";
        public static string ValidateAlways = "*";
    }
}
