/*
 * Links one security object to a group. It holds the group and object ids, an allowed switch, a
 * node index, audit fields and the Segu_Flags attached to the entry, plus client-side navigation
 * back to the segu_Grupos and segu_objetos records. Setters pass each backing field by reference
 * to SetProperty from BaseModel.
 */
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_Objetos_grupo : BaseModel
    {

        /// <summary>
        /// Flag is null until assigned. segu_Grupos.AllFlags skips entries whose Flag is null, so
        /// an entry without a flag does not appear in that list.
        /// </summary>
        private Segu_Flags _Flag;
        public Segu_Flags Flag { get => _Flag; set => SetProperty(ref _Flag, value); }

        /// <summary>
        /// oGrIdGrupo and the segu_Grupos reference are independent, so setting one does not update
        /// the other.
        /// </summary>
        private decimal _oGrIdGrupo;
        public decimal oGrIdGrupo { get => _oGrIdGrupo; set => SetProperty(ref _oGrIdGrupo, value); }

        private decimal _oGrIdObjeto;
        public decimal oGrIdObjeto { get => _oGrIdObjeto; set => SetProperty(ref _oGrIdObjeto, value); }

        private bool _oGrAllowed;
        public bool oGrAllowed { get => _oGrAllowed; set => SetProperty(ref _oGrAllowed, value); }

        private decimal _oGrNodeIndex;
        public decimal oGrNodeIndex { get => _oGrNodeIndex; set => SetProperty(ref _oGrNodeIndex, value); }

        private string _oGrUsuarioCrea;
        public string oGrUsuarioCrea { get => _oGrUsuarioCrea; set => SetProperty(ref _oGrUsuarioCrea, value); }

        private System.DateTime _oGrFechaCrea;
        public System.DateTime oGrFechaCrea { get => _oGrFechaCrea; set => SetProperty(ref _oGrFechaCrea, value); }

        private string _oGrUsuarioModifica;
        public string oGrUsuarioModifica { get => _oGrUsuarioModifica; set => SetProperty(ref _oGrUsuarioModifica, value); }

        private Nullable<System.DateTime> _oGrFechaModifica;
        public Nullable<System.DateTime> oGrFechaModifica { get => _oGrFechaModifica; set => SetProperty(ref _oGrFechaModifica, value); }


        //solo para clientes - SQLite
        private segu_Grupos _segu_Grupos;
        [SQLite.Ignore]
        public virtual segu_Grupos segu_Grupos { get => _segu_Grupos; set => SetProperty(ref _segu_Grupos, value); }

        private segu_objetos _segu_objetos;
        [SQLite.Ignore]
        public virtual segu_objetos segu_objetos { get => _segu_objetos; set => SetProperty(ref _segu_objetos, value); }

    }
}
