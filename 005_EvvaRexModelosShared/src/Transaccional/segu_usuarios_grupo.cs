/*
 * Records a user's membership in a group of an application, with a supervisor user name, a
 * last-group switch and a user type. It also has client-side navigation to the application, the
 * group and the user's extended properties.
 */
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class segu_usuarios_grupo : BaseModel
    {

        /// <summary>
        /// The NombreUsuario getter ignores its own backing field and returns UgrnombreUsuario
        /// trimmed. For example, " admin " gives "admin", and a null UgrnombreUsuario gives null.
        /// Assigning NombreUsuario still passes the value to SetProperty, but it does not change
        /// what the getter returns.
        /// </summary>
        private string _NombreUsuario;
        public string NombreUsuario { get => UgrnombreUsuario?.Trim(); set => SetProperty(ref _NombreUsuario, value); }

        private string _UgrnombreUsuario;
        public string UgrnombreUsuario { get => _UgrnombreUsuario; set => SetProperty(ref _UgrnombreUsuario, value); }

        /// <summary>
        /// UgrIdGrupo and UgrIdAplicacion are non-nullable and default to 0. They are not kept in
        /// step with the segu_Grupos and segu_aplicacion references.
        /// </summary>
        private decimal _UgrIdGrupo;
        public decimal UgrIdGrupo { get => _UgrIdGrupo; set => SetProperty(ref _UgrIdGrupo, value); }

        private decimal _UgrIdAplicacion;
        public decimal UgrIdAplicacion { get => _UgrIdAplicacion; set => SetProperty(ref _UgrIdAplicacion, value); }

        private string _UgrNombreUsuarioSupervisor;
        public string UgrNombreUsuarioSupervisor { get => _UgrNombreUsuarioSupervisor; set => SetProperty(ref _UgrNombreUsuarioSupervisor, value); }


        //solo para clientes - SQLite
        private segu_aplicacion _segu_aplicacion;
        [SQLite.Ignore]
        public virtual segu_aplicacion segu_aplicacion { get => _segu_aplicacion; set => SetProperty(ref _segu_aplicacion, value); }

        private segu_Grupos _segu_Grupos;
        [SQLite.Ignore]
        public virtual segu_Grupos segu_Grupos { get => _segu_Grupos; set => SetProperty(ref _segu_Grupos, value); }

        private Segu_Usuarios_PropiedadesExtendidas _Segu_Usuarios_PropiedadesExtendidas;
        [SQLite.Ignore]
        public virtual Segu_Usuarios_PropiedadesExtendidas Segu_Usuarios_PropiedadesExtendidas { get => _Segu_Usuarios_PropiedadesExtendidas; set => SetProperty(ref _Segu_Usuarios_PropiedadesExtendidas, value); }

        /// <summary>
        /// True when the user was given the last (most restrictive) group by default.
        /// </summary>
        private bool _UgrEsUltimoGrupo;
        public bool UgrEsUltimoGrupo
        {
            get => _UgrEsUltimoGrupo;
            set => SetProperty(ref _UgrEsUltimoGrupo, value);
        }

        private string _tipoUsuario;
        public string tipoUsuario
        {
            get => _tipoUsuario;
            set => SetProperty(ref _tipoUsuario, value);
        }
    }
}
