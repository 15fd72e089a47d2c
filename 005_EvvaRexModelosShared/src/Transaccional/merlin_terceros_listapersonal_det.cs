/*
 * Detail line of a personnel list: one third party, identified by NumIdTercero, placed in the list
 * NumIdLista for company IntIdEmpresa. The header Merlin_Terceros_ListaPersonal_Enc holds these
 * lines in a collection. Each line also points back to its header through an ignored navigation.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Terceros_ListaPersonal_Det : BaseModel
    {
        private decimal _NumIdLista;
        private decimal _NumIdTercero;
        private int _IntIdEmpresa;
        /// <summary>
        /// Back-reference to the header, left out of the table mapping. Setting it does not copy
        /// the header's NumIdLista or IntIdEmpresa into this line, so both ids must be set as well
        /// for a saved line to match its header.
        /// </summary>
        private Merlin_Terceros_ListaPersonal_Enc _Merlin_Terceros_ListaPersonal_Enc;
    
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
    
        public decimal NumIdTercero
        {
            get
            {
                return _NumIdTercero;
            }
            set
            {
                SetProperty(ref _NumIdTercero, value);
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
        public virtual Merlin_Terceros_ListaPersonal_Enc Merlin_Terceros_ListaPersonal_Enc
        {
            get
            {
                return _Merlin_Terceros_ListaPersonal_Enc;
            }
            set
            {
                SetProperty(ref _Merlin_Terceros_ListaPersonal_Enc, value);
            }
        }

        
    }
}
