/*
 * Carries data about one database object between steps: the object and its parent, its kind, an
 * operation, a task state, a name, two script texts and an error. Every setter stores its value
 * through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.DbTools
{
    public class DbObjectToModify : BaseModel
    {
        private string _Target;
        public string Target
        {
            get
            {
                return _Target;
            }
            set
            {
                SetProperty(ref _Target, value);
            }
        }
        private bool _MarkForUpgrade;
        public bool MarkForUpgrade
        {
            get
            {
                return _MarkForUpgrade;
            }
            set
            {
                SetProperty(ref _MarkForUpgrade, value);
            }
        }
        /// <summary>
        /// Typed as object, so readers must cast it to the type they expect.
        /// </summary>
        private object _ObjetoParent;
        public object ObjetoParent
        {
            get
            {
                return _ObjetoParent;
            }
            set
            {
                SetProperty(ref _ObjetoParent, value);
            }
        }
        /// <summary>
        /// Typed as object so any kind of database object fits; readers must cast it, and
        /// TipoObjeto sits beside it on the same instance.
        /// </summary>
        private object _Objeto;
        public object Objeto
        {
            get
            {
                return _Objeto;
            }
            set
            {
                SetProperty(ref _Objeto, value);
            }
        }
        private DbObjectTypes _TipoObjeto;
        public DbObjectTypes TipoObjeto
        {
            get
            {
                return _TipoObjeto;
            }
            set
            {
                SetProperty(ref _TipoObjeto, value);
            }
        }
        /// <summary>
        /// Uses the same DbOperation values as ColumnChanges.Operation.
        /// </summary>
        private DbOperation _Operacion;
        public DbOperation Operacion
        {
            get
            {
                return _Operacion;
            }
            set
            {
                SetProperty(ref _Operacion, value);
            }
        }
        private DbEstadoTarea _EstadoTarea;
        public DbEstadoTarea EstadoTarea
        {
            get
            {
                return _EstadoTarea;
            }
            set
            {
                SetProperty(ref _EstadoTarea, value);
            }
        }
        private string _ObjectName;
        public string ObjectName
        {
            get
            {
                return _ObjectName;
            }
            set
            {
                SetProperty(ref _ObjectName, value);
            }
        }
        /// <summary>
        /// Stores an Exception object rather than a message, so its stack trace and inner
        /// exceptions stay available.
        /// </summary>
        private Exception _UpdateError;
        public Exception UpdateError
        {
            get
            {
                return _UpdateError;
            }
            set
            {
                SetProperty(ref _UpdateError, value);
            }
        }
        /// <summary>
        /// SourceScript and TargetScript are independent strings; nothing here keeps them in step
        /// with Objeto.
        /// </summary>
        private string _SourceScript;
        public string SourceScript
        {
            get
            {
                return _SourceScript;
            }
            set
            {
                SetProperty(ref _SourceScript, value);
            }
        }
        private string _TargetScript;
        public string TargetScript
        {
            get
            {
                return _TargetScript;
            }
            set
            {
                SetProperty(ref _TargetScript, value);
            }
        }
    }
}
