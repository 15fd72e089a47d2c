/*
 * Represents a security group with its application id, name, description, allowed switch, and
 * creation and modification audit fields. It also has client-side navigation to its application,
 * its object entries, its user memberships and a list of modules. The constructor creates empty
 * segu_Objetos_grupo and segu_usuarios_grupo collections. AllFlags is computed from the first of
 * these: it takes each entry's Flag, skips nulls and returns a new list. Persisted properties pass
 * their backing field by reference to SetProperty from BaseModel, while UgrTipo and AllFlags are
 * plain members.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_Grupos : BaseModel
    {
        public segu_Grupos()
        {
            segu_Objetos_grupo = new ObservableCollection<segu_Objetos_grupo>();
            segu_usuarios_grupo = new ObservableCollection<segu_usuarios_grupo>();
        }
        /// <summary>
        /// GrpIdAplicacion is nullable, so a group may have no application id. GrpFechaCrea is
        /// non-nullable and defaults to DateTime.MinValue, while GrpFechaModifica stays null until
        /// a modification date is set.
        /// </summary>
        private decimal? _GrpIdAplicacion;
        public decimal? GrpIdAplicacion { get => _GrpIdAplicacion; set => SetProperty(ref _GrpIdAplicacion, value); }

        private decimal _GrpId;
        public decimal GrpId { get => _GrpId; set => SetProperty(ref _GrpId, value); }

        private string _GrpNombre;
        public string GrpNombre { get => _GrpNombre; set => SetProperty(ref _GrpNombre, value); }

        private string _GrpDescripcion;
        public string GrpDescripcion { get => _GrpDescripcion; set => SetProperty(ref _GrpDescripcion, value); }

        /// <summary>
        /// GrpAllowed is stored as given. The class does not combine it with the oGrAllowed values
        /// of its object entries.
        /// </summary>
        private bool _GrpAllowed;
        public bool GrpAllowed { get => _GrpAllowed; set => SetProperty(ref _GrpAllowed, value); }

        private string _GrpUsuarioCrea;
        public string GrpUsuarioCrea { get => _GrpUsuarioCrea; set => SetProperty(ref _GrpUsuarioCrea, value); }

        private System.DateTime _GrpFechaCrea;
        public System.DateTime GrpFechaCrea { get => _GrpFechaCrea; set => SetProperty(ref _GrpFechaCrea, value); }

        private string _GrpUsuarioModifica;
        public string GrpUsuarioModifica { get => _GrpUsuarioModifica; set => SetProperty(ref _GrpUsuarioModifica, value); }

        private Nullable<System.DateTime> _GrpFechaModifica;
        public Nullable<System.DateTime> GrpFechaModifica { get => _GrpFechaModifica; set => SetProperty(ref _GrpFechaModifica, value); }


        //solo para clientes - SQLite
        private ObservableCollection<Segu_FlagModule> _Modulos;
        /// <summary>
        /// Client-side list of modules, which the constructor leaves null. Like the navigation
        /// members below, it carries the SQLite.Ignore attribute.
        /// </summary>
        [SQLite.Ignore]
        public ObservableCollection<Segu_FlagModule> Modulos
        {
            get => _Modulos;
            set => SetProperty(ref _Modulos, value);
        }
        private segu_aplicacion _segu_aplicacion;
        [SQLite.Ignore]
        public virtual segu_aplicacion segu_aplicacion { get => _segu_aplicacion; set => SetProperty(ref _segu_aplicacion, value); }

        /// <summary>
        /// AllFlags reads this collection each time it is called, so replacing the collection or
        /// setting it to null changes the result. With three entries whose Flag is set, null and
        /// set, AllFlags returns a new list of two flags; with a null collection it returns an
        /// empty list.
        /// </summary>
        private ObservableCollection<segu_Objetos_grupo> _segu_Objetos_grupo;
        [SQLite.Ignore]
        public virtual ObservableCollection<segu_Objetos_grupo> segu_Objetos_grupo { get => _segu_Objetos_grupo; set => SetProperty(ref _segu_Objetos_grupo, value); }

        private ObservableCollection<segu_usuarios_grupo> _segu_usuarios_grupo;
        [SQLite.Ignore]
        public virtual ObservableCollection<segu_usuarios_grupo> segu_usuarios_grupo { get => _segu_usuarios_grupo; set => SetProperty(ref _segu_usuarios_grupo, value); }


        /// <summary>
        /// Type of the group; "V" marks the group built in memory for a user who may not read the
        /// groups (SeguFuncs.Permisos).
        /// </summary>
        [SQLite.Ignore]
        public string UgrTipo { get; set; }

        /// <summary>
        /// The security flags of the group's objects that are loaded (none until they are).
        /// </summary>
        [SQLite.Ignore]
        public List<Segu_Flags> AllFlags => segu_Objetos_grupo?.Where(x => x.Flag != null).Select(x => x.Flag).ToList() ?? new List<Segu_Flags>();
    }
}
