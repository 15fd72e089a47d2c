/*
 * Pairs a short IntIdEstado with its StrDescripcion text. Both setters go through BaseModel's
 * SetProperty, and sqlite-net maps both as columns.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_MovimientoDocumentosFacturacion_Enc_Estados : BaseModel
    {

        /// <summary>
        /// The short type limits this id to the range -32768 to 32767.
        /// </summary>
        private short _IntIdEstado;
        public short IntIdEstado
        {
            get { return _IntIdEstado; }
            set
            {
                SetProperty(ref _IntIdEstado, value, "IntIdEstado");
            }
        }

        private string _StrDescripcion;
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set
            {
                SetProperty(ref _StrDescripcion, value, "StrDescripcion");
            }
        }

    }

}
