/*
 * A view model that loads and saves tags for one entity. Setting Tipo or IdEntidad raises
 * PropertyChanged, and the handler reloads once both are usable: it fetches the IEtiquetable for
 * that type and id, then its capture info filtered by FiltroGrupos, and publishes the result in
 * EtiquetarInfo. Each selection change on that info saves the tags at once. CalcularAnchoAlto
 * sizes the view from the loaded groups, so it needs EtiquetarInfo to be loaded first.
 */
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository.Tags;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class EtiquetarVM : Modelos.Shared.Base.BaseModel
    {

        private TipoEntidadEtiquetable _Tipo;

        private object _IdEntidad;

        private IEtiquetable _EntidadEtiquetable;

        private ICapturarEtiquetaInfo _EtiquetarInfo;

        /// <summary>
        /// Names of the properties whose change reloads the entity and its tag capture info.
        /// </summary>
        private string[] PropiedadesMonitorear = new string[]
        {
            "Tipo",
            "IdEntidad"
        };

        public EtiquetarVM(object idEntidad, TipoEntidadEtiquetable tipo, List<EvvaRexTagsGroups> grupos = null)
        {
            Tipo = tipo;
            // Tipo is set before this subscription, so only the IdEntidad assignment below can
            // start the first load.
            PropertyChanged += EtiquetarVM_PropertyChanged;

            IdEntidad = idEntidad;
            FiltroGrupos = grupos;
        }

        /// <summary>
        /// Takes the group filter as '~'-separated integer codes: "1~3" becomes groups 1 and 3. A
        /// null, empty or whitespace string leaves FiltroGrupos null, and a non-numeric code makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public EtiquetarVM(object idEntidad, TipoEntidadEtiquetable tipo, string grupos = null)
        {
            FiltroGrupos = null;
            if (!grupos.IsNullOrEmptyOrWhiteSpace())
            {
                var grupostmp = grupos.Split('~').ToList();

                FiltroGrupos = new List<EvvaRexTagsGroups>();
                grupostmp.ForEach(i =>
                {
                    FiltroGrupos.Add((EvvaRexTagsGroups)Convert.ToInt32(i));
                });
            }
            Tipo = tipo;
            PropertyChanged += EtiquetarVM_PropertyChanged;

            IdEntidad = idEntidad;
        }

        private List<EvvaRexTagsGroups> FiltroGrupos { get; set; }

        /// <summary>
        /// Async void handler. It skips the load until Tipo is not NoSeleccionado and IdEntidad is
        /// not null. Any exception is recorded as an inconsistency in EstadoValidar instead of
        /// propagating.
        /// </summary>
        private async void EtiquetarVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (PropiedadesMonitorear.Contains(e.PropertyName))
            {
                if (Tipo != TipoEntidadEtiquetable.NoSeleccionado && IdEntidad != null)
                {
                    try
                    {
                    Modelos.Shared.Base.Messaging.Messenger.Default.Send(new Modelos.Shared.Base.Messaging.GenericMessage(EvvaRex.Modelos.Shared.Enums.MessageType.ShowProgressPanel, null, null));
                        
                    EntidadEtiquetable = await EtiquetablesInfo.GetIEtiquetableEntity((int)Tipo, IdEntidad, Cx.Default());


                    EntidadEtiquetable.FiltroGrupo = FiltroGrupos;

                    CapturarEtiquetaInfo tmpEtiquetarInfo = await EntidadEtiquetable.GetInfoCaptura(FiltroGrupos, Cx.Default());
                    // The subscription is made before the info is published, so every selection
                    // change in the new info is persisted through GuardarEtiquetasAsync.
                    tmpEtiquetarInfo.SelectionChangedAsync += GuardarEtiquetasAsync;
                    EtiquetarInfo = tmpEtiquetarInfo;
                    }
                    catch (Exception ex)
                    {
                        EstadoValidar.AddInconsistencia("", "", ex);
                    }

                }
            }
        }



        /// <summary>
        /// Writes the current tag selection of EtiquetarInfo back for EntidadEtiquetable.
        /// </summary>
        private async Task GuardarEtiquetasAsync()
        {
            await TagExtensions.SaveInfoCaptura(EntidadEtiquetable, EtiquetarInfo, Cx.Default());
        }

        public TipoEntidadEtiquetable Tipo
        {
            get { return _Tipo; }
            set { SetProperty(ref _Tipo, value, nameof(Tipo)); }
        }

        public object IdEntidad
        {
            get { return _IdEntidad; }
            set { SetProperty(ref _IdEntidad, value, nameof(IdEntidad)); }
        }

        public IEtiquetable EntidadEtiquetable
        {
            get { return _EntidadEtiquetable; }
            set { SetProperty(ref _EntidadEtiquetable, value, nameof(EntidadEtiquetable)); }
        }

        public ICapturarEtiquetaInfo EtiquetarInfo { get => _EtiquetarInfo; set => SetProperty(ref _EtiquetarInfo, value, nameof(EtiquetarInfo)); }

        private double _SugestedWidth;
        public double SugestedWidth { get => _SugestedWidth; set => SetProperty(ref _SugestedWidth, value, nameof(SugestedWidth)); }

        private double _SugestedHeigth;
        public double SugestedHeigth { get => _SugestedHeigth; set => SetProperty(ref _SugestedHeigth, value, nameof(SugestedHeigth)); }

        /// <summary>
        /// Lays groups out in up to 4 columns, with 1 row for 4 or fewer groups and 2 rows
        /// otherwise. For 3 groups: width 294*3+40=922 and height 314+70=384. For 6 groups: width
        /// 294*4+40=1216 and height 314*2+70=698.
        /// </summary>
        public void CalcularAnchoAlto()
        {
            double xmin = EtiquetarInfo.DetalleGrupos.Count() <= 4 ? EtiquetarInfo.DetalleGrupos.Count() : 4;
            double ylinea = EtiquetarInfo.DetalleGrupos.Count() <= 4 ? 1 : 2;


            double ladofila = 294D;
            double altofila = 314D;
            double widthborde = 40;
            double heigthtitulo = 70;

            SugestedWidth = ladofila * xmin + widthborde;
            SugestedHeigth = altofila * ylinea + heigthtitulo;
        }
    }
}
