/*
 * Holds the documents offered for reporting, each with an id, name, copy count, mail flag, image
 * and selection state. ReportsParameters starts with an empty ObservableCollection. AddReport
 * builds one ReportParameters per call and appends it, so the collection raises a change
 * notification for each item. Every property setter goes through SetProperty from the shared view
 * model base.
 */
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Imagenes;


namespace EvvaRex.ReportsBO
{
    public class ReportsParameters :EvvaRexViewModelBase
    {
        private ObservableCollection<ReportParameters> _DocumentosDisponibles;
        public ObservableCollection<ReportParameters> DocumentosDisponibles
        {
            get
            {
                return _DocumentosDisponibles;
            }
            set
            {
                SetProperty(ref _DocumentosDisponibles, value);
            }
        }

        public ReportsParameters()
        {
            // Starting with an empty collection lets AddReport append without a null check.
            DocumentosDisponibles = new ObservableCollection<ReportParameters>();
        }

        public void AddReport(int id, string Nombre, int copias, bool enviarpormail, string Image, bool seleccionado)
        {
            // IsNullOrWhiteSpace already covers null and empty, so any blank image, for example "
            // ", falls back to Imagenes.IMG_ListaTabla.
            if (string.IsNullOrEmpty(Image) || string.IsNullOrWhiteSpace(Image)) Image = Imagenes.IMG_ListaTabla;
            // Ids are not checked for uniqueness, so adding the same id twice gives two entries.
            DocumentosDisponibles.Add(new ReportParameters(id, Nombre, copias, enviarpormail, Image, seleccionado));   
        }

    }
    public class ReportParameters : EvvaRexViewModelBase
    {
        private int _Id;
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        private bool _Seleccionado;
        public bool Seleccionado
        {
            get
            {
                return _Seleccionado;
            }
            set
            {
                SetProperty(ref _Seleccionado, value);
            }
        }

        private string _NombreDocumento;
        public string NombreDocumento
        {
            get
            {
                return _NombreDocumento;
            }
            set
            {
                SetProperty(ref _NombreDocumento, value);
            }
        }

        private int _NumeroCopias;
        public int NumeroCopias
        {
            get
            {
                return _NumeroCopias;
            }
            set
            {
                SetProperty(ref _NumeroCopias, value);
            }
        }

        private bool _EnviarPorMail;
        public bool EnviarPorMail
        {
            get
            {
                return _EnviarPorMail;
            }
            set
            {
                SetProperty(ref _EnviarPorMail, value);
            }
        }

        private string _ImageSource;
        public string ImageSource
        {
            get
            {
                return _ImageSource;
            }
            set
            {
                SetProperty(ref _ImageSource, value);
            }
        }

        /// <summary>
        /// Leaves Id and NumeroCopias at 0, both flags false and the strings null.
        /// </summary>
        public ReportParameters()
        {

        }

        public ReportParameters(int id, string Nombre, int copias, bool enviarpormail, string Image, bool seleccionado)
        {
            // Values are assigned through the properties, so each one passes through SetProperty
            // rather than being written to the fields directly.
            Id = id;
            NombreDocumento = Nombre;
            NumeroCopias = copias;
            EnviarPorMail = enviarpormail;
            ImageSource = Image;
            Seleccionado = seleccionado;
        }

    }

}
