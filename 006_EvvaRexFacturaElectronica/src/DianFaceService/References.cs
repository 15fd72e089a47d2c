using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace EvvaRex.FacturaElectronica.DianFaceService
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Evento", Namespace = "http://schemas.datacontract.org/2004/07/Evento")]
    public class Evento : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string CodigoField;

        [OptionalField]
        private string DescripcionField;

        [OptionalField]
        private Entidad EmisorField;

        [OptionalField]
        private NumeroDocumento NumeroDocumentoField;

        [OptionalField]
        private Entidad ReceptorField;

        [OptionalField]
        private ReferenciaDocumento[] ReferenciasDocumentoField;

        [OptionalField]
        private string UUIDField;

        [OptionalField]
        private ValidacionDoc[] ValidacionesDocField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Codigo
        {
            get
            {
                return this.CodigoField;
            }
            set
            {
                if (object.ReferenceEquals(this.CodigoField, value) == false)
                {
                    this.CodigoField = value;
                    RaisePropertyChanged("Codigo");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Descripcion
        {
            get
            {
                return this.DescripcionField;
            }
            set
            {
                if (object.ReferenceEquals(this.DescripcionField, value) == false)
                {
                    this.DescripcionField = value;
                    RaisePropertyChanged("Descripcion");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public Entidad Emisor
        {
            get
            {
                return this.EmisorField;
            }
            set
            {
                if (object.ReferenceEquals(this.EmisorField, value) == false)
                {
                    this.EmisorField = value;
                    RaisePropertyChanged("Emisor");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public NumeroDocumento NumeroDocumento
        {
            get
            {
                return this.NumeroDocumentoField;
            }
            set
            {
                if (object.ReferenceEquals(this.NumeroDocumentoField, value) == false)
                {
                    this.NumeroDocumentoField = value;
                    RaisePropertyChanged("NumeroDocumento");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public Entidad Receptor
        {
            get
            {
                return this.ReceptorField;
            }
            set
            {
                if (object.ReferenceEquals(this.ReceptorField, value) == false)
                {
                    this.ReceptorField = value;
                    RaisePropertyChanged("Receptor");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public ReferenciaDocumento[] ReferenciasDocumento
        {
            get
            {
                return this.ReferenciasDocumentoField;
            }
            set
            {
                if ((this.ReferenciasDocumentoField == value) == false)
                {
                    this.ReferenciasDocumentoField = value;
                    RaisePropertyChanged("ReferenciasDocumento");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string UUID
        {
            get
            {
                return this.UUIDField;
            }
            set
            {
                if (object.ReferenceEquals(this.UUIDField, value) == false)
                {
                    this.UUIDField = value;
                    RaisePropertyChanged("UUID");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public ValidacionDoc[] ValidacionesDoc
        {
            get
            {
                return this.ValidacionesDocField;
            }
            set
            {
                if ((this.ValidacionesDocField == value) == false)
                {
                    this.ValidacionesDocField = value;
                    RaisePropertyChanged("ValidacionesDoc");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReferenciaDocumento", Namespace = "http://schemas.datacontract.org/2004/07/ReferenciaDocumento")]
    public class ReferenciaDocumento : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string DescripcionField;

        [OptionalField]
        private string DocumentTypeIdField;

        [OptionalField]
        private string DocumentTypeNameField;

        [OptionalField]
        private Entidad EmisorField;

        [OptionalField]
        private string FechaField;

        [OptionalField]
        private Entidad ReceptorField;

        [OptionalField]
        private string UUIDField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Descripcion
        {
            get
            {
                return this.DescripcionField;
            }
            set
            {
                if (object.ReferenceEquals(this.DescripcionField, value) == false)
                {
                    this.DescripcionField = value;
                    RaisePropertyChanged("Descripcion");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string DocumentTypeId
        {
            get
            {
                return this.DocumentTypeIdField;
            }
            set
            {
                if (object.ReferenceEquals(this.DocumentTypeIdField, value) == false)
                {
                    this.DocumentTypeIdField = value;
                    RaisePropertyChanged("DocumentTypeId");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string DocumentTypeName
        {
            get
            {
                return this.DocumentTypeNameField;
            }
            set
            {
                if (object.ReferenceEquals(this.DocumentTypeNameField, value) == false)
                {
                    this.DocumentTypeNameField = value;
                    RaisePropertyChanged("DocumentTypeName");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public Entidad Emisor
        {
            get
            {
                return this.EmisorField;
            }
            set
            {
                if (object.ReferenceEquals(this.EmisorField, value) == false)
                {
                    this.EmisorField = value;
                    RaisePropertyChanged("Emisor");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Fecha
        {
            get
            {
                return this.FechaField;
            }
            set
            {
                if (object.ReferenceEquals(this.FechaField, value) == false)
                {
                    this.FechaField = value;
                    RaisePropertyChanged("Fecha");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public Entidad Receptor
        {
            get
            {
                return this.ReceptorField;
            }
            set
            {
                if (object.ReferenceEquals(this.ReceptorField, value) == false)
                {
                    this.ReceptorField = value;
                    RaisePropertyChanged("Receptor");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string UUID
        {
            get
            {
                return this.UUIDField;
            }
            set
            {
                if (object.ReferenceEquals(this.UUIDField, value) == false)
                {
                    this.UUIDField = value;
                    RaisePropertyChanged("UUID");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ValidacionDoc", Namespace = "http://schemas.datacontract.org/2004/07/ValidacionDoc")]
    public class ValidacionDoc : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool IsNotificationField;

        [OptionalField]
        private bool IsValidaField;

        [OptionalField]
        private string MensajeErrorField;

        [OptionalField]
        private string NombreField;

        [OptionalField]
        private string StatusField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public bool IsNotification
        {
            get
            {
                return this.IsNotificationField;
            }
            set
            {
                if ((this.IsNotificationField.Equals(value) != true))
                {
                    this.IsNotificationField = value;
                    RaisePropertyChanged("IsNotification");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public bool IsValida
        {
            get
            {
                return this.IsValidaField;
            }
            set
            {
                if ((this.IsValidaField.Equals(value) != true))
                {
                    this.IsValidaField = value;
                    RaisePropertyChanged("IsValida");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string MensajeError
        {
            get
            {
                return this.MensajeErrorField;
            }
            set
            {
                if (object.ReferenceEquals(this.MensajeErrorField, value) == false)
                {
                    this.MensajeErrorField = value;
                    RaisePropertyChanged("MensajeError");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Nombre
        {
            get
            {
                return this.NombreField;
            }
            set
            {
                if (object.ReferenceEquals(this.NombreField, value) == false)
                {
                    this.NombreField = value;
                    RaisePropertyChanged("Nombre");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if (object.ReferenceEquals(this.StatusField, value) == false)
                {
                    this.StatusField = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ConceptoCorreccion", Namespace = "http://schemas.datacontract.org/2004/07/ConceptoCorreccion")]
    public class ConceptoCorreccion : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string CodigoField;

        [OptionalField]
        private string DescripcionField;

        [OptionalField]
        private string NombreField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Codigo
        {
            get
            {
                return this.CodigoField;
            }
            set
            {
                if (object.ReferenceEquals(this.CodigoField, value) == false)
                {
                    this.CodigoField = value;
                    RaisePropertyChanged("Codigo");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Descripcion
        {
            get
            {
                return this.DescripcionField;
            }
            set
            {
                if (object.ReferenceEquals(this.DescripcionField, value) == false)
                {
                    this.DescripcionField = value;
                    RaisePropertyChanged("Descripcion");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public string Nombre
        {
            get
            {
                return this.NombreField;
            }
            set
            {
                if (object.ReferenceEquals(this.NombreField, value) == false)
                {
                    this.NombreField = value;
                    RaisePropertyChanged("Nombre");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public partial class WcfDianCustomerServicesClient : ClientBase<IWcfDianCustomerServices>, IWcfDianCustomerServices
    {
        public WcfDianCustomerServicesClient()
        {
        }

        public WcfDianCustomerServicesClient(string endpointConfigurationName) :
                base(new System.ServiceModel.Description.ServiceEndpoint(System.ServiceModel.Description.ContractDescription.GetContract(typeof(IWcfDianCustomerServices)), GetBindingForEndpoint(endpointConfigurationName), null))
        {
        }

        public WcfDianCustomerServicesClient(string endpointConfigurationName, string remoteAddress) :
                base(GetBindingForEndpoint(endpointConfigurationName), new EndpointAddress(remoteAddress))
        {
        }

        public WcfDianCustomerServicesClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(GetBindingForEndpoint(endpointConfigurationName), remoteAddress)
        {
        }

        public WcfDianCustomerServicesClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public ExchangeEmailResponse GetExchangeEmails()
        {
            return base.Channel.GetExchangeEmails();
        }

        public System.Threading.Tasks.Task<ExchangeEmailResponse> GetExchangeEmailsAsync()
        {
            return base.Channel.GetExchangeEmailsAsync();
        }

        public DianResponse GetStatus(string trackId)
        {
            return base.Channel.GetStatus(trackId);
        }

        public System.Threading.Tasks.Task<DianResponse> GetStatusAsync(string trackId)
        {
            return base.Channel.GetStatusAsync(trackId);
        }

        public DianResponse[] GetStatusZip(string trackId)
        {
            return base.Channel.GetStatusZip(trackId);
        }

        public System.Threading.Tasks.Task<DianResponse[]> GetStatusZipAsync(string trackId)
        {
            return base.Channel.GetStatusZipAsync(trackId);
        }

        public DianResponse GetStatusEvent(string trackId)
        {
            return base.Channel.GetStatusEvent(trackId);
        }

        public System.Threading.Tasks.Task<DianResponse> GetStatusEventAsync(string trackId)
        {
            return base.Channel.GetStatusEventAsync(trackId);
        }

        public UploadDocumentResponse SendBillAsync(string fileName, byte[] contentFile)
        {
            return base.Channel.SendBillAsync(fileName, contentFile);
        }

        public System.Threading.Tasks.Task<UploadDocumentResponse> SendBillAsyncAsync(string fileName, byte[] contentFile)
        {
            return base.Channel.SendBillAsyncAsync(fileName, contentFile);
        }

        public UploadDocumentResponse SendTestSetAsync(string fileName, byte[] contentFile, string testSetId)
        {
            return base.Channel.SendTestSetAsync(fileName, contentFile, testSetId);
        }

        public System.Threading.Tasks.Task<UploadDocumentResponse> SendTestSetAsyncAsync(string fileName, byte[] contentFile, string testSetId)
        {
            return base.Channel.SendTestSetAsyncAsync(fileName, contentFile, testSetId);
        }

        public DianResponse SendBillSync(string fileName, byte[] contentFile)
        {
            return base.Channel.SendBillSync(fileName, contentFile);
        }

        public System.Threading.Tasks.Task<DianResponse> SendBillSyncAsync(string fileName, byte[] contentFile)
        {
            return base.Channel.SendBillSyncAsync(fileName, contentFile);
        }

        public UploadDocumentResponse SendBillAttachmentAsync(string fileName, byte[] contentFile)
        {
            return base.Channel.SendBillAttachmentAsync(fileName, contentFile);
        }

        public System.Threading.Tasks.Task<UploadDocumentResponse> SendBillAttachmentAsyncAsync(string fileName, byte[] contentFile)
        {
            return base.Channel.SendBillAttachmentAsyncAsync(fileName, contentFile);
        }

        public DianResponse SendEventUpdateStatus(byte[] contentFile)
        {
            return base.Channel.SendEventUpdateStatus(contentFile);
        }

        public System.Threading.Tasks.Task<DianResponse> SendEventUpdateStatusAsync(byte[] contentFile)
        {
            return base.Channel.SendEventUpdateStatusAsync(contentFile);
        }

        public DianResponse SendNominaSync(byte[] contentFile)
        {
            return base.Channel.SendNominaSync(contentFile);
        }

        public System.Threading.Tasks.Task<DianResponse> SendNominaSyncAsync(byte[] contentFile)
        {
            return base.Channel.SendNominaSyncAsync(contentFile);
        }

        public NumberRangeResponseList GetNumberingRange(string accountCode, string accountCodeT, string softwareCode)
        {
            return base.Channel.GetNumberingRange(accountCode, accountCodeT, softwareCode);
        }

        public System.Threading.Tasks.Task<NumberRangeResponseList> GetNumberingRangeAsync(string accountCode, string accountCodeT, string softwareCode)
        {
            return base.Channel.GetNumberingRangeAsync(accountCode, accountCodeT, softwareCode);
        }

        public EventResponse GetXmlByDocumentKey(string trackId)
        {
            return base.Channel.GetXmlByDocumentKey(trackId);
        }

        public System.Threading.Tasks.Task<EventResponse> GetXmlByDocumentKeyAsync(string trackId)
        {
            return base.Channel.GetXmlByDocumentKeyAsync(trackId);
        }

        public DianResponse GetReferenceNotes(string trackId)
        {
            return base.Channel.GetReferenceNotes(trackId);
        }

        public System.Threading.Tasks.Task<DianResponse> GetReferenceNotesAsync(string trackId)
        {
            return base.Channel.GetReferenceNotesAsync(trackId);
        }

        public AdquirienteResponse GetAcquirer(string identificationType, string identificationNumber)
        {
            return base.Channel.GetAcquirer(identificationType, identificationNumber);
        }

        public System.Threading.Tasks.Task<AdquirienteResponse> GetAcquirerAsync(string identificationType, string identificationNumber)
        {
            return base.Channel.GetAcquirerAsync(identificationType, identificationNumber);
        }

        public DocumentInfoResponse GetDocumentInfo(string uuid)
        {
            return base.Channel.GetDocumentInfo(uuid);
        }

        public System.Threading.Tasks.Task<DocumentInfoResponse> GetDocumentInfoAsync(string uuid)
        {
            return base.Channel.GetDocumentInfoAsync(uuid);
        }
    }
}
