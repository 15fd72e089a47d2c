/*
 * Holds the licensing data for one customer contract. Init loads the Merlin_Contratos row by id,
 * and when ModoEvvaRex is on, it fetches the customer from the customer-care service as Base64
 * text. That text is unzipped, decrypted with the ClavePrivada and OwnerKey parameters, and parsed
 * as JSON into LicencingInfo. Additional databases are edited in a separate collection and copied
 * back only in SaveChangesAsync, which reverses that pipeline, sends the result, merges the
 * returned EstadoProceso into EstadoValidar and reloads. Picking a contract in BusqTercero calls
 * Init, and the commands dereference Tercero and LicencingInfo, so a load has to finish before
 * they are used.
 */
using EvvaRex.Common.API;
using EvvaRex.Common.API.CustomerCare;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using System.ServiceModel;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Api;

namespace EvvaRex.Administrativo.BO.Maestros
{
    public class TerceroVM : BaseModel
    {

        #region propiedades

        [System.Xml.Serialization.XmlIgnore]
        private AsyncObservableCollection<EvvaRex_SoaCustomer_AditionalDataBases> _BasesDeDatosAdicionales;
        /// <summary>
        /// Working copy of the licence's additional databases; removals made through
        /// DeleteAdditionalDbCommand reach LicencingInfo only when SaveChangesAsync copies this
        /// collection back.
        /// </summary>
        public AsyncObservableCollection<EvvaRex_SoaCustomer_AditionalDataBases> BasesDeDatosAdicionales
        {
            get
            {
                return _BasesDeDatosAdicionales;
            }
            set
            {
                SetProperty(ref _BasesDeDatosAdicionales, value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private EvvaRex_SoaCustomer _LicencingInfo;
        /// <summary>
        /// Stays null until CargarInfoLicencia succeeds, and each load, including the one after
        /// every save, replaces it with a new object.
        /// </summary>
        public EvvaRex_SoaCustomer LicencingInfo
        {
            get
            {
                return _LicencingInfo;
            }
            set
            {
                SetProperty(ref _LicencingInfo, value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private BusquedaTerceros _BusqTercero;
        /// <summary>
        /// Created once in the constructor; its SelectedItemChanged event is how a user's selection
        /// reloads this view model.
        /// </summary>
        public BusquedaTerceros BusqTercero
        {
            get
            {
                return _BusqTercero;
            }
            set
            {
                SetProperty(ref _BusqTercero, value);
            }
        }

        /// <summary>
        /// Init sets this to Credentials.Db before passing it to the repository lookup.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public EvvaRexEntities Context { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        private decimal _IdTercero;
        public decimal IdTercero
        {
            get
            {
                return _IdTercero;
            }
            set
            {
                SetProperty(ref _IdTercero, value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private Merlin_Contratos _Tercero;
        public Merlin_Contratos Tercero
        {
            get
            {
                return _Tercero;
            }
            set
            {
                SetProperty(ref _Tercero, value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private DateTime _HoraActualizacion;
        public DateTime HoraActualizacion
        {
            get
            {
                return _HoraActualizacion;
            }
            set
            {
                SetProperty(ref _HoraActualizacion, value);
            }
        }

        #endregion

        #region constructor

        public TerceroVM()
        {
            // The commands must exist before PropertyChanged is subscribed, because
            // RefreshCommands calls into them and would hit null references otherwise.
            DelegateCommands();
            BusqTercero = new BusquedaTerceros(new RolDelTercero[1]);
            BusqTercero.SelectedItemChanged += BusqTercero_SelectedItemChanged;
            this.PropertyChanged += TerceroVM_PropertyChanged;
        }

        /// <summary>
        /// The contract row must load first because CargarInfoLicencia reads Tercero; if the lookup
        /// yields null, the licence step does nothing and the earlier licence data stays.
        /// </summary>
        public async Task Init(decimal idTercero)
        {
            Context = Credentials.Db;
            Tercero = await TercerosRepository.GetByIdAsync(idTercero, Context);
            await CargarInfoLicencia();
        }

        private async void BusqTercero_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // Only selections that are Merlin_Contratos trigger a reload, and their NumIdContrato
            // is the id passed to Init.
            var t = e.SelectedItem as Merlin_Contratos;
            if (t != null)
            {
                await Init(t.NumIdContrato);
            }
        }

        #endregion

        #region comandos

        #region definiciones

        public static System.ServiceModel.BasicHttpsBinding GetHttpsBind()
        {
            // Transport mode requires HTTPS; receive allows ten minutes, while open, close and
            // send allow one minute each.
            BasicHttpsBinding wsBind = new BasicHttpsBinding(BasicHttpsSecurityMode.Transport);
            wsBind.CloseTimeout = TimeSpan.FromMinutes(1);
            wsBind.OpenTimeout = TimeSpan.FromMinutes(1);
            wsBind.ReceiveTimeout = TimeSpan.FromMinutes(10);
            wsBind.SendTimeout = TimeSpan.FromMinutes(1);
            return wsBind;
        }

        public static System.ServiceModel.BasicHttpBinding GetHttpBind()
        {
            // Uses the same timeouts as GetHttpsBind but with no security, for plain HTTP
            // endpoints.
            BasicHttpBinding wsBind = new BasicHttpBinding(BasicHttpSecurityMode.None);
            wsBind.CloseTimeout = TimeSpan.FromMinutes(1);
            wsBind.OpenTimeout = TimeSpan.FromMinutes(1);
            wsBind.ReceiveTimeout = TimeSpan.FromMinutes(10);
            wsBind.SendTimeout = TimeSpan.FromMinutes(1);
            return wsBind;
        }

        public DelegateCommand SendActivationCodeCommand { get; set; }
        public DelegateCommand DeleteAdditionalDbCommand { get; set; }
        public DelegateCommand SendCustInfoCommand { get; set; }
        public DelegateCommand SaveLicenceInfoCommand { get; set; }


        /// <summary>
        /// Only these two commands are re-evaluated on each property change of this view model.
        /// </summary>
        private void RefreshCommands()
        {
            SendActivationCodeCommand.RaiseCanExecuteChanged();
            DeleteAdditionalDbCommand.RaiseCanExecuteChanged();
        }

        private void TerceroVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshCommands();
        }

        private void DelegateCommands()
        {
            SaveLicenceInfoCommand = new DelegateCommand(ExecuteSaveLicenceInfo, CanExecuteSaveLicenceInfo, Key.Escape);
            SendActivationCodeCommand = new DelegateCommand(ExecuteSendActivationCode, CanExecuteSendActivationCode, Key.Escape);
            DeleteAdditionalDbCommand = new DelegateCommand(ExecuteDeleteAdditionalDb, CanExecuteDeleteAdditionalDb, Key.Escape);
            SendCustInfoCommand = new DelegateCommand(ExecuteSendCustInfo, CanExecuteSendCustInfo, Key.Escape);
        }

        #endregion

        public bool CanExecuteSendActivationCode(object p)
        {
            return true;
        }
        public async void ExecuteSendActivationCode(object p)
        {
            // The licence is saved first, and the activation code is requested only if
            // EstadoValidar has no inconsistencies once the save result is merged in.
            var estado = await SaveChangesAsync();
            EstadoValidar.Join(estado);
            if (!EstadoValidar.TieneInconsistencias)
            {
                var svc = ServicesFactory.GetCustCareService();
                try
                {
                    // The trimmed StrNitUsuario identifies the customer, and on success an
                    // informational message naming the contract's e-mail is added.
                    var respuesta = await svc.GetActivationCodeAsync(new LicencingModel { Identificacion = Tercero.StrNitUsuario.Trim() });
                    EstadoValidar.AddInconsistencia(Labels.LICENCIAMIENTO_Origen,
                                                            Labels.LICENCIAMIENTO_LicenciaActualizada
                                                            + " " + Tercero.StrEmail,
                                                            TipoInconsistencia.Informativo);
                }
                catch (Exception ex)
                {
                    // A service exception is recorded in EstadoValidar with the method path as its
                    // origin text instead of being rethrown.
                    EstadoValidar.AddInconsistencia(string.Empty, $"{nameof(TerceroVM)}.{nameof(ExecuteSendActivationCode)}().svc.GetActivationCodeAsync()", ex);
                }
            }
            else
                EstadoValidar.AddInconsistencia(Labels.LICENCIAMIENTO_Origen, Errores.LICENCIAMIENTO_ErrorActualizandoLicencia ?? string.Empty, TipoInconsistencia.Informativo);
        }

        public bool CanExecuteDeleteAdditionalDb(object p)
        {
            return true;
        }
        public void ExecuteDeleteAdditionalDb(object p)
        {
            // The command parameter must be the row itself; any other value is ignored.
            var a = p as EvvaRex_SoaCustomer_AditionalDataBases;
            if (a != null)
            {
                BasesDeDatosAdicionales.Remove(a);
            }
        }

        public bool CanExecuteSendCustInfo(object p)
        {
            return true;
        }
        public async void ExecuteSendCustInfo(object p)
        {
            var svc = ServicesFactory.GetCustCareService();
            // The service's text reply is shown unchanged as an informational message.
            var respuesta = await svc.GetCustinfoAsync(Tercero.StrNitUsuario.Trim());
            EstadoValidar.AddInconsistencia(string.Empty,
                                                            respuesta,
                                                            TipoInconsistencia.Informativo);
        }

        public bool CanExecuteSaveLicenceInfo(object p)
        {
            return true;
        }
        public async void ExecuteSaveLicenceInfo(object p)
        {
            // The confirmation message is added once the save finishes, without checking the
            // returned EstadoProceso.
            await SaveChangesAsync();
            EstadoValidar.AddInconsistencia(Labels.LICENCIAMIENTO_Origen,
                                                            Labels.LICENCIAMIENTO_LicenciaActualizada
                                                            + " " + Tercero.StrEmail,
                                                            TipoInconsistencia.Informativo);
        }

        #endregion 

        #region metodos

        /// <summary>
        /// Only runs when a customer is loaded and the company parameter "ModoEvvaRex" is true.
        /// The (bool) cast throws if that parameter is missing.
        /// </summary>
        private async Task CargarInfoLicencia()
        {
            if (Tercero != null && (bool)ParametrosEmpresa.ParametroEmpresa("ModoEvvaRex"))
            {
                try
                {
                    var svc = ServicesFactory.GetCustCareService();
                    // A null response takes the else branch, which starts a blank licence.
                    var LicencingInfoS = await svc.GetCustomerAsync(Tercero.StrNitUsuario);

                    if (LicencingInfoS != null)
                    {
                        // Decodes Base64, then unzips, then decrypts with the two company
                        // parameters. This is the exact reverse of the encrypt, zip and Base64
                        // order in SaveChangesAsync, so both must change together.
                        var custJson = AesCryptHelper.DeCrypt(Zipper.Unzip(Convert.FromBase64String(LicencingInfoS)),
                           (string)ParametrosEmpresa.ParametroEmpresa("ClavePrivada"),
                           (string)ParametrosEmpresa.ParametroEmpresa("OwnerKey"));

                        LicencingInfo = JsonConvert.DeserializeObject<EvvaRex_SoaCustomer>(custJson);
                        // The list is copied into a new collection, so edits to
                        // BasesDeDatosAdicionales leave LicencingInfo's list untouched until a
                        // save.
                        BasesDeDatosAdicionales = new AsyncObservableCollection<EvvaRex_SoaCustomer_AditionalDataBases>(LicencingInfo.EvvaRex_SoaCustomer_AditionalDataBases);
                    }
                    else
                    {
                        // A new licence starts with CustomerId 0 and BestTimeToUpdate 18:00, which
                        // makes HoraActualizacion today at 18:00.
                        LicencingInfo = new EvvaRex_SoaCustomer { CustomerId = 0, BestTimeToUpdate = new TimeSpan(18, 0, 0) };
                        BasesDeDatosAdicionales = new AsyncObservableCollection<EvvaRex_SoaCustomer_AditionalDataBases>();
                    }

                    // On this path, name, mail and identification are overwritten from the
                    // contract row, so Tercero's values take precedence over the stored ones.
                    LicencingInfo.Name = Tercero.StrNombreUsuario;
                    LicencingInfo.Mail = Tercero.StrEmail;
                    LicencingInfo.Identification = Tercero.StrNitUsuario;
                    HoraActualizacion = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                        LicencingInfo.BestTimeToUpdate.Hours, LicencingInfo.BestTimeToUpdate.Minutes, 0);

                    LicencingInfo.PropertyChanged += LicencingInfo_PropertyChanged;
                }
                catch (Exception ex)
                {
                    // Any failure from the service call through deserialization is recorded in
                    // EstadoValidar instead of being thrown.
                    EstadoValidar.AddInconsistencia(string.Empty, $"{nameof(TerceroVM)}.{nameof(CargarInfoLicencia)}()", ex);
                }
            }
        }

        private void LicencingInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(LicencingInfo.BestTimeToUpdate))
            {
            }
        }

        private async Task<EstadoProceso> SaveChangesAsync()
        {
            // The edited collection must be copied back before serializing, or any deletions would
            // be lost.
            LicencingInfo.EvvaRex_SoaCustomer_AditionalDataBases = new List<EvvaRex_SoaCustomer_AditionalDataBases>(BasesDeDatosAdicionales);
            // ReferenceLoopHandling.Ignore skips properties that point back to an object already
            // being serialized, instead of throwing.
            var customerS = JsonConvert.SerializeObject(LicencingInfo,
                new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });

            // Encryption, zipping and Base64 run outside the try, so a failure here propagates to
            // the calling command.
            var customCrypt = Convert.ToBase64String(Zipper.Zip(
                AesCryptHelper.Crypt(customerS,
                        (string)ParametrosEmpresa.ParametroEmpresa("ClavePrivada"),
                        (string)ParametrosEmpresa.ParametroEmpresa("OwnerKey"))));

            var svc = ServicesFactory.GetCustCareService();
            // Starts empty so a failed call still returns a state that holds the exception.
            var estado = new EstadoProceso();
            try
            {
                var respuesta = await svc.SaveCustomerAsync(new LicencingModel { CustInfo = customCrypt });
                // The reply is JSON for an EstadoProceso, which is merged into EstadoValidar. The
                // reload then replaces LicencingInfo and BasesDeDatosAdicionales with new objects.
                estado = JsonConvert.DeserializeObject<EstadoProceso>(respuesta);
                EstadoValidar.Join(estado);
                await CargarInfoLicencia();
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia(string.Empty, $"{nameof(TerceroVM)}.{nameof(SaveChangesAsync)}()", ex);
            }

            return estado;
        }

        #endregion

    }
}
