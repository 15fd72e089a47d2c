/*
 * Header of a personnel list: its decimal id, a user string, a link-type string and a company id,
 * plus the detail lines. The constructor starts the detail collection empty. The collection is not
 * part of the SQLite mapping, so lines are saved as their own Merlin_Terceros_ListaPersonal_Det
 * rows.
 */
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Terceros_ListaPersonal_Enc : BaseModel
    {
        private decimal _NumIdLista;
        private string _StrUsuario;
        private string _StrTipoVinculo;
        /// <summary>
        /// The company id is repeated on every detail line. Nothing here keeps the two values equal
        /// when this one changes.
        /// </summary>
        private int _IntIdEmpresa;
        private ObservableCollection<Merlin_Terceros_ListaPersonal_Det> _Merlin_Terceros_ListaPersonal_Det;
        /// <summary>
        /// Starts an empty detail collection so callers can add at once. Adding a line does not set
        /// that line's NumIdLista, IntIdEmpresa or header reference. For example, a line added to
        /// list 7 keeps NumIdLista 0 until it is assigned.
        /// </summary>
        public Merlin_Terceros_ListaPersonal_Enc()
        {

            this.Merlin_Terceros_ListaPersonal_Det = new ObservableCollection<Merlin_Terceros_ListaPersonal_Det>();
        }

    
        public decimal NumIdLista
        {
            get
            {
                return _NumIdLista;
            }
            set
            {
                SetProperty(ref _NumIdLista, value);
            }
        }
    
        public string StrUsuario
        {
            get
            {
                return _StrUsuario;
            }
            set
            {
                SetProperty(ref _StrUsuario, value);
            }
        }
    
        public string StrTipoVinculo
        {
            get
            {
                return _StrTipoVinculo;
            }
            set
            {
                SetProperty(ref _StrTipoVinculo, value);
            }
        }
    
        public int IntIdEmpresa
        {
            get
            {
                return _IntIdEmpresa;
            }
            set
            {
                SetProperty(ref _IntIdEmpresa, value);
            }
        }
    
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Terceros_ListaPersonal_Det> Merlin_Terceros_ListaPersonal_Det
        {
            get
            {
                return _Merlin_Terceros_ListaPersonal_Det;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_ListaPersonal_Det, value);
            }
        }

        
    }
}
