/*
 * Extension methods that edit the validation lists of detail and header concepts after their
 * constructors have filled them. A validation is identified by the name of its delegate's method.
 * Remove deletes the first entry with that name, and the detail AddValidation skips a delegate
 * whose method name is already present. New entries take their order from GetId, which is one past
 * the highest existing order below 9999; orders of 9999 or more are left out of that calculation.
 * Post-save validations go to a separate list that is created on first use.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static class IEngineDetailConceptExtensions
    {
        public static void RemoveValidation(this IEngineDetailConcept iconcept, Func<EngineDocument, IDetalleMovimiento, Task> func)
        {
            // Only Method.Name is compared, so methods with the same name in different classes
            // count as the same validation, and only the first match is removed.
            var item = iconcept.ValidationSet.Where(x => x.MethodName == func.Method.Name).FirstOrDefault();
            if (item != null)
            {
                iconcept.ValidationSet.Remove(item);
            }
        }

        public static void RemoveValidation(this IEngineDetailConcept iconcept, Action<EngineDocument, IDetalleMovimiento> action)
        {
            var item = iconcept.ValidationSet.Where(x => x.MethodName == action.Method.Name).FirstOrDefault();
            if (item != null)
            {
                iconcept.ValidationSet.Remove(item);
            }
        }


        public static void AddValidation(this IEngineDetailConcept iconcept, Func<EngineDocument, IDetalleMovimiento, Task> func, List<string> fields)
        {
            var id = GetId(iconcept);

            // A duplicate by method name is silently ignored, and the id computed above then goes
            // unused.
            var itemExist = iconcept.ValidationSet.Where(x => x.MethodName == func.Method.Name).FirstOrDefault();
            if (itemExist == null)
            {
                iconcept.ValidationSet.Add(new ValidateSetElementDet(id, func, fields));
            }
        }

        public static void AddValidation(this IEngineDetailConcept iconcept, Action<EngineDocument, IDetalleMovimiento> action, List<string> fields)
        {
            var id = GetId(iconcept);

            var itemExist = iconcept.ValidationSet.Where(x => x.MethodName == action.Method.Name).FirstOrDefault();
            if (itemExist == null)
            {
                iconcept.ValidationSet.Add(new ValidateSetElementDet(id, action, fields));
            }
        }

        static int GetId(IEngineDetailConcept iconcept)
        {
            // Example: orders 1, 2, 3 and 9999 give 4. If the set is non-empty but every order is
            // 9999 or more, Max runs on an empty sequence and throws InvalidOperationException.
            return iconcept.ValidationSet.Count == 0 ? 1 : iconcept.ValidationSet.Where(x => x.Order < 9999).Max(m => m.Order) + 1;
        }

        /// <summary>
        /// Remover una validación precargada
        /// </summary>
        public static void RemoveValidation(this IEngineHeaderConcept concept, Action<EngineDocument> action)
        {
            var item = concept.ValidationSet.Where(x => x.MethodName == action.Method.Name).FirstOrDefault();
            if (item != null)
            {
                concept.ValidationSet.Remove(item);
            }
        }

        public static void RemoveValidation(this IEngineHeaderConcept concept, Func<EngineDocument, Task> func)
        {
            var item = concept.ValidationSet.Where(x => x.MethodName == func.Method.Name).FirstOrDefault();
            if (item != null)
            {
                concept.ValidationSet.Remove(item);
            }
        }

        public static void AddValidation(this IEngineHeaderConcept concept, Action<EngineDocument> action, List<string> fields)
        {
            // Unlike the detail version, the header AddValidation does not look for an existing
            // entry with the same method name, so adding the same delegate twice gives two
            // entries.
            concept.ValidationSet.Add(new ValidateSetElementEnc(concept.GetId(), action, fields));
        }

        public static void AddValidation(this IEngineHeaderConcept concept, Func<EngineDocument, Task> func, List<string> fields)
        {
            concept.ValidationSet.Add(new ValidateSetElementEnc(concept.GetId(), func, fields));
        }

        static int GetId(this IEngineHeaderConcept iconcept)
        {
            return iconcept.ValidationSet.Count == 0 ? 1 : iconcept.ValidationSet.Where(x => x.Order < 9999).Max(m => m.Order) + 1;
        }

        public static void AddPostSaveValidation(this IEngineHeaderConcept concept, Action<EngineDocument> action)
        {
            // PostSaveValidationSet may still be null, so it is created here before the first add.
            concept.PostSaveValidationSet = concept.PostSaveValidationSet ?? new List<BasicValidationItem<EngineDocument>>();
            // The order is counted from ValidationSet, not from PostSaveValidationSet, so
            // post-save ids continue the main numbering; the field list is always empty.
            concept.PostSaveValidationSet.Add(new BasicValidationItem<EngineDocument>(concept.GetId(), action, new List<string>()));
        }


        public static void AddPostSaveValidation(this IEngineHeaderConcept concept, Func<EngineDocument, Task> func)
        {
            concept.PostSaveValidationSet = concept.PostSaveValidationSet ?? new List<BasicValidationItem<EngineDocument>>();
            concept.PostSaveValidationSet.Add(new BasicValidationItem<EngineDocument>(concept.GetId(), func, new List<string>()));
        }
    }
}
