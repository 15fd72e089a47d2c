/*
 * The header of a reglamentario PUC: an Int16 id and a description, plus two in-memory
 * collections. One holds the Merlin_Contab_PucEncabezado headers that point at it and the other
 * holds its Merlin_Contab_PucReglamentarioDet rows. Both collections are the reverse side of the
 * IntIdPucReglamentario value those types carry, and [Ignore] excludes them from sqlite-net
 * mapping.
 */
#region Imports
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Contab_PucreglamentarioEnc:BaseModel
    {
        /// <summary>
        /// Creates both collections empty. Adding to them sets neither IntIdPucReglamentario nor
        /// the back reference on the added object, so callers must keep both sides in step.
        /// </summary>
        public Merlin_Contab_PucreglamentarioEnc()
        {
            Merlin_Contab_PucEncabezado = new ObservableCollection<Merlin_Contab_PucEncabezado>();
            Merlin_Contab_PucReglamentarioDet = new ObservableCollection<Merlin_Contab_PucReglamentarioDet>();
        }

        private Int16 _IntIdPucReglamentario;
        public Int16 IntIdPucReglamentario
        {
            get => _IntIdPucReglamentario;
            set => SetProperty(ref _IntIdPucReglamentario, value);
        }
        private String _StrDescripcionPuc;

        public String StrDescripcionPuc
        {
            get => _StrDescripcionPuc;
            set => SetProperty(ref _StrDescripcionPuc, value);
        }

       

         private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucEncabezado> _Merlin_Contab_PucEncabezado;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucEncabezado> Merlin_Contab_PucEncabezado
        {
            get => _Merlin_Contab_PucEncabezado;
            set => SetProperty(ref _Merlin_Contab_PucEncabezado, value);
        }

        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucReglamentarioDet> _Merlin_Contab_PucReglamentarioDet;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucReglamentarioDet> Merlin_Contab_PucReglamentarioDet
        {
            get => _Merlin_Contab_PucReglamentarioDet;
            set => SetProperty(ref _Merlin_Contab_PucReglamentarioDet, value);
        }
    }
}
