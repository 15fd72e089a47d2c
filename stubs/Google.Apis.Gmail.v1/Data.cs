// Stands in for the Google.Apis.Gmail.v1 package's data classes: the JSON fields the code reads or sends.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Google.Apis.Gmail.v1.Data
{
    public class ListMessagesResponse
    {
        [JsonProperty("messages")] public virtual IList<Message> Messages { get; set; }
        [JsonProperty("nextPageToken")] public virtual string NextPageToken { get; set; }
    }

    public class Message
    {
        [JsonProperty("id")] public virtual string Id { get; set; }
        /// <summary>Milliseconds since the Unix epoch (sent by Gmail as a JSON string).</summary>
        [JsonProperty("internalDate")] public virtual long? InternalDate { get; set; }
        [JsonProperty("payload")] public virtual MessagePart Payload { get; set; }
        [JsonProperty("raw")] public virtual string Raw { get; set; }
    }

    public class MessagePart
    {
        [JsonProperty("filename")] public virtual string Filename { get; set; }
        [JsonProperty("headers")] public virtual IList<MessagePartHeader> Headers { get; set; }
        [JsonProperty("body")] public virtual MessagePartBody Body { get; set; }
        [JsonProperty("parts")] public virtual IList<MessagePart> Parts { get; set; }
    }

    public class MessagePartHeader
    {
        [JsonProperty("name")] public virtual string Name { get; set; }
        [JsonProperty("value")] public virtual string Value { get; set; }
    }

    public class MessagePartBody
    {
        [JsonProperty("attachmentId")] public virtual string AttachmentId { get; set; }
        /// <summary>Base64url data of the part.</summary>
        [JsonProperty("data")] public virtual string Data { get; set; }
    }
}
