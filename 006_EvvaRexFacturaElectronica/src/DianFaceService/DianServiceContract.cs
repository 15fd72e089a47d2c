/*
 * Declares the SOAP client surface of the DIAN customer service, together with the data types its
 * replies are read into. Each remote operation is declared twice, as a blocking method and as a
 * Task-returning one, with the same Action and ReplyAction. WCF therefore maps both onto a single
 * service operation, and the caller picks the calling style. The client class builds its binding
 * in code through GetBindingForEndpoint. The DataContract types turn reply XML into objects by
 * matching each type's Name and Namespace and each property's name. Changing any of these strings
 * breaks the match with the service without a compile error.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica.DianFaceService
{
    /// <summary>
    /// The DIAN web service (WcfDianCustomerServices, SOAP 1.2 with WS-Addressing) as the client in
    /// References.cs calls it.
    /// </summary>
    [ServiceContract(Namespace = "http://wcf.dian.colombia", ConfigurationName = "DianFaceService.IWcfDianCustomerServices")]
    public interface IWcfDianCustomerServices
    {
        /// <summary>
        /// GetExchangeEmails takes no argument. Its reply is an ExchangeEmailResponse carrying
        /// CsvBase64Bytes, a Success flag and a StatusCode, rather than a DianResponse.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetExchangeEmails", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetExchangeEmailsResponse")]
        ExchangeEmailResponse GetExchangeEmails();
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetExchangeEmails", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetExchangeEmailsResponse")]
        Task<ExchangeEmailResponse> GetExchangeEmailsAsync();

        /// <summary>
        /// GetStatus asks about one trackId and answers with a single DianResponse. GetStatusZip
        /// below takes the same kind of argument but returns an array, so its callers must handle
        /// several entries, none, or a null array.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatus", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusResponse")]
        DianResponse GetStatus(string trackId);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatus", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusResponse")]
        Task<DianResponse> GetStatusAsync(string trackId);

        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusZip", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusZipResponse")]
        DianResponse[] GetStatusZip(string trackId);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusZip", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusZipResponse")]
        Task<DianResponse[]> GetStatusZipAsync(string trackId);

        /// <summary>
        /// GetStatusEvent has exactly the same signature as GetStatus. Only the Action string tells
        /// the service which query is meant, so the two Action values must not be swapped.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusEvent", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusEventResponse")]
        DianResponse GetStatusEvent(string trackId);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusEvent", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetStatusEventResponse")]
        Task<DianResponse> GetStatusEventAsync(string trackId);

        /// <summary>
        /// The remote operation itself is named SendBillAsync, so the Task overload ends in
        /// AsyncAsync. It answers with an UploadDocumentResponse (a ZipKey plus per-file results in
        /// ErrorMessageList) instead of a validation verdict.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAsync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAsyncResponse")]
        UploadDocumentResponse SendBillAsync(string fileName, byte[] contentFile);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAsync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAsyncResponse")]
        Task<UploadDocumentResponse> SendBillAsyncAsync(string fileName, byte[] contentFile);

        /// <summary>
        /// SendTestSetAsync is the same upload with a third argument, testSetId, which travels as
        /// its own element of the request.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendTestSetAsync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendTestSetAsyncResponse")]
        UploadDocumentResponse SendTestSetAsync(string fileName, byte[] contentFile, string testSetId);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendTestSetAsync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendTestSetAsyncResponse")]
        Task<UploadDocumentResponse> SendTestSetAsyncAsync(string fileName, byte[] contentFile, string testSetId);

        /// <summary>
        /// SendBillSync answers in the same call with a full DianResponse: IsValid, the status
        /// fields and ErrorMessage.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillSync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillSyncResponse")]
        DianResponse SendBillSync(string fileName, byte[] contentFile);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillSync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillSyncResponse")]
        Task<DianResponse> SendBillSyncAsync(string fileName, byte[] contentFile);

        /// <summary>
        /// SendBillAttachmentAsync shares SendBillAsync's parameters and reply type; only its
        /// Action differs.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAttachmentAsync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAttachmentAsyncResponse")]
        UploadDocumentResponse SendBillAttachmentAsync(string fileName, byte[] contentFile);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAttachmentAsync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendBillAttachmentAsyncResponse")]
        Task<UploadDocumentResponse> SendBillAttachmentAsyncAsync(string fileName, byte[] contentFile);

        /// <summary>
        /// SendEventUpdateStatus, like SendNominaSync below, takes only the file content and has no
        /// file name parameter.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendEventUpdateStatus", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendEventUpdateStatusResponse")]
        DianResponse SendEventUpdateStatus(byte[] contentFile);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendEventUpdateStatus", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendEventUpdateStatusResponse")]
        Task<DianResponse> SendEventUpdateStatusAsync(byte[] contentFile);

        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendNominaSync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendNominaSyncResponse")]
        DianResponse SendNominaSync(byte[] contentFile);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendNominaSync", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/SendNominaSyncResponse")]
        Task<DianResponse> SendNominaSyncAsync(byte[] contentFile);

        /// <summary>
        /// GetNumberingRange takes three codes as strings. It replies with a
        /// NumberRangeResponseList whose ResponseList holds the NumberRangeResponse entries, next
        /// to an OperationCode and OperationDescription.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetNumberingRange", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetNumberingRangeResponse")]
        NumberRangeResponseList GetNumberingRange(string accountCode, string accountCodeT, string softwareCode);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetNumberingRange", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetNumberingRangeResponse")]
        Task<NumberRangeResponseList> GetNumberingRangeAsync(string accountCode, string accountCodeT, string softwareCode);

        /// <summary>
        /// GetXmlByDocumentKey takes a trackId but replies with an EventResponse, whose XML sits in
        /// XmlBytesBase64.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetXmlByDocumentKey", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetXmlByDocumentKeyResponse")]
        EventResponse GetXmlByDocumentKey(string trackId);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetXmlByDocumentKey", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetXmlByDocumentKeyResponse")]
        Task<EventResponse> GetXmlByDocumentKeyAsync(string trackId);

        /// <summary>
        /// GetReferenceNotes takes a trackId and replies with a single DianResponse.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetReferenceNotes", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetReferenceNotesResponse")]
        DianResponse GetReferenceNotes(string trackId);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetReferenceNotes", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetReferenceNotesResponse")]
        Task<DianResponse> GetReferenceNotesAsync(string trackId);

        /// <summary>
        /// GetAcquirer looks a receiver up by identification type and number. AdquirienteResponse
        /// returns the name and e-mail along with a StatusCode and Message.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetAcquirer", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetAcquirerResponse")]
        AdquirienteResponse GetAcquirer(string identificationType, string identificationNumber);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetAcquirer", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetAcquirerResponse")]
        Task<AdquirienteResponse> GetAcquirerAsync(string identificationType, string identificationNumber);

        /// <summary>
        /// GetDocumentInfo is keyed by uuid rather than trackId and replies with a
        /// DocumentInfoResponse.
        /// </summary>
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetDocumentInfo", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetDocumentInfoResponse")]
        DocumentInfoResponse GetDocumentInfo(string uuid);
        [OperationContract(Action = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetDocumentInfo", ReplyAction = "http://wcf.dian.colombia/IWcfDianCustomerServices/GetDocumentInfoResponse")]
        Task<DocumentInfoResponse> GetDocumentInfoAsync(string uuid);
    }

    public partial class WcfDianCustomerServicesClient
    {
        /// <summary>
        /// The binding the service needs, set in code (there is no application configuration file):
        /// SOAP 1.2 with WS-Addressing over HTTPS, messages signed with the client certificate.
        /// Every endpoint configuration name gets this binding.
        /// </summary>
        public static Binding GetBindingForEndpoint(string endpointConfigurationName)
        {
            // TransportWithMessageCredential means HTTPS protects the channel while the client
            // credential travels inside the SOAP message. The sizes are raised to int.MaxValue
            // because replies carry whole XML or CSV files as byte arrays, and the WCF default
            // message limit of 65536 bytes would reject them. The five-minute timeouts bound how
            // long one call may take.
            var binding = new WSHttpBinding(SecurityMode.TransportWithMessageCredential)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                SendTimeout = TimeSpan.FromMinutes(5),
                ReceiveTimeout = TimeSpan.FromMinutes(5),
            };
            // A certificate credential means the client must have a certificate assigned in
            // ClientCredentials before calling. Without one, WCF fails the call before sending it.
            binding.Security.Message.ClientCredentialType = MessageCredentialType.Certificate;
            // With no security context, no session token is negotiated first. Each request is
            // secured on its own, so there is no extra setup round trip.
            binding.Security.Message.EstablishSecurityContext = false;
            // The reader quotas cap byte[] members (MaxArrayLength) and strings while the XML is
            // read. The defaults of 16384 and 8192 would fail on XmlBytes or CsvBase64Bytes well
            // before the message size limit is reached.
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return binding;
        }
    }

    /// <summary>
    /// DataContractSerializer matches this type by Name and Namespace. Members without an Order are
    /// read in alphabetical order of their names, which is the order the properties are listed in
    /// here. Renaming a property changes the element it expects, and that element then deserializes
    /// as null or false.
    /// </summary>
    [DataContract(Name = "DianResponse", Namespace = "http://schemas.datacontract.org/2004/07/DianResponse")]
    public class DianResponse
    {
        /// <summary>
        /// ErrorMessage is the list of message strings returned with the verdict. Callers should
        /// allow it to be null or empty even when IsValid is false.
        /// </summary>
        [DataMember] public string[] ErrorMessage { get; set; }
        [DataMember] public bool IsValid { get; set; }
        [DataMember] public string StatusCode { get; set; }
        [DataMember] public string StatusDescription { get; set; }
        [DataMember] public string StatusMessage { get; set; }
        /// <summary>
        /// The response has two byte fields for the XML, XmlBase64Bytes and XmlBytes; each maps to
        /// its own element.
        /// </summary>
        [DataMember] public byte[] XmlBase64Bytes { get; set; }
        [DataMember] public byte[] XmlBytes { get; set; }
        [DataMember] public string XmlDocumentKey { get; set; }
        [DataMember] public string XmlFileName { get; set; }
    }

    /// <summary>
    /// An upload reply holds no verdict. ErrorMessageList gives one XmlParamsResponseTrackId per
    /// file, with Success and ProcessedMessage.
    /// </summary>
    [DataContract(Name = "UploadDocumentResponse", Namespace = "http://schemas.datacontract.org/2004/07/UploadDocumentResponse")]
    public class UploadDocumentResponse
    {
        [DataMember] public XmlParamsResponseTrackId[] ErrorMessageList { get; set; }
        [DataMember] public string ZipKey { get; set; }
    }

    [DataContract(Name = "XmlParamsResponseTrackId", Namespace = "http://schemas.datacontract.org/2004/07/XmlParamsResponseTrackId")]
    public class XmlParamsResponseTrackId
    {
        [DataMember] public string DocumentKey { get; set; }
        [DataMember] public string ProcessedMessage { get; set; }
        [DataMember] public string SenderCode { get; set; }
        [DataMember] public bool Success { get; set; }
        [DataMember] public string XmlFileName { get; set; }
    }

    /// <summary>
    /// ResponseList can be null or empty, so check it before iterating.
    /// </summary>
    [DataContract(Name = "NumberRangeResponseList", Namespace = "http://schemas.datacontract.org/2004/07/NumberRangeResponseList")]
    public class NumberRangeResponseList
    {
        [DataMember] public string OperationCode { get; set; }
        [DataMember] public string OperationDescription { get; set; }
        [DataMember] public NumberRangeResponse[] ResponseList { get; set; }
    }

    [DataContract(Name = "NumberRangeResponse", Namespace = "http://schemas.datacontract.org/2004/07/NumberRangeResponse")]
    public class NumberRangeResponse
    {
        /// <summary>
        /// The range limits are long, while the resolution and validity dates arrive as text.
        /// Callers parse them into dates themselves.
        /// </summary>
        [DataMember] public long FromNumber { get; set; }
        [DataMember] public string Prefix { get; set; }
        [DataMember] public string ResolutionDate { get; set; }
        [DataMember] public string ResolutionNumber { get; set; }
        [DataMember] public string TechnicalKey { get; set; }
        [DataMember] public long ToNumber { get; set; }
        [DataMember] public string ValidDateFrom { get; set; }
        [DataMember] public string ValidDateTo { get; set; }
    }

    /// <summary>
    /// Here the byte member is named XmlBytesBase64, in a different word order from DianResponse's
    /// XmlBase64Bytes. Each must match its own service element exactly.
    /// </summary>
    [DataContract(Name = "EventResponse", Namespace = "http://schemas.datacontract.org/2004/07/EventResponse")]
    public class EventResponse
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string ValidationDate { get; set; }
        [DataMember] public byte[] XmlBytesBase64 { get; set; }
    }

    /// <summary>
    /// Success and StatusCode come back together with the CSV bytes, so a failed call is read from
    /// them rather than from empty bytes.
    /// </summary>
    [DataContract(Name = "ExchangeEmailResponse", Namespace = "http://schemas.datacontract.org/2004/07/ExchangeEmailResponse")]
    public class ExchangeEmailResponse
    {
        [DataMember] public byte[] CsvBase64Bytes { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string StatusCode { get; set; }
        [DataMember] public bool Success { get; set; }
    }

    [DataContract(Name = "AdquirienteResponse", Namespace = "http://schemas.datacontract.org/2004/07/AdquirienteResponse")]
    public class AdquirienteResponse
    {
        [DataMember] public string Message { get; set; }
        [DataMember] public string ReceiverEmail { get; set; }
        [DataMember] public string ReceiverName { get; set; }
        [DataMember] public string StatusCode { get; set; }
    }

    /// <summary>
    /// Events carries the document's events, and Code and Message report the outcome of the query.
    /// </summary>
    [DataContract(Name = "DocumentInfoResponse", Namespace = "http://schemas.datacontract.org/2004/07/DocumentInfoResponse")]
    public class DocumentInfoResponse
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public Evento[] Events { get; set; }
    }

    /// <summary>
    /// Entidad pairs a Nit with a Nombre, both kept as text.
    /// </summary>
    [DataContract(Name = "Entidad", Namespace = "http://schemas.datacontract.org/2004/07/Entidad")]
    public class Entidad
    {
        [DataMember] public string Nit { get; set; }
        [DataMember] public string Nombre { get; set; }
    }

    /// <summary>
    /// Prefijo and Numero are both strings, so the number keeps exactly the text the service sends,
    /// including any leading zeros.
    /// </summary>
    [DataContract(Name = "NumeroDocumento", Namespace = "http://schemas.datacontract.org/2004/07/NumeroDocumento")]
    public class NumeroDocumento
    {
        [DataMember] public string Prefijo { get; set; }
        [DataMember] public string Numero { get; set; }
    }
}
