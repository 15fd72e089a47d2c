/*
 * Lookup entity for file types: an integer id, a description and an extension string.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_TiposArchivos : BaseModel
    {
        private int _idTipoArchivo;
        private string _strDescripcion;
        private string _strExtencion;
        private Nullable<bool> _bitModificable;

        public int IdTipoArchivo { get => _idTipoArchivo; set => SetProperty(ref _idTipoArchivo, value); }
        public string StrDescripcion { get => _strDescripcion; set => SetProperty(ref _strDescripcion, value); }
        public string StrExtencion { get => _strExtencion; set => SetProperty(ref _strExtencion, value); }
        /// <summary>
        /// BitModificable is nullable, so readers must handle three states; null is neither true
        /// nor false and a plain cast to bool would throw.
        /// </summary>
        public bool? BitModificable { get => _bitModificable; set => SetProperty(ref _bitModificable, value); }
    }
}
