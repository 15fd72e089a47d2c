// Stands in for the Google.Apis.Gmail.v1 package (Gmail API client), which no registry serves: only the
// members the code calls (list, get and send messages, get an attachment), each a real call to Gmail's REST
// endpoint through the served Google.Apis client base (BaseClientService, ClientServiceRequest).
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : BaseClientService
    {
        public GmailService(Initializer initializer) : base(initializer)
        {
            Users = new UsersResource(this);
        }

        public override IList<string> Features => new string[0];
        public override string Name => "gmail";
        public override string BaseUri => BaseUriOverride ?? "https://gmail.googleapis.com/";
        public override string BasePath => "";

        public virtual UsersResource Users { get; }

        /// <summary>
        /// Only the send and read-only scopes are defined in this stub, while the public Scope
        /// class also lists the other Gmail scopes, such as gmail.modify.
        /// </summary>
        public class Scope
        {
            public static string GmailSend = "https://www.googleapis.com/auth/gmail.send";
            public static string GmailReadonly = "https://www.googleapis.com/auth/gmail.readonly";
        }
    }

    /// <summary>A request of the service: the path parameter userId and the REST path below users/.</summary>
    public abstract class GmailBaseServiceRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        protected GmailBaseServiceRequest(IClientService service, string userId) : base(service)
        {
            UserId = userId;
        }

        [RequestParameter("userId", RequestParameterType.Path)]
        public virtual string UserId { get; private set; }

        protected override void InitParameters()
        {
            base.InitParameters();
            AddPath("userId");
        }

        protected void AddPath(string name) => RequestParameters.Add(name, new Parameter { Name = name, IsRequired = true, ParameterType = "path" });
    }

    /// <summary>
    /// Only Messages is given here; the public UsersResource also has Drafts, History, Labels,
    /// Settings and Threads.
    /// </summary>
    public class UsersResource
    {
        public UsersResource(IClientService service)
        {
            Messages = new MessagesResource(service);
        }

        public virtual MessagesResource Messages { get; }

        public class MessagesResource
        {
            private readonly IClientService service;

            public MessagesResource(IClientService service)
            {
                this.service = service;
                Attachments = new AttachmentsResource(service);
            }

            public virtual AttachmentsResource Attachments { get; }

            public virtual ListRequest List(string userId) => new ListRequest(service, userId);
            public virtual GetRequest Get(string userId, string id) => new GetRequest(service, userId, id);
            public virtual SendRequest Send(Data.Message body, string userId) => new SendRequest(service, body, userId);

            /// <summary>GET users/{userId}/messages?q=...: one page of message ids.</summary>
            public class ListRequest : GmailBaseServiceRequest<Data.ListMessagesResponse>
            {
                public ListRequest(IClientService service, string userId) : base(service, userId) => InitParameters();

                [RequestParameter("q", RequestParameterType.Query)]
                public virtual string Q { get; set; }

                [RequestParameter("pageToken", RequestParameterType.Query)]
                public virtual string PageToken { get; set; }

                public override string MethodName => "list";
                public override string HttpMethod => "GET";
                public override string RestPath => "gmail/v1/users/{userId}/messages";

                protected override void InitParameters()
                {
                    base.InitParameters();
                    // Only q and pageToken are registered here, while the public ListRequest also
                    // takes maxResults, labelIds and includeSpamTrash, so a list in this stub is
                    // always sized by the server's default page.
                    RequestParameters.Add("q", new Parameter { Name = "q", IsRequired = false, ParameterType = "query" });
                    RequestParameters.Add("pageToken", new Parameter { Name = "pageToken", IsRequired = false, ParameterType = "query" });
                }
            }

            /// <summary>GET users/{userId}/messages/{id}?format=...: one message.</summary>
            public class GetRequest : GmailBaseServiceRequest<Data.Message>
            {
                public GetRequest(IClientService service, string userId, string id) : base(service, userId)
                {
                    Id = id;
                    InitParameters();
                }

                [RequestParameter("id", RequestParameterType.Path)]
                public virtual string Id { get; private set; }

                [RequestParameter("format", RequestParameterType.Query)]
                public virtual FormatEnum? Format { get; set; }

                /// <summary>
                /// Only Full is defined in this stub; the public enum also has Minimal, Raw and
                /// Metadata, so a get here can ask for the full payload or leave Format unset, but
                /// cannot ask for any other form.
                /// </summary>
                public enum FormatEnum
                {
                    [StringValue("full")]
                    Full = 1,
                }

                public override string MethodName => "get";
                public override string HttpMethod => "GET";
                public override string RestPath => "gmail/v1/users/{userId}/messages/{id}";

                protected override void InitParameters()
                {
                    base.InitParameters();
                    AddPath("id");
                    RequestParameters.Add("format", new Parameter { Name = "format", IsRequired = false, ParameterType = "query" });
                }
            }

            /// <summary>POST users/{userId}/messages/send with the message (raw RFC 822, base64url) as body.</summary>
            public class SendRequest : GmailBaseServiceRequest<Data.Message>
            {
                public SendRequest(IClientService service, Data.Message body, string userId) : base(service, userId)
                {
                    Body = body;
                    InitParameters();
                }

                private Data.Message Body { get; }
                protected override object GetBody() => Body;

                public override string MethodName => "send";
                public override string HttpMethod => "POST";
                public override string RestPath => "gmail/v1/users/{userId}/messages/send";
            }

            public class AttachmentsResource
            {
                private readonly IClientService service;

                public AttachmentsResource(IClientService service) => this.service = service;

                public virtual GetRequest Get(string userId, string messageId, string id) => new GetRequest(service, userId, messageId, id);

                /// <summary>GET users/{userId}/messages/{messageId}/attachments/{id}: the attachment's data.</summary>
                public class GetRequest : GmailBaseServiceRequest<Data.MessagePartBody>
                {
                    public GetRequest(IClientService service, string userId, string messageId, string id) : base(service, userId)
                    {
                        MessageId = messageId;
                        Id = id;
                        InitParameters();
                    }

                    [RequestParameter("messageId", RequestParameterType.Path)]
                    public virtual string MessageId { get; private set; }

                    [RequestParameter("id", RequestParameterType.Path)]
                    public virtual string Id { get; private set; }

                    public override string MethodName => "get";
                    public override string HttpMethod => "GET";
                    public override string RestPath => "gmail/v1/users/{userId}/messages/{messageId}/attachments/{id}";

                    protected override void InitParameters()
                    {
                        base.InitParameters();
                        AddPath("messageId");
                        AddPath("id");
                    }
                }
            }
        }
    }
}
