/*
 * Holds a collection of per-document options (id, name, copy count, mail flag, image source,
 * selection flag) as bindable objects. ReportsParameters owns the ReportParameters items in an
 * ObservableCollection created by its constructor, and every property on both classes is set
 * through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    public class ReportsParameters : BaseModel
    {
        public ReportsParameters()
        {
            // The collection exists from construction, so callers can add items without a null
            // check unless DocumentosDisponibles is later assigned null.
            DocumentosDisponibles = new ObservableCollection<ReportParameters>();
        }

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
    }
    public class ReportParameters : BaseModel
    {
        public ReportParameters()
        {
        }
        /// <summary>
        /// Assigns through the public setters, so each value passes through SetProperty just as a
        /// later change would; the parameterless constructor instead leaves ints at 0, bools false
        /// and strings null.
        /// </summary>
        public ReportParameters(int id, string Nombre, int copias, bool enviarpormail, string Image,bool seleccionado)
        {
            Id = id;
            NombreDocumento = Nombre;
            NumeroCopias = copias;
            EnviarPorMail = enviarpormail;
            ImageSource = Image;
            Seleccionado = seleccionado;
        }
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
        /// <summary>
        /// No range check is made, so zero or negative copy counts are stored as given.
        /// </summary>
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
    }
}
