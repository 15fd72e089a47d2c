/*
 * Holds one recorded change of state of a location as a bindable model: when it happened, which
 * location (type code, numeric id, description and name), which user made it (login, tax id and
 * name), the state before and after with a display color and a numeric tag for each, the related
 * guest registration id and free-text notes. Every property except the two tag properties stores
 * into its private field through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;

namespace EvvaRex.Modelos.Shared.Abh
{
    public class CambiosDeEstado : BaseModel
    {
        /// <summary>
        /// Within this class the backing fields are written only by the matching property setters
        /// below, so assigning a field directly would skip SetProperty.
        /// </summary>
        private decimal _Id;
        private DateTime _FechaCambio;
        /// <summary>
        /// Kept as a string code; ConstantesABH in the same namespace defines single-letter
        /// location codes such as "H" and "M", but nothing in this class checks the value.
        /// </summary>
        private string _StrTipoUbicacion;
        private int _IdUbicacion;
        private string _StrDescripcion;
        private string _StrNombreMesa;
        private string _Usuario;
        private string _StrNitUsuario;
        private string _StrNombreUsuario;
        private string _EstadoActual;
        private string _ColorEstadoActual;
        private string _EstadoFinal;
        private string _ColorEstadoFinal;
        /// <summary>
        /// A plain decimal, so an unset registration reads as 0 rather than null, whereas
        /// DatosUbicacionParaFacturar keeps the same id as a nullable decimal.
        /// </summary>
        private decimal _IdRegistroHuesped;
        private string _Anotaciones;

        public decimal Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }
        public DateTime FechaCambio
        {
            get { return _FechaCambio; }
            set { SetProperty(ref _FechaCambio, value); }
        }
        public string StrTipoUbicacion
        {
            get { return _StrTipoUbicacion; }
            set { SetProperty(ref _StrTipoUbicacion, value); }
        }
        public int IdUbicacion
        {
            get { return _IdUbicacion; }
            set { SetProperty(ref _IdUbicacion, value); }
        }
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion, value); }
        }
        public string StrNombreMesa
        {
            get { return _StrNombreMesa; }
            set { SetProperty(ref _StrNombreMesa, value); }
        }
        public string Usuario
        {
            get { return _Usuario; }
            set { SetProperty(ref _Usuario, value); }
        }
        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { SetProperty(ref _StrNitUsuario, value); }
        }
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value); }
        }
        public string EstadoActual
        {
            get { return _EstadoActual; }
            set { SetProperty(ref _EstadoActual, value); }
        }
        public string ColorEstadoActual
        {
            get { return _ColorEstadoActual; }
            set { SetProperty(ref _ColorEstadoActual, value); }
        }
        /// <summary>
        /// This is an auto-property and does not go through SetProperty like EstadoActual beside
        /// it, so setting only the tag calls no BaseModel setter.
        /// </summary>
        public int TagEstadoInicial { get; set; }
        public string EstadoFinal
        {
            get { return _EstadoFinal; }
            set { SetProperty(ref _EstadoFinal, value); }
        }
        public int TagEstadoFinal { get; set; }
        public string ColorEstadoFinal
        {
            get { return _ColorEstadoFinal; }
            set { SetProperty(ref _ColorEstadoFinal, value); }
        }
        public decimal IdRegistroHuesped
        {
            get { return _IdRegistroHuesped; }
            set { SetProperty(ref _IdRegistroHuesped, value); }
        }
        public string Anotaciones
        {
            get { return _Anotaciones; }
            set { SetProperty(ref _Anotaciones, value); }
        }
    }
}
