/*
 * Describes a task attached to a notice: a name, a TaskInfoType, an id and string parameters, plus
 * in-process delegates and their arguments that JSON leaves out. ToWireDescriptor copies just the
 * serializable part, and MerlinTaskInfoArrayConverter writes arrays of those copies through
 * Zipper.ToZJson as one string value. Reading accepts that string or a plain array, and any
 * failure in either direction yields null instead of an exception.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Base
{

    public class MerlinTaskInfo
    {


        public MerlinTaskInfo() { }
        /// <summary>
        /// TaskType defaults to TaskInfoType.Merlin; TaskId and Parameters stay null.
        /// </summary>
        public MerlinTaskInfo(string taskName, TaskInfoType infoType = TaskInfoType.Merlin)
        {
            TaskType = infoType;
            TaskName = taskName; 
        }

        public string TaskName { get; set; }
        public TaskInfoType TaskType { get; set; }
        public string TaskId { get; set; }
        public List<string> Parameters { get;  set; }
        /// <summary>
        /// Method, AsyncMethod and MethodParms are JsonIgnore, so a task read back from JSON has
        /// all three null until they are set again.
        /// </summary>
        [JsonIgnore]
        public Action<object[]> Method { get; set; }
        /// <summary>
        /// Equivalente asyncrono a Actions<object[]>
        /// </summary>
        [JsonIgnore]
        public Func<object[], Task> AsyncMethod { get; set; }
        [JsonIgnore]
        public object[] MethodParms { get; set; }

        /// <summary>
        /// Builds a new instance with name, type, id and a separate copy of Parameters, so later
        /// edits to one list do not reach the other; the delegates and MethodParms are left out,
        /// and a null Parameters stays null.
        /// </summary>
        public MerlinTaskInfo ToWireDescriptor()
        {
            return new MerlinTaskInfo(TaskName, TaskType)
            {
                TaskId = TaskId,
                Parameters = Parameters == null
                    ? null
                    : new List<string>(Parameters)
            };
        }
    }


    /// <summary>
    /// Writes InfoEstado.Task as a single compact zipped JSON string; reads either that
    /// string or a plain JSON array of task objects.
    /// </summary>
    public class MerlinTaskInfoArrayConverter : JsonConverter<MerlinTaskInfo[]>
    {
        public override void WriteJson(JsonWriter writer, MerlinTaskInfo[] value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            try
            {
                var descriptors = new MerlinTaskInfo[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    var task = value[i];
                    // Null entries stay null in the written array.
                    descriptors[i] = task == null ? null : task.ToWireDescriptor();
                }

                var compact = Zipper.ToZJson(descriptors);
                writer.WriteValue(compact);
            }
            catch (Exception)
            {
                // Any exception while copying or zipping writes null, so Task is lost but the rest
                // of the object still serializes.
                writer.WriteNull();
            }
        }

        public override MerlinTaskInfo[] ReadJson(JsonReader reader, Type objectType,
            MerlinTaskInfo[] existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            try
            {
                if (reader.TokenType == JsonToken.String)
                {
                    var raw = reader.Value?.ToString();
                    if (raw.IsNullOrEmptyOrWhiteSpace())
                        return null;

                    return Zipper.FromZJson<MerlinTaskInfo[]>(raw);
                }

                if (reader.TokenType == JsonToken.StartArray)
                {
                    // An unzipped JSON array of task objects is deserialized as-is.
                    return serializer.Deserialize<MerlinTaskInfo[]>(reader);
                }

                // Token types other than null, string or the start of an array also give null.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

}
