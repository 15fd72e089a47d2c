/*
 * Collects the inconsistencies found while checking an object and keeps a summary of them current.
 * Entries come in through AddInconsistencia or the Join overloads, which skip any entry whose
 * group and description already appear and raise that entry's counter instead. After each
 * addition, and on each list change through the CollectionChanged handler,
 * ActualizarIndicadorDeEstado recomputes IndicadorDeEstado and IsValid from the entry types, so
 * removals by the Clean methods show too. Get and ToString read the list to pull out one group or
 * to build a text report.
 */
using EvvaRex.Modelos.Shared.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Apps.Modelos.Base
{
    public class EstadoProceso : BaseModelPrimario
    {
        bool _IsValid;
        private GrupoInconsistencias _GrupoPredeterminado;
        /// <summary>
        /// The constructors attach the change handler to the list they create; a list assigned
        /// later through the setter gets no handler from this class.
        /// </summary>
        private AsyncObservableCollection<Inconsistencia> _ListaInconsistencias;
        private IndicadorEstado _IndicadorDeEstado;

        public object ObjetoAnalizado { get; set; }
        public object ObjetoAnalizadoAdjunto { get; set; }
        /// <summary>
        /// ActualizarIndicadorDeEstado keeps this equal to !TieneInconsistencias, so warning and
        /// info entries leave it true.
        /// </summary>
        public bool IsValid
        {
            get { return _IsValid; }
            set
            {
                SetProperty(ref _IsValid, value);
            }
        }


        [JsonConstructor]
        public EstadoProceso(object objetoAnalizado)
        {
            this.ListaInconsistencias = new AsyncObservableCollection<Inconsistencia>();
            this.IsValid = true;
            this.ListaInconsistencias.CollectionChanged += ListaInconsistencias_CollectionChanged;
            this.ObjetoAnalizado = objetoAnalizado;
            // With an empty list this sets IndicadorDeEstado to IsValid and IsValid to true.
            ActualizarIndicadorDeEstado();
        }

        public EstadoProceso(object objetoAnalizado, string origen, string detalle, bool mostrar)
        {
            this.ListaInconsistencias = new AsyncObservableCollection<Inconsistencia>();
            this.IsValid = true;
            this.ListaInconsistencias.CollectionChanged += ListaInconsistencias_CollectionChanged;
            this.ObjetoAnalizado = objetoAnalizado;
            // The state starts with one Inconsistencia-type entry in group Todas, so it is already
            // not valid.
            AddInconsistencia(origen, detalle, TipoInconsistencia.Inconsistencia);
            ActualizarIndicadorDeEstado();
        }

        /// <summary>
        /// Determinar el grupo de inconsistencias que por defecto se asignan cuando se crean
        /// nuevas inconsistencias.
        /// </summary>
        public GrupoInconsistencias GrupoPredeterminado
        {
            get
            {
                return _GrupoPredeterminado;
            }
            set
            {
                SetProperty(ref _GrupoPredeterminado, value);
            }
        }

        /// <summary>
        /// Matches only on Grupo and Descripcion, ignoring Origen and Tipo, and on a match it also
        /// raises the found entry's Contador by one. Every call that finds a match counts as a
        /// repeat. Example: adding the same description twice in group Filtros leaves one entry
        /// whose Contador went up once more.
        /// </summary>
        private bool Exists(Inconsistencia inconsistencia)
        {
            Inconsistencia i = (from x in this.ListaInconsistencias where x.Grupo == inconsistencia.Grupo && x.Descripcion == inconsistencia.Descripcion select x).FirstOrDefault();
            if (i != null)
                i.Contador++;

            return i != null;
        }

        /// <summary>
        /// The stored description is extended with the innermost exception message, so the same
        /// text with different exceptions makes separate entries.
        /// </summary>
        public void AddInconsistencia(string origen, string descripcion, Exception e, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, GrupoInconsistencias Grupo = GrupoInconsistencias.Todas)
        {
            AddInconsistenciaAux(origen, descripcion, e, tipo, Grupo);
        }

        private void AddInconsistenciaAux(string origen, string descripcion, Exception e, TipoInconsistencia tipo, GrupoInconsistencias Grupo)
        {
            Inconsistencia i = new Inconsistencia(origen, descripcion, Grupo, null, e, tipo);

            if (!this.Exists(i))
            {
                this.ListaInconsistencias.Add(i);
                ActualizarIndicadorDeEstado();
            }
        }
        public void AddInconsistencia(string origen, string descripcion, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, GrupoInconsistencias Grupo = GrupoInconsistencias.Todas)
        {
            AddInconsistenciaAux(origen, descripcion, tipo, Grupo);
        }

        private void AddInconsistenciaAux(string origen, string descripcion, TipoInconsistencia tipo, GrupoInconsistencias Grupo)
        {
            Inconsistencia i = new Inconsistencia(origen, descripcion, Grupo, null, tipo);

            if (!this.Exists(i))
            {
                this.ListaInconsistencias.Add(i);
                ActualizarIndicadorDeEstado();
            }
        }

        public AsyncObservableCollection<Inconsistencia> ListaInconsistencias
        {
            get
            {
                return _ListaInconsistencias;
            }
            set
            {
                SetProperty(ref _ListaInconsistencias, value);
            }
        }

        /// <summary>
        /// IsValid and IndicadorDeEstado both follow every list change here, including removals.
        /// </summary>
        private void ListaInconsistencias_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ActualizarIndicadorDeEstado();
        }

        /// <summary>
        /// Errors are any type other than Advertencia and Info, so Inconsistencia and ErrorCritico
        /// both count. Example: one Advertencia plus one Info gives IsWarning with IsValid true.
        /// Adding one ErrorCritico gives IsNotValid and IsValid false. Only Info entries give
        /// IsValid.
        /// </summary>
        private void ActualizarIndicadorDeEstado()
        {
            if (!this.TieneInconsistencias && this.TieneAdvertencias)
                this.IndicadorDeEstado = IndicadorEstado.IsWarning;
            else
                if (this.TieneInconsistencias)
                this.IndicadorDeEstado = IndicadorEstado.IsNotValid;
            else
                this.IndicadorDeEstado = IndicadorEstado.IsValid;

            IsValid = !this.TieneInconsistencias;
        }

        public IndicadorEstado IndicadorDeEstado
        {
            get
            {
                return _IndicadorDeEstado;
            }
            set
            {
                SetProperty(ref _IndicadorDeEstado, value);
            }
        }

        public bool TieneInconsistencias
        {
            get
            {
                return this.ListaInconsistencias.Where(x => x.Tipo != TipoInconsistencia.Advertencia && x.Tipo != TipoInconsistencia.Info).Count() > 0;
            }
        }

        public bool TieneAdvertencias
        {
            get
            {
                return this.ListaInconsistencias.Where(x => x.Tipo == TipoInconsistencia.Advertencia).Count() > 0;
            }
        }

        /// <summary>
        /// Entries are added as the same instances, so a Contador raised later shows in every state
        /// holding them. A null list is ignored.
        /// </summary>
        public void Join(AsyncObservableCollection<Inconsistencia> Lista)
        {
            if (Lista != null)
            {
                foreach (Inconsistencia l in Lista)
                {
                    if (!this.Exists(l))
                        this.ListaInconsistencias.Add(l);
                }
                ActualizarIndicadorDeEstado();
            }
        }
        /// <summary>
        /// Also records the other state's analysed object as ObjetoAnalizadoAdjunto, overwriting
        /// any earlier value. JoinSimple joins the entries without this step.
        /// </summary>
        public void Join(EstadoProceso p)
        {
            this.Join(p.ListaInconsistencias);
            this.ObjetoAnalizadoAdjunto = p.ObjetoAnalizado;
        }


        public void JoinSimple(EstadoProceso p)
        {
            this.Join(p.ListaInconsistencias);
        }
        /// <summary>
        /// Only sources whose state is not valid are joined, so a source with only warnings or info
        /// adds nothing. Each joined source overwrites ObjetoAnalizadoAdjunto, so the last one
        /// joined remains.
        /// </summary>
        public void Join(IEnumerable<IValidable> Lista)
        {
            foreach (IValidable l in Lista)
            {
                if (!l.EstadoValidar.IsValid)
                    this.Join(l.EstadoValidar);
            }
        }

        public void Join(IValidable ObjetoValidable)
        {
            if (!ObjetoValidable.EstadoValidar.IsValid)
                this.Join(ObjetoValidable.EstadoValidar);
        }

        /// <summary>
        /// Removing entries from a snapshot lets the loop change the list. Each removal raises
        /// CollectionChanged, so the indicator is recomputed each time.
        /// </summary>
        public void Clean()
        {
            foreach (Inconsistencia i in this.ListaInconsistencias.ToList())
            {
                this.ListaInconsistencias.Remove(i);
            }
        }

        /// <summary>
        /// Todas is matched literally: it removes only entries tagged Todas, the default group when
        /// none is given.
        /// </summary>
        public void Clean(GrupoInconsistencias grupo)
        {
            foreach (Inconsistencia i in this.ListaInconsistencias.ToList())
            {
                if (i.Grupo == grupo)
                    this.ListaInconsistencias.Remove(i);
            }
        }

        public void CleanAllExcept(GrupoInconsistencias grupo)
        {
            foreach (Inconsistencia i in this.ListaInconsistencias.ToList())
            {
                if (i.Grupo != grupo)
                    this.ListaInconsistencias.Remove(i);
            }
        }

        /// <summary>
        /// Returns a new state that shares the matching entry instances. They are added straight to
        /// its list, and its IndicadorDeEstado follows them.
        /// </summary>
        public EstadoProceso Get(GrupoInconsistencias grupo)
        {
            // The new state refers to the same analysed object. With Todas it collects only
            // entries tagged Todas, not all entries.
            EstadoProceso p = new EstadoProceso(this.ObjetoAnalizado);

            foreach (Inconsistencia i in this.ListaInconsistencias)
            {
                if (i.Grupo == grupo)
                {
                    p.ListaInconsistencias.Add(i);
                }
            }

            return p;
        }
        public bool ToConsole { get; set; }

        /// <summary>
        /// Entries are joined in list order, each wrapped in line breaks. A warning seen twice
        /// starts with [Advertencia (x 2)] followed by origin and description, and the next line
        /// holds the exception message or is left blank.
        /// </summary>
        public override string ToString()
        {
            string s = "";

            foreach (Inconsistencia i in this.ListaInconsistencias.ToList())
            {
                s += FormatearInconsistencia(i);
            }

            return s;
        }

        static string FormatearInconsistencia(Inconsistencia Inconsistencia)
        {
            string s = string.Format("\n[{0} (x {4})] {1}: {2}\n {3} \n",
                Inconsistencia.Tipo.ToString(),
                Inconsistencia.Origen,
                Inconsistencia.Descripcion,
                Inconsistencia.Exception == null ? string.Empty : Inconsistencia.Exception.Message,
                Inconsistencia.Contador);
            return s;
        }
    }
}
