using System.Windows;
using EvvaRex.Modelos.Transaccional.MVVMHelpers;
using System.ComponentModel;
using System;
using EvvaRex.Modelos.Shared.Base.Messaging;
using System.Diagnostics;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using System.Data.Entity.Validation;
using System.Windows.Threading;
using System.Net.Mail;
using EvvaRex.Recursos.Lenguaje;
using System.Data.Entity.Core.Objects;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Linq;

[assembly: global::System.Reflection.AssemblyVersionAttribute("2026.8.15.0")]

namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>Legacy MVVM shim. <b>Do not inherit for new WPF code.</b> See
    /// <c>docs/WPF_ARCHITECTURE_MAESTRO_FEATURED.md §14.</c> New code should inherit from
    /// <a cref="EvvaRex.Modelos.Shared.Base.BaseModel"/> and use Dapper via
    /// <c>Context.Connection.QueryAsync(...)</c>.</summary>
    [Obsolete("Inherit BaseModel instead. Use `public new DapperContext Context` for typed Dapper access. See WPF_ARCHITECTURE_MAESTRO_FEATURED.md §14.")]
    public class EvvaRexViewModelBase : EvvaRex.Modelos.Shared.Base.BaseModel, ICleanup
    {
        /// <summary>
        /// Created on first read of Progreso, so the getter never returns null.
        /// </summary>
        private EvvaRex.Modelos.Shared.Base.ProgresoTarea _Progreso;

        #region Properties

        ///// Nombre del Tipo del Objeto
        public string typeName;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// noRegister is not read; both constructors only record the concrete type name.
        /// </summary>
        public EvvaRexViewModelBase(bool noRegister)
        {
            Type t = this.GetType();
            // GetType returns the most derived type, so typeName holds the subclass name, not this
            // base class name.
            typeName = t.Name;
        }



        public EvvaRexViewModelBase()
        {
            Type t = this.GetType();
            typeName = t.Name;
        }

        public EvvaRex.Modelos.Shared.Base.ProgresoTarea Progreso
        {
            get
            {
                _Progreso = _Progreso ?? new EvvaRex.Modelos.Shared.Base.ProgresoTarea();
                return _Progreso;
            }
            set
            {
                SetProperty(ref _Progreso, value);
            }
        }



        #endregion

        private static bool? _isInDesignMode;
        public virtual void ListenedAsync(EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage msg)
        { }

        /// <summary>
        /// Subscribes Listened to every messenger event the object named oName is configured for
        /// (Segu_msg_Eventos_x_Objeto), as EvvaRexBindable does; an empty name registers nothing.
        /// </summary>
        public virtual void Register(string oName)
        {
            if (string.IsNullOrEmpty(oName)) return;
            using (var c = Credentials.Db)
            {
                foreach (var ev in c.Segu_msg_Eventos_x_Objeto.Where(x => x.ObpNombre == oName).ToList())
                    MessengerInstance.Register<GenericMessage>(this, ev.segu_msg_eventos.StrEventName, Listened);
            }
        }

        public virtual void Listened(GenericMessage msg)
        { }


        public bool IsInDesignMode
        {
            get { return IsInDesignModeStatic; }
        }

        /// <summary>
        /// Reads the default value of IsInDesignModeProperty registered for FrameworkElement once
        /// and caches it for the whole process; WPF designers override that default, so it is true
        /// only when hosted by a designer.
        /// </summary>
        public static bool IsInDesignModeStatic
        {
            get
            {
                if (!_isInDesignMode.HasValue)
                {
                    var prop = DesignerProperties.IsInDesignModeProperty;
                    _isInDesignMode = (bool)DependencyPropertyDescriptor
                        .FromProperty(prop, typeof(FrameworkElement))
                        .Metadata.DefaultValue;
                }

                return _isInDesignMode.Value;
            }
        }

        public virtual void Cleanup() { }

        /// <summary>
        /// The messenger of this layer, through which view models send their GenericMessages.
        /// </summary>
        public Messaging.IMessenger MessengerInstance => Messaging.Messenger.Default;

        /// <summary>
        /// A null propertyName matches any value, matching the convention that a null or empty name
        /// means all properties changed.
        /// </summary>
        public bool ProcesarPropiedad(string propertyName, string value)
        {
            return (propertyName == value || propertyName == null);
        }

        private Attributes.Security _MySecurityAttributes;

        /// <summary>
        /// The IsSecured, SecurityFlag and SecurityOptions attributes of the concrete type, read on
        /// first use.
        /// </summary>
        protected Attributes.Security MySecurityAttributes => _MySecurityAttributes ?? (_MySecurityAttributes = Attributes.Security.Of(GetType()));

        public bool IsAllowed(EvvaRex.Modelos.Shared.Security.SecurityFlags securityFlag)
        {
            return MySecurityAttributes.IsAllowed(securityFlag);
        }

        /// <summary>
        /// Called without an argument from inside a secured method, it checks that method.
        /// </summary>
        public bool IsAllowed([CallerMemberName] string methodName = "")
        {
            return MySecurityAttributes.IsAllowed(methodName);
        }

        /// <summary>
        /// Subscribes Listened to one messenger event (024's task listener asks for its task requests so).
        /// </summary>
        public void Register(EvvaRex.Modelos.Shared.Enums.MsgEventTypes eventType)
        {
            MessengerInstance.Register<GenericMessage>(this, eventType, Listened);
        }

        /// <summary>
        /// Subscribes Listened to the GenericMessages sent with this token (the screen's or its caller's guid).
        /// </summary>
        public virtual void RegisterByToken(string token)
        {
            if (string.IsNullOrEmpty(token)) return;
            MessengerInstance.Register<GenericMessage>(this, token, Listened);
        }
    }
}
