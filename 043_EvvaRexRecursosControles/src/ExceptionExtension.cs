/*
 * Builds a text report from an exception, and groups WPF keyboard keys into named sets.
 * GetExceptionInfoAsText puts validation errors and inner exception messages ahead of the top
 * message and stack trace. IsInKeysGroup builds the chosen group from the static arrays on each
 * call and checks membership.
 */
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Validation;
using System.Linq;
using System.Windows.Input;

namespace EvvaRex.Recursos.Controles
{
    public static class ExceptionExtensions
    {
        public static string GetExceptionInfoAsText(this Exception e)
        {
            // A null exception yields an empty string rather than a report.
            if (e == null) return string.Empty;
            string moreInfo = "";
            Exception innerEx;
            // The exact runtime type is compared, so a subclass of DbEntityValidationException
            // does not have its property errors listed.
            if (e.GetType() == typeof(DbEntityValidationException))
            {
                var valEx = (DbEntityValidationException)e;
                foreach (var valErrors in valEx.EntityValidationErrors)
                {
                    foreach (var item in valErrors.ValidationErrors)
                    {
                        // Each validation error, across every entity, becomes its own line of the
                        // form PropertyName: ErrorMessage.
                        moreInfo += string.Format("\n{0}: {1}", item.PropertyName, item.ErrorMessage);
                    }
                }
            }

            // Walks the whole inner chain: for an exception wrapping A, which wraps B, moreInfo
            // gains "\nA\nB" after any validation lines.
            for (innerEx = e.InnerException; innerEx != null; innerEx = innerEx.InnerException)
            {
                moreInfo += string.Format("\n{0}", innerEx.Message);
            }
            // The report opens with an empty line, then the collected details, the top message, a
            // blank line and the stack trace, the last three each passed through TrimCrLf.
            return string.Format("{0}\n{1}\n{2}\n\n{3}", string.Empty,
                moreInfo.TrimCrLf(),
                e.Message.TrimCrLf(),
                e.StackTrace.TrimCrLf());
        }
    }
    /// <summary>
    /// This class defines groups of keys on the Keyboard.
    /// <para>
    /// <b>NavigationKeys</b> is the group that contains the keys that are used for navigation on the Keyboard.
    /// <b>BehaviorKeys</b> is the group that contains keys that determine the behavior of the Screen or change it's contents.
    /// <b>OtherKeys</b> contains miscellaneous Keys.
    /// </para>
    /// </summary>
    public static class Keys
    {

        /// <summary>
        /// A fresh list is filled and searched on every call. Key.Space is found for
        /// NavigationAndBehaviorKeys but not for TeclasFuncionales, and a group value with no case
        /// leaves the list empty, so the result is false.
        /// </summary>
        public static bool IsInKeysGroup(Key key, IsInKeyGroup group)
        {
            List<Key> keys = new List<Key>();
            // Only the combined group adds OtherKeys.
            switch (group)
            {
                case IsInKeyGroup.NavigationKeys:
                    keys.AddRange(NavigationKeys.ToList()); break;
                case IsInKeyGroup.BehaviorKeys:
                    keys.AddRange(BehaviorKeys.ToList()); break;
                case IsInKeyGroup.NavigationAndBehaviorKeys:
                    keys.AddRange(NavigationKeys.ToList());
                    keys.AddRange(BehaviorKeys.ToList());
                    keys.AddRange(OtherKeys.ToList());
                    break;
                case IsInKeyGroup.TeclasFuncionales:
                    keys.AddRange(NavigationKeys.ToList());
                    keys.AddRange(BehaviorKeys.ToList());
                    break;
                case IsInKeyGroup.Directional:
                    // Directional uses its own fixed set, not the arrays, so Enter and the
                    // modifier keys are not in it.
                    keys.AddRange(new[] { Key.Left, Key.Right, Key.Up, Key.Down, Key.PageUp, Key.PageDown });
                    break;
            }
            return keys.Contains(key);
        }

        public static Key[] OtherKeys = new Key[] { Key.None, Key.Space, Key.Back, Key.Delete };

        public static Key[] NavigationKeys = new Key[] { Key.Down, Key.Enter, Key.Return, Key.Left,
            Key.LeftAlt, Key.LeftCtrl, Key.LeftShift,
            Key.Right, Key.RightAlt,Key.RightCtrl, Key.RightShift, Key.Up, Key.PageUp, Key.PageDown};

        public static Key[] BehaviorKeys = new Key[] {Key.F1, Key.F2, Key.F3, Key.F4, Key.F5,
            Key.F6, Key.F7, Key.F8, Key.F9, Key.F10, Key.F11, Key.F12, Key.F13,
            Key.F14, Key.F15, Key.F16, Key.F17, Key.F18, Key.F19, Key.F20, Key.F21, Key.F22, Key.F23, Key.F24,
            Key.Pause, Key.Tab, Key.CapsLock, Key.Escape };

    }
}
