/*
 * Describes one validation or processing notice: where it came from, its text, the related object,
 * exception, group, optional follow-up tasks and when it was created. Every constructor ends in
 * ConfigAsset, which hooks a PropertyChanged handler so that a later change of Tipo picks a new
 * icon file for Asset, and also sets the icon for the current Tipo at once. Descriptions can take
 * in the innermost exception message, and ToJSon writes the whole notice with Newtonsoft.Json,
 * skipping reference loops and writing Task through MerlinTaskInfoArrayConverter.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Base
{
    public class InfoEstado : BaseModelPrimario
    {
        /// <summary>
        /// Leaves Tipo at its default value; ConfigAsset still sets Asset from it.
        /// </summary>
        public InfoEstado()
        {
            ConfigAsset();
        }

        /// <summary>
        /// Tipo is set before ConfigAsset attaches the handler, so the first icon comes from the
        /// SetAsset call inside ConfigAsset.
        /// </summary>
        public InfoEstado(string o, string d, object ob, Exception ex)
        {
            Origen = o;
            Descripcion = d;
            Objeto = ob;
            Exception = ex;
            Tipo = TipoInconsistencia.Inconsistencia;
            Fecha = DateTime.Now;
            ConfigAsset();
        }

        /// <summary>
        /// Each constructor calls this exactly once, since every call adds one more subscription of
        /// InfoEstado_PropertyChanged.
        /// </summary>
        private void ConfigAsset()
        {
            FixAsset = "fix.png";
            PropertyChanged += InfoEstado_PropertyChanged;
            SetAsset();
        }

        public InfoEstado(string o, string d, GrupoInconsistencias grupo, object ob = null, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, MerlinTaskInfo[] taskInfo = null)
        {
            Init(o, d, ob, tipo, grupo,null, taskInfo);            
        }

        public InfoEstado(string o, string d, string grupo, object ob = null, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, MerlinTaskInfo[] taskInfo = null)
        {
            // A free-text group is kept in GrupoTexto while Grupo is set to Todas.
            Init(o, d, ob, tipo,GrupoInconsistencias.Todas,grupo,taskInfo);
        }

        private void Init(string o, string d, object ob, TipoInconsistencia tipo, GrupoInconsistencias grupo, string grupoTexto = null, MerlinTaskInfo[] taskInfo = null)
        {
            Origen = o;
            Descripcion = d;
            Objeto = ob;
            Tipo = tipo;
            Grupo = grupo;
            GrupoTexto = grupoTexto;
            // Contador is zero on a new instance, so Init leaves it at 1; the constructors that do
            // not go through Init leave it at 0.
            Contador++;
            Task = taskInfo;
            Fecha = DateTime.Now;
            ConfigAsset();
        }

        /// <summary>
        /// Only a notification naming Tipo refreshes the icon; changes to other properties are
        /// ignored.
        /// </summary>
        private void InfoEstado_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Tipo")
            {
                SetAsset();
            }
        }

        public InfoEstado(string o, string d, GrupoInconsistencias grupo, object ob = null, Exception e = null, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia)
        {
            Origen = o;
            // The description gets the innermost exception message appended, while Exception keeps
            // the outer exception.
            Descripcion = SetMessage(d, e);
            Objeto = ob;
            Tipo = tipo;
            Exception = e;
            Grupo = grupo;
            Fecha = DateTime.Now;
            ConfigAsset();
        }

        /// <summary>
        /// Follows InnerException down to the deepest exception and appends its trimmed message in
        /// parentheses: d "Save failed" with an innermost message " timeout " gives "Save failed,
        /// (timeout)". With a null exception d is returned unchanged.
        /// </summary>
        private string SetMessage(string d, Exception e)
        {
            string msg = string.Empty;
            if (e != null)
            {
                Exception ex = e;
                Exception inner = ex.InnerException;
                while (inner != null)
                {
                    ex = inner;
                    inner = ex.InnerException;

                }

                msg = string.Format("{0}, ({1})", d, ex.Message.Trim());
            }
            else
                msg = d;

            return msg;
        }

        /// <summary>
        /// Inconsistencia, ErrorCritico and Advertencia each get their own alert icon; Info,
        /// NoAplica and any other value share informacion.png.
        /// </summary>
        private void SetAsset()
        {
            string asset = "informacion.png";
            switch (Tipo)
            {
                case TipoInconsistencia.Inconsistencia:
                    asset = "iconoalertaleve.png";
                    break;
                case TipoInconsistencia.ErrorCritico:
                    asset = "iconoalertagrave.png";
                    break;
                case TipoInconsistencia.Advertencia:
                    asset = "iconoalertainformativa.png";
                    break;
                case TipoInconsistencia.Info:
                    asset = "informacion.png";
                    break;
                case TipoInconsistencia.NoAplica:
                    asset = "informacion.png";
                    break;
                default:
                    asset = "informacion.png";
                    break;
            }

            Asset = asset;
        }

        public string Origen { get; set; }


        private string _Asset;

        public string Asset
        {
            get { return _Asset; }
            set { SetProperty(ref _Asset, value); }
        }

        private string _FixAsset;

        public string FixAsset
        {
            get { return _FixAsset; }
            set { SetProperty(ref _FixAsset, value); }
        }


        private string _Descripcion;

        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                SetProperty(ref _Descripcion, value, "Descripcion");
            }
        }

        public object Objeto { get; set; }
        public DateTime Fecha { get; set; }
        public int ErrorCode { get; set; }

        private TipoInconsistencia _Tipo;

        public TipoInconsistencia Tipo
        {
            get { return _Tipo; }
            set
            {
                SetProperty(ref _Tipo, value, "Tipo");
            }
        }
        public Exception Exception { get; set; }

        public GrupoInconsistencias Grupo { get; set; }

        private MerlinTaskInfo[] _Task;
        [JsonConverter(typeof(MerlinTaskInfoArrayConverter))]
        public MerlinTaskInfo[] Task
        {
            get { return _Task; }
            set { SetProperty(ref _Task, value); }
        }
        public string GrupoTexto { get; set; }
        /// <summary>
        /// Reads the outer exception's message, not the innermost one that SetMessage uses, and
        /// gives an empty string when Exception is null.
        /// </summary>
        public string ExceptionText { get { return GetExceptionText(); } }
        public string FieldName { get; set; }
        public int Contador { get; set; }

        public Object ObjetoRelacionado { get; set; }

        public string FixedListenerGuid { get; internal set; }


        private string GetExceptionText()
        {
            if (Exception == null)
                return string.Empty;
            else
                return Exception.Message;

        }

        /// <summary>
        /// ReferenceLoopHandling.Ignore skips a property that would point back to an object already
        /// being written, so a cycle through Objeto or ObjetoRelacionado does not throw.
        /// </summary>
        public string ToJSon()
        {
            string JSonProc = JsonConvert.SerializeObject(this,
                 new JsonSerializerSettings()
                 {
                     ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                 });

            return JSonProc;
        }

        /// <summary>
        /// Overwrites Descripcion on this instance before serializing, and the new text stays after
        /// the call returns.
        /// </summary>
        public string ToJSon(string newMsg)
        {
            Descripcion = newMsg;
            string JSonProc = JsonConvert.SerializeObject(this,
                 new JsonSerializerSettings()
                 {
                     ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                 });

            return JSonProc;
        }
    }
}
