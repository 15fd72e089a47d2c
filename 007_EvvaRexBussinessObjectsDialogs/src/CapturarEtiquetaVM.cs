/*
 * View model behind CapturarEtiquetaDialog. It holds the ICapturarEtiquetaInfo that the dialog
 * assigns after construction and raises change notification through BaseModel when that value is
 * replaced.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Dialogs
{
    public class CapturarEtiquetaVM : BaseModel
    {

        #region Campos

        private ICapturarEtiquetaInfo _CapturaInfo;

        #endregion Campos



        #region Constructor
        public CapturarEtiquetaVM()
        {
            this.PropertyChanged += CapturarEtiquetaVM_PropertyChanged;
        }

        #endregion Constructor




        #region Propiedades
        public ICapturarEtiquetaInfo CapturaInfo
        {
            get { return _CapturaInfo; }
            // SetProperty from BaseModel stores the value and raises PropertyChanged, so bindings
            // see the info the dialog assigns after the window is built.
            set { SetProperty(ref _CapturaInfo, value); }
        }

        #endregion Propiedades

        #region Funcionalidad

        private void CapturarEtiquetaVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        #endregion Funcionalidad
    }
}
