/*
 * Drives an email compose form. Recipients are kept as a comma-separated string, attachments and
 * sending go through an EmailGenerator, and email settings are loaded from the cache on first use.
 * Changes on the view model and on the EmailGenerator share one handler, which loads settings if
 * needed, rebuilds the generator's recipient list when the string changes, and re-validates.
 * Validar copies ValidateToSend into EstadoValidar and refreshes SendCommand, so Send is enabled
 * only without inconsistencies. Choosing a person in the search control appends that person's
 * email to the recipient string.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class SendEmailVM : EvvaRexViewModelBase
    {





        #region


        /// <summary>
        /// Settings read from the cache with key 1; copied into EmailManager again before each
        /// send.
        /// </summary>
        EvvaRex.Modelos.Shared.EmailSettings _Settings;
        public EvvaRex.Modelos.Shared.EmailSettings Settings
        {
            get
            {
                return _Settings;
            }

            set
            {
                this.SetProperty(ref _Settings, value);
                OnPropertyChanged(nameof(Settings));
            }
        }




        EvvaRex.BussinessObjects.Notifications.EmailGenerator _EmailManager;
        public EvvaRex.BussinessObjects.Notifications.EmailGenerator EmailManager
        {
            get
            {
                return _EmailManager;
            }

            set
            {
                this.SetProperty(ref _EmailManager, value);
                OnPropertyChanged(nameof(EmailManager));
            }
        }




        #endregion






        #region 

        /// <summary>
        /// Recipients as one comma-separated string; each change through this property replaces
        /// EmailManager.Destinatarios.
        /// </summary>
        string _Destinatarios;
        public string Destinatarios
        {
            get { return _Destinatarios; }
            set { SetProperty(ref _Destinatarios, value); }
        }





        /// <summary>
        /// Person search parameters built in the constructor, with OnSelectedPersonChanged as the
        /// selection callback.
        /// </summary>
        EvvaRex.Modelos.Shared.Search.IEasySearchParms _BusqTercero;
        public EvvaRex.Modelos.Shared.Search.IEasySearchParms BusqTercero
        {
            get { return _BusqTercero; }
            set { SetProperty(ref _BusqTercero, value); }
        }



        #endregion



        public Tools.Dapper.DapperContext Context { get; set; }





        #region Constructores
        public SendEmailVM()
        {
            
            Context = Tools.Dapper.Cx.Default();
            this.DelegateCommands();
            // Must follow DelegateCommands, which creates SendCommand.
            RefreshCommands();
            Destinatarios = string.Empty;
            BusqTercero = SearchFuncs.GetSearchPersonParms(Context,Modelos.Shared.Enums.RolDelTercero.Ninguno,null, OnSelectedPersonChanged);
            // Subscribed after Destinatarios is set and before EmailManager exists; assigning
            // EmailManager next raises PropertyChanged, so the handler's first run loads the
            // settings.
            this.PropertyChanged += SendEmailVM_PropertyChanged;
            EmailManager = new EmailGenerator();
            EmailManager.PropertyChanged += SendEmailVM_PropertyChanged;
        }





        /// <summary>
        /// Async void: the settings load is awaited, so the rest finishes after the event has
        /// returned. EmailManager's changes also arrive here, but only the view model's own
        /// Destinatarios change rebuilds the recipient list.
        /// </summary>
        async void SendEmailVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(Settings==null)
            {
               Settings= await Cache.GetAsync<EmailSettings>(1, Context);
                EmailManager.EmailSettingsLocal = Settings;
            }
            if(e.PropertyName==nameof(Destinatarios) && sender is SendEmailVM)
            {
              string[] adests =  Destinatarios.Split(',');
                EmailManager.Destinatarios = 
                    new AsyncObservableCollection<string>(adests.ToList());
            }

            Validar();
        }




        async Task<bool> OnSelectedPersonChanged(Modelos.Shared.SearchResults arg1, object arg2)
        {
            if(arg1!=null)
            {
              var tercero=  await TerceroFuncs.GetByIdAsync(Convert.ToDecimal(arg1.Key),Context); 
              var mail=  tercero.StrEmail;
                if(mail!=null)
                {
                    if (Destinatarios.ToLower().Trim().Contains(mail.ToLower().Trim()) == false)
                        if (string.IsNullOrWhiteSpace(Destinatarios))
                            Destinatarios = mail;
                        else Destinatarios = Destinatarios + "," + mail;
                }
            }
            return true;
        }

        #endregion







        #region Delegados y Comandos



        public void DelegateCommands()
        {
            SendCommand = new DelegateCommandBase(ExecuteSend, CanExecuteSend);
            AbrirArchivoCommand = 
                new DelegateCommandBase(ExecuteAbrirArchivo, CanExecuteAbrirArchivo);
            
            BorrarArchivoCommand = 
                new DelegateCommandBase(ExecuteBorrarArchivo, CanExecuteBorrarArchivo);

        }

        public void RefreshCommands()
        {
            SendCommand.RaiseCanExecuteChanged();
        }


        #region Send Command
        public DelegateCommandBase SendCommand
        {
            get;
            set;
        }

        public bool CanExecuteSend(object p)
        {
            return !EstadoValidar.TieneInconsistencias;
        }


        public async void ExecuteSend(object p)
        {
            await SendAsync();
        }


        #endregion



        #region AbrirArchivo Command
        public DelegateCommandBase AbrirArchivoCommand
        {
            get;
            set;
        }

        public bool CanExecuteAbrirArchivo(object p)
        {
            return true;
        }


        /// <summary>
        /// The string from FileHelper.GetPath is handed on as a comma-separated list of paths.
        /// </summary>
        public void ExecuteAbrirArchivo(object p)
        {
            
              var path= BussinessObjects.FilesBO.FileHelper.GetPath
                (BussinessObjects.FilesBO.FileHelper.DocumentsFolder(),"");
                AddAttachement(path);
        }


        #endregion

        #region Borrar Archivo Command
        public DelegateCommandBase BorrarArchivoCommand
        {
            get;
            set;
        }

        public bool CanExecuteBorrarArchivo(object p)
        {
            return true;
        }


        /// <summary>
        /// Removes the attachment passed as parameter; any other parameter is ignored.
        /// </summary>
        public void ExecuteBorrarArchivo(object p)
        {
            var at= p as BussinessObjects.Notifications.EmailAttachment;
            if(at!=null)
            EmailManager.Adjuntos.Remove(at);
        }


        #endregion

        #endregion




        /// <summary>
        /// Each comma-separated path becomes an attachment through EmailManager, then the state is
        /// re-validated.
        /// </summary>
        public void AddAttachement(string fileNames)
        {
            string[] files=fileNames.Split(',');
           
            foreach (var file in files)
            {
                EmailManager.GetEmailAttachementFromPath(file);
            }
            Validar();
        }


        /// <summary>
        /// Appends straight to EmailManager.Destinatarios and leaves the Destinatarios string
        /// unchanged, so a later change to that string rebuilds the list from the string alone.
        /// </summary>
        public void AddTo(string emailDirs)
        {
            string[] dirs = emailDirs.Split(',');
            EmailManager.Destinatarios.AddRange(dirs.ToList());
            
        }



        void Validar()
        {
            EstadoValidar.Clean();
            EstadoValidar.JoinSimple(EmailManager.ValidateToSend());
            RefreshCommands();
        }



        /// <summary>
        /// Sends with the current settings while Ocupado is true and merges the send result into
        /// EstadoValidar. If EmailManager.SendAsync throws, Ocupado stays true.
        /// </summary>
        public async Task SendAsync()
        {
            EmailManager.EmailSettingsLocal = Settings;
            Ocupado = true;
          EstadoValidar.JoinSimple( await EmailManager.SendAsync());
            Ocupado = false;
        }
    }
}
