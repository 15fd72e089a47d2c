/*
 * Holds one problem found during a check: where it came from, its description, type and group, an
 * optional related object and exception, and how many times it was seen. The constructor that
 * takes an exception stores the description extended with the innermost exception message. That
 * combined text is what EstadoProceso compares when it checks for duplicates.
 */
using System;

namespace EvvaRex.Apps.Modelos.Base
{
    public class Inconsistencia : BaseModel
    {
        public Inconsistencia()
        {

        }

        public Inconsistencia(string o,
                                string d,
                                GrupoInconsistencias grupo,
                                object ob = null,
                                TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia)
        {
            this.Init(o, d, ob, tipo, grupo);
        }

        private void Init(string o, string d, object ob, TipoInconsistencia tipo, GrupoInconsistencias grupo)
        {
            this.Origen = o;
            this.Descripcion = d;
            this.Objeto = ob;
            this.Tipo = tipo;
            this.Grupo = grupo;
            // Contador starts at 1 on this path, and EstadoProceso raises it on each repeat.
            this.Contador++;
        }

        public Inconsistencia(string o,
                                string d,
                                GrupoInconsistencias grupo,
                                object ob = null,
                                Exception e = null,
                                TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia)
        {
            this.Origen = o;
            this.Descripcion = SetMessage(d, e);
            this.Objeto = ob;
            this.Tipo = tipo;
            this.Exception = e;
            this.Grupo = grupo;
        }

        /// <summary>
        /// Follows InnerException to the end of the chain and appends that exception's trimmed
        /// message. Example: d "Error al guardar" with an exception whose inner message is "Timeout
        /// " gives "Error al guardar, (Timeout)". Without an exception, d is returned unchanged.
        /// </summary>
        private string SetMessage(string d, Exception e)
        {
            string dd = string.Empty;

            if (e != null)
            {
                Exception ie = null;
                Exception eie = null;
                ie = e;
                eie = ie.InnerException;

                while (eie != null)
                {
                    ie = eie;
                    eie = ie.InnerException;
                }
                dd = string.Format( "{0}, ({1})",
                        d,
                        ie.Message.Trim());
            }
            else
                dd = d;

            return dd;
        }

        public string Origen { get; set; }
        public string Descripcion { get; set; }
        public object Objeto { get; set; }
        public TipoInconsistencia Tipo { get; set; }
        public Exception Exception { get; set; }
        public GrupoInconsistencias Grupo { get; set; }
        /// <summary>
        /// Gives an empty string when there is no exception; otherwise it gives only the outer
        /// exception's message, while Descripcion holds the innermost one.
        /// </summary>
        public string ExceptionText
        {
            get
            {
                return this.GetExceptionText();
            }
        }

        public int Contador { get; set; }

        private string GetExceptionText()
        {
            if (this.Exception == null)
                return string.Empty;
            else
                return this.Exception.Message;
        }
    }
}
