/*
 * Base class for bindable models that connects each instance to a messenger and to attribute-based
 * security. Construction records the runtime type name, reads security attributes from that type
 * by reflection, and then calls Register so derived types can subscribe Listened to message
 * tokens. IsAllowed answers from the attributes gathered at construction. Broadcast sends
 * property-change messages and Cleanup drops this instance's registrations. All messaging goes
 * through MessengerInstance, which falls back to Messenger.Default.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using EvvaRex.Common;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Apps.Modelos.Base.Messaging;
using MessengerEvents = EvvaRex.Modelos.Shared.Base.Messaging.MessengerEvents;
using EvvaRex.Modelos.Transaccional.Attributes;
using System.Data.Entity;
using System.Runtime.CompilerServices;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Transaccional.Messaging;
using System.Collections.Generic;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.Modelos.Transaccional
{
    public class EvvaRexBindable : BaseModel, ICleanup, IMensajero
    {
        #region Constructores
        /// <summary>
        /// Short name of the runtime type, so an instance of a subclass holds its own class name
        /// rather than EvvaRexBindable.
        /// </summary>
        public string typeName;

        public EvvaRexBindable()
            : base()
        {
            var t = this.GetType();

            this.typeName = t.Name;

            this.GetAttributes(t);


            // Register is virtual, so a derived override runs here, before the derived
            // constructor's own body. The base overload does nothing for an empty name.
            this.Register(string.Empty);
        }

        #endregion

        #region Mensajeria, Eventos y Comunicacion entre ViewModels

        public virtual void Register(MessengerEvents evt)
        {

            this.MessengerInstance.Register<GenericMessage>(this, evt.ToString(), Listened);
        }

        public virtual void Register(MessengerEvents[] evts)
        {
            foreach (var s in evts)
            {
                this.MessengerInstance.Register<GenericMessage>(this, s.ToString(), Listened);
            }

        }


        /// <summary>
        /// Loads the events linked to oName from the database and subscribes Listened once per
        /// event, using each event's StrEventName as the token. A null or empty name skips the
        /// query entirely, and the context is disposed when the loop ends.
        /// </summary>
        public virtual void Register(string oName)
        {
            if (!string.IsNullOrEmpty(oName))
            {
                using (var c = Credentials.Db)
                {
                    var evtsObj = c.Segu_msg_Eventos_x_Objeto.Where(x => x.ObpNombre == oName).ToList();

                    foreach (var ev in evtsObj)
                    {
                        this.MessengerInstance.Register<GenericMessage>(this, ev.segu_msg_eventos.StrEventName, Listened);
                    }
                }
            }
        }


        /// <summary>
        /// Empty by default. Every registration above routes here, so subclasses override it to
        /// react.
        /// </summary>
        public virtual void Listened(GenericMessage msg)
        {
        }

        #endregion

        #region Atributos
        private EvvaRexEntities Masterdb = Credentials.Db;
        #endregion
        #region Presentacion

        protected Security MySecurityAttributes { get; set; }

        protected void GetAttributes(Type t)
        {
            // The lists start empty so IsAllowed always has a Security to ask, even for types
            // without IsSecuredAttribute, whose flags and methods are never read.
            MySecurityAttributes = new Security
            {
                MySecurityFlags = new List<SecurityFlagAttribute>(),
                SecuredMethods = new List<SecurityOptionsAttribute>()
            };

            try
            {
                var isSecured = (IsSecuredAttribute)Attribute.GetCustomAttribute(t, typeof(IsSecuredAttribute));
                if (isSecured != null)
                {
                    MySecurityAttributes.MySecurityFlags = Attribute.GetCustomAttributes(t, typeof(SecurityFlagAttribute)).Cast<SecurityFlagAttribute>().ToList();

                    // GetMethods returns only public methods, so a SecurityOptionsAttribute on a
                    // non-public method is not collected.
                    List<System.Reflection.MemberInfo> oSecuredMethods = t.GetMethods().Where(x => x.CustomAttributes.Select(s => s.AttributeType).ToList().Contains(typeof(SecurityOptionsAttribute))).Cast<System.Reflection.MemberInfo>().ToList();

                    foreach (var m in oSecuredMethods)
                    {
                        try
                        {
                            MySecurityAttributes.SecuredMethods.Add((SecurityOptionsAttribute)Attribute.GetCustomAttribute(m, typeof(SecurityOptionsAttribute)));
                        }
                        catch (Exception e)
                        {
                            // A failure on one method is recorded as an inconsistency and the loop
                            // moves on to the next method.
                            EstadoValidar.AddInconsistencia("", "", e);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        public bool IsAllowed(SecurityFlags securityFlag)
        {
            return MySecurityAttributes.IsAllowed(securityFlag);
        }

        /// <summary>
        /// The compiler fills methodName with the caller's name, so IsAllowed() called inside a
        /// method named Guardar checks Guardar.
        /// </summary>
        public bool IsAllowed([CallerMemberName] string methodName = "")
        {
            return MySecurityAttributes.IsAllowed(methodName);

        }
        #endregion

        #region Design Helpers

        public bool IsInDesignMode { get { return IsInDesignModeStatic; } }

        public static bool IsInDesignModeStatic
        {
            get
            {
                if (!_isInDesignMode.HasValue)
                {
                    var prop = DesignerProperties.IsInDesignModeProperty;
                    // Read once from the property's default metadata and cached in a static field,
                    // so every instance shares the first answer.
                    _isInDesignMode
                        = (bool)DependencyPropertyDescriptor
                        .FromProperty(prop, typeof(FrameworkElement))
                        .Metadata.DefaultValue;
                }

                var isInDesignMode = _isInDesignMode.Value;
                return isInDesignMode;
            }
        }

        private static bool? _isInDesignMode;
        #endregion



        #region Release
        public virtual void Cleanup()
        {
            // Removes this instance's registrations from whatever messenger MessengerInstance
            // returns at this moment.
            this.MessengerInstance.Unregister(this);
        }

        private IMessenger _messengerInstance;

        public static IMessenger DefaultMessenger
        {
            get
            {
                // A fresh instance has no messenger assigned, so this returns Messenger.Default,
                // after running the full constructor.
                EvvaRexBindable A = new EvvaRexBindable();
                return A.MessengerInstance;
            }
        }

        public IMessenger MessengerInstance
        {
            get
            {
                // Assigning null brings back the fallback to the shared Messenger.Default.
                return _messengerInstance ?? Messenger.Default;
            }
            set
            {
                _messengerInstance = value;
            }
        }
        protected virtual void Broadcast<T>(T oldValue, T newValue, string propertyName)
        {
            var message = new PropertyChangedMessage<T>(
                this,
                oldValue,
                newValue,
                propertyName);

            this.MessengerInstance.Send(message);
        }
        #endregion
    }
}
