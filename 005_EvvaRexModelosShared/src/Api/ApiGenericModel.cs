/*
 * A parameter bag for API calls. It holds a credentials string and six dictionaries keyed by
 * ApiParm: one each for string, decimal, int, bool and DateTime values, and one for objects
 * already serialized by Zipper.ToZJson. The Add overloads put each value in the dictionary that
 * matches its type and return the same instance, so calls can be chained. Get<T> reads from the
 * dictionary chosen by T. ToZJson serializes the whole model, dictionaries included. Keys are
 * unique only within one dictionary, so the same ApiParm can appear once in each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Api
{
    public class ApiGenericModel
    {
        public ApiGenericModel(string creds)
        {
            Creds = creds;
        }

        public string Creds
        {
            get;
            set;
        }

        public Dictionary<ApiParm, string> StringParms { get; set; } = new Dictionary<ApiParm, string>();
        public Dictionary<ApiParm, decimal> NumParms { get; set; } = new Dictionary<ApiParm, decimal>();
        public Dictionary<ApiParm, int> IntParms { get; set; } = new Dictionary<ApiParm, int>();
        public Dictionary<ApiParm, bool> BoolParms { get; set; } = new Dictionary<ApiParm, bool>();
        public Dictionary<ApiParm, DateTime> DateParms { get; set; } = new Dictionary<ApiParm, DateTime>();
        public Dictionary<ApiParm, string> ObjParms { get; set; } = new Dictionary<ApiParm, string>();

        /// <summary>
        /// Stores the value under ApiParm.Default in the dictionary chosen by the static type T,
        /// not the runtime type. Add&lt;object&gt;(5) throws InvalidEnumArgumentException. A second
        /// Add&lt;int&gt; also fails, because Dictionary.Add rejects a Default key that is already
        /// present.
        /// </summary>
        public ApiGenericModel Add<T>(T val)
        {
            ApiParm name = ApiParm.Default;
            if (typeof(T) == typeof(int))
                IntParms.Add(name, Convert.ToInt32(val));
            else if (typeof(T) == typeof(bool))
                BoolParms.Add(name, Convert.ToBoolean(val));
            else if (typeof(T) == typeof(decimal))
                NumParms.Add(name, Convert.ToDecimal(val));
            else if (typeof(T) == typeof(string))
                StringParms.Add(name, Convert.ToString(val));
            else if (typeof(T) == typeof(DateTime))
                DateParms.Add(name, Convert.ToDateTime(val));
            else throw new InvalidEnumArgumentException("Solo se admiten: Int, Bool, Decimal, String, DateTime");
            return this;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so call Delete first to
        /// replace a value.
        /// </summary>
        public ApiGenericModel Add(ApiParm name, int val)
        {
            IntParms.Add(name, val);
            return this;
        }

        public ApiGenericModel Add(ApiParm name, decimal val)
        {
            NumParms.Add(name, val);
            return this;
        }

        public ApiGenericModel Add(ApiParm name, bool val)
        {
            BoolParms.Add(name, val);
            return this;
        }

        public ApiGenericModel Add(ApiParm name, string val)
        {
            StringParms.Add(name, val);
            return this;
        }
        /// <summary>
        /// The object is stored as a ZJson string and read back with GetObject&lt;T&gt;, which
        /// deserializes it.
        /// </summary>
        public ApiGenericModel AddObject(ApiParm name, object val)
        {
            ObjParms.Add(name, Zipper.ToZJson(val));
            return this;
        }

        public ApiGenericModel AddObject(object val)
        {
            ObjParms.Add(ApiParm.Default, Zipper.ToZJson(val));
            return this;
        }

        public ApiGenericModel Add(ApiParm name, DateTime val)
        {
            DateParms.Add(name, val);
            return this;
        }

        /// <summary>
        /// Removes the name from all six dictionaries, so a name reused across types is cleared
        /// everywhere. Names that are absent are ignored.
        /// </summary>
        public void Delete(ApiParm name)
        {
            if (IntParms.ContainsKey(name))
                IntParms.Remove(name);
            if (BoolParms.ContainsKey(name))
                BoolParms.Remove(name);
            if (NumParms.ContainsKey(name))
                NumParms.Remove(name);
            if (StringParms.ContainsKey(name))
                StringParms.Remove(name);
            if (ObjParms.ContainsKey(name))
                ObjParms.Remove(name);
            if (DateParms.ContainsKey(name))
                DateParms.Remove(name);
        }

        public T Get<T>()
        {
            return Get<T>(ApiParm.Default);
        }

        /// <summary>
        /// Any T other than the five handled types reads the raw serialized string from ObjParms.
        /// GetObject&lt;T&gt; is the method that deserializes such entries.
        /// </summary>
        public T Get<T>(ApiParm name)
        {
            Type t = typeof(T);
            object retv = null;
            try
            {
                if (typeof(T) == typeof(int))
                    retv = IntParms[name];
                else if (typeof(T) == typeof(bool))
                    retv = BoolParms[name];
                else if (typeof(T) == typeof(decimal))
                    retv = NumParms[name];
                else if (typeof(T) == typeof(string))
                    retv = StringParms[name];
                else if (typeof(T) == typeof(DateTime))
                    retv = DateParms[name];
                else
                    retv = ObjParms[name];
                // Only KeyNotFoundException is caught. A missing name yields default(T): 0, false,
                // null or DateTime.MinValue.
                return retv == null ? default(T) : (T)Convert.ChangeType(retv, t);
            }
            catch (KeyNotFoundException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Unlike Get&lt;T&gt;, a missing name is not caught here and raises KeyNotFoundException.
        /// </summary>
        public T GetObject<T>(ApiParm name)
        {
            return Zipper.FromZJson<T>(ObjParms[name]);
        }

        public T GetObject<T>()
        {
            return Zipper.FromZJson<T>(ObjParms[ApiParm.Default]);
        }

        /// <summary>
        /// The crypt flag and both keys are passed unchanged to Zipper.ToZJson together with this
        /// whole model.
        /// </summary>
        public string ToZJson(bool crypt = false, string privateKey = null, string publicKey = null) {
            return Zipper.ToZJson(this, crypt, privateKey, publicKey);
        }
    }
}
