/*
 * Collects the inconsistencies found while a process or validation runs as InfoEstado entries in
 * one observable list, and derives from them IsValid and an IndicadorDeEstado of valid, warning or
 * not valid. Entries arrive through the AddInconsistencia overloads and HandleError, or are merged
 * from other states and IValidable objects by the Join family. Most add paths pass through Exists,
 * which treats an entry with the same group and description as a repeat and bumps that entry's
 * counter instead of adding it. A CollectionChanged handler, attached in each constructor, stamps
 * new entries with FixedListenerGuid and recomputes the indicator after every change. Queries find
 * entries by error code, type or group, and the Clean overloads remove them.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Base
{
    public class EstadoProceso : BaseModelPrimario
    {
        private bool _IsValid;
        private string _FixedListenerGuid;
        private GrupoInconsistencias _GrupoPredeterminado;
        private AsyncObservableCollection<InfoEstado> _ListaInconsistencias;
        private IndicadorEstado _IndicadorDeEstado;

        /// <summary>
        /// Object the state describes; Get passes it on to each group view, and Join(EstadoProceso)
        /// copies the joined state's value into ObjetoAnalizadoAdjunto.
        /// </summary>
        public object ObjetoAnalizado { get; set; }

        public object ObjetoAnalizadoAdjunto { get; set; }

        /// <summary>
        /// Si no hay inconsistencias
        ///  informa como válido
        /// </summary>
        public bool IsValid
        {
            get { return _IsValid; }
            set
            {
                this.SetProperty(ref this._IsValid, value, "IsValid");
            }
        }

        /// <summary>
        /// CODIGO QUE IDENTIFICA UNIVOCAMENTE EL METODO QUE OBTIENE LAS RESPUESTAS 
        /// PROVENIENTES DE UN METODO /SERVIDOR. ES CONSICERADO UN EVENTO.
        /// </summary>
        public string ListenerGuid { get; set; }

        public MessageType EventType { get; set; }

        public string ConnetionString { get; set; }

        /// <summary>
        /// This constructor subscribes to CollectionChanged, so later additions stamp
        /// FixedListenerGuid and refresh IndicadorDeEstado and IsValid.
        /// </summary>
        public EstadoProceso(MessageType evtType, string listenerGuid, string connString)
        {
            this.EventType = evtType;
            this.ListenerGuid = listenerGuid;
            this.ConnetionString = connString;
            this.ListaInconsistencias = new AsyncObservableCollection<InfoEstado>();
            this.IsValid = true;
            ListaInconsistencias.CollectionChanged += ListaInconsistencias_CollectionChanged;
            ObjetoAnalizado = null;
            // With the list still empty this gives IndicadorEstado.IsValid and IsValid true.
            this.ActualizarIndicadorDeEstado();
        }

        public EstadoProceso()
        {
            this.ListaInconsistencias = new AsyncObservableCollection<InfoEstado>();
            this.IsValid = true;
            ListaInconsistencias.CollectionChanged += ListaInconsistencias_CollectionChanged;
            ObjetoAnalizado = null;
            this.ActualizarIndicadorDeEstado();
        }

        /// <summary>
        /// Identifica las inconsistencias creadas para que cuando quieran exportarse,
        /// no se exporte aquellas que no están identificadas.
        /// </summary>
        public string FixedListenerGuid
        {
            get
            {
                return this._FixedListenerGuid;
            }
            set
            {
                this._FixedListenerGuid = value;
                // Restamps the entries already held so every entry carries the current value;
                // entries added later get it from ListaInconsistencias_CollectionChanged.
                if (ListaInconsistencias != null)
                    foreach (var inconsistencia in ListaInconsistencias)
                    {
                        inconsistencia.FixedListenerGuid = this._FixedListenerGuid;
                    }

            }
        }

        public EstadoProceso(string fixedListenerGuid)
        {
            // Assigned before the list exists, so the setter's null check skips the restamp;
            // entries added afterwards pick the value up from the handler.
            this.FixedListenerGuid = fixedListenerGuid;
            this.ListaInconsistencias = new AsyncObservableCollection<InfoEstado>();
            this.IsValid = true;
            ListaInconsistencias.CollectionChanged += ListaInconsistencias_CollectionChanged;
            ObjetoAnalizado = null;
            this.ActualizarIndicadorDeEstado();
        }

        public EstadoProceso(object objetoAnalizado)
        {
            this.ListaInconsistencias = new AsyncObservableCollection<InfoEstado>();
            this.IsValid = true;
            ListaInconsistencias.CollectionChanged += ListaInconsistencias_CollectionChanged;
            ObjetoAnalizado = objetoAnalizado;
            this.ActualizarIndicadorDeEstado();
        }

        public EstadoProceso(object objetoAnalizado, string origen, string detalle, bool mostrar)
        {
            this.ListaInconsistencias = new AsyncObservableCollection<InfoEstado>();
            this.IsValid = true;
            ListaInconsistencias.CollectionChanged += ListaInconsistencias_CollectionChanged;
            ObjetoAnalizado = objetoAnalizado;
            // Resolves to the overload taking a type and an enum group, so the state starts not
            // valid, holding one Inconsistencia entry in group Todas.
            AddInconsistencia(origen, detalle, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
            this.ActualizarIndicadorDeEstado();
        }

        public GrupoInconsistencias GrupoPredeterminado
        {
            get
            {
                return _GrupoPredeterminado;
            }

            set
            {
                this.SetProperty(ref this._GrupoPredeterminado, value, "GrupoPredeterminado");
            }
        }

        /// <summary>
        /// Duplicate test used by most add paths and by Join: an entry with the same Grupo and
        /// Descripcion counts as a repeat whatever its origin, type or code, and the held entry's
        /// Contador goes up by one. Adding "Dato vacío" twice in group Todas leaves one entry whose
        /// counter rose once, so this check has a side effect even though the caller then drops the
        /// new entry.
        /// </summary>
        private bool Exists(InfoEstado inconsistencia)
        {
            var inc = (from x in this.ListaInconsistencias where (x.Grupo == inconsistencia.Grupo && x.Descripcion == inconsistencia.Descripcion) select x).FirstOrDefault();
            if (inc != null)
                inc.Contador++;
            return (inc != null);
        }

        public void AddInconsistencia()
        {
        }


        public void AddInconsistencia(String data)
        {
            // Resolves to the overload with an object and an exception, both null, and an empty
            // origin.
            this.AddInconsistencia("", data, null, null);
        }

        public void AddInconsistencia(Exception e)
        {
            // Every exception gets the same description "Excepcion", so Exists may take a later
            // exception for a repeat of an earlier one and only raise that entry's counter.
            this.AddInconsistencia("", "Excepcion", null, e);
        }

        public void AddInconsistencia(string origen, string descripcion, object o, Exception e)
        {

            // Of the add paths, only this one writes a newly added entry to the console, and only
            // when ToConsole is set.
            InfoEstado inconsistencia = new InfoEstado(origen, descripcion, o, e);

            if (!Exists(inconsistencia))
            {
                ListaInconsistencias.Add(inconsistencia);

                if (ToConsole)
                    Console.Write(FormatearInconsistencia(inconsistencia));
            }

        }

        /// <summary>
        /// Grupo is free text, stored through AddInconsistenciaAux's text-group constructor; the
        /// enum group passed along is Todas and goes unused there.
        /// </summary>
        public void AddInconsistencia(string origen, string descripcion, string Grupo, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia)
        {
            this.AddInconsistenciaAux(origen, descripcion, tipo, GrupoInconsistencias.Todas, Grupo, null, null);
        }

        /// <summary>
        /// Records the error, its message filled with the values given (as HandleError does when
        /// its condition holds).
        /// </summary>
        public void AddInconsistencia(Error error, params object[] formatParms) => HandleError(true, error, formatParms);

        /// <summary>
        /// ObjetoRelacionado and task info stay unset on entries added this way.
        /// </summary>
        public void AddInconsistencia(string origen, string descripcion, Exception e, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, GrupoInconsistencias Grupo = GrupoInconsistencias.Todas)
        {
            this.AddInconsistenciaAux(origen, descripcion, e, tipo, Grupo);
        }

        /// <summary>
        /// The grupoTexto parameter is not used; the entry is built with the given tipo.
        /// </summary>
        private void AddInconsistenciaAux(string origen, string descripcion, Exception e, TipoInconsistencia tipo, GrupoInconsistencias Grupo, string grupoTexto = null)
        {
            InfoEstado inconsistencia = new InfoEstado(origen, descripcion, Grupo, null, e, tipo);

            if (!Exists(inconsistencia))
            {
                ListaInconsistencias.Add(inconsistencia);
            }
        }

        public void AddInconsistencia(string origen, string descripcion, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, GrupoInconsistencias Grupo = GrupoInconsistencias.Todas, object objetoRelacionado = null, MerlinTaskInfo[] taskInfo = null)
        {
            this.AddInconsistenciaAux(origen, descripcion, tipo, Grupo, null, objetoRelacionado, taskInfo);
        }

        /// <summary>
        /// A false expresion adds nothing and leaves any earlier entry in place; HandleError, by
        /// contrast, removes it.
        /// </summary>
        public void AddInconsistencia(bool expresion, string origen, string descripcion, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, GrupoInconsistencias Grupo = GrupoInconsistencias.Todas, object objetoRealcionado = null, MerlinTaskInfo[] taskInfo = null, string grupoTexto = null)

        {
            if (expresion)
                this.AddInconsistenciaAux(origen, descripcion, tipo, Grupo, grupoTexto, objetoRealcionado, taskInfo);
        }

        /// <summary>
        /// Removes every entry carrying the error's code, of any type; iterating a snapshot lets
        /// Remove change the list, and each removal recomputes the indicator.
        /// </summary>
        public void RemoveError(Error error)
        {
            var inconsistencias_ = (from x in this.ListaInconsistencias where x.ErrorCode == error.ErrorCode select x).ToList();
            if (inconsistencias_ != null)
                foreach (var inconsistencia in inconsistencias_.ToList())
                {
                    ListaInconsistencias.Remove(inconsistencia);
                }
        }

        /// <summary>
        /// True when any entry, warnings and info included, has one of the given codes.
        /// </summary>
        public bool HasAnyError(List<Error> errors)
        {
            var forEach = (from x in this.ListaInconsistencias where errors.Select(s => s.ErrorCode).Contains(x.ErrorCode) select x).FirstOrDefault();
            return (forEach != null);
        }

        /// <summary>
        /// Looks only at ErrorCritico and Inconsistencia entries: true when each such entry's code
        /// is among the given ones and the given distinct codes are at least as many as theirs.
        /// Given {A, B} with entries Inconsistencia A and Advertencia C, the counts are 2 and 1 and
        /// A is listed, so true; an empty list against one Inconsistencia entry gives 0 &lt; 1, so
        /// false.
        /// </summary>
        public bool HasOnlyThisErrors(List<Error> errors)
        {
            var inconsistenceCodes = (from x in errors select x.ErrorCode).Distinct().ToList();
            var onlyProps = (from x in ListaInconsistencias where (x.Tipo == TipoInconsistencia.ErrorCritico || x.Tipo == TipoInconsistencia.Inconsistencia) select x);

            bool allCodesValid = true;
            var errorsCountInState = (from x in errors select x.ErrorCode).Distinct().Count();
            var errorsCountInConsistence = (from x in onlyProps select x.ErrorCode).Distinct().Count();
            bool sameCounts = (errorsCountInState >= errorsCountInConsistence);
            if (sameCounts)
            {
                foreach (var error in onlyProps)
                {
                    if (!inconsistenceCodes.Contains(error.ErrorCode))
                    {
                        allCodesValid = false;
                        break;
                    }
                }
            }

            return (allCodesValid && sameCounts);
        }

        public bool HasError(Error error)
        {
            var forEach = (from x in this.ListaInconsistencias where x.ErrorCode == error.ErrorCode select x).FirstOrDefault();
            return (forEach != null);
        }

        /// <summary>
        /// True when any error is recorded, whatever its code.
        /// </summary>
        public bool HasError() => TieneErrores;

        /// <summary>
        /// True when an ErrorCritico or Inconsistencia entry has a code other than the given one;
        /// other types are ignored.
        /// </summary>
        public bool HasErrorsExcept(Error error)
        {
            var exception = (from x in this.ListaInconsistencias where x.ErrorCode != error.ErrorCode && (x.Tipo == TipoInconsistencia.ErrorCritico || x.Tipo == TipoInconsistencia.Inconsistencia) select x).FirstOrDefault();
            return (exception != null);
        }

        /// <summary>
        /// err1 and err2 go in unchecked, so a null one makes the code lookup in the list overload
        /// throw NullReferenceException; later nulls are skipped.
        /// </summary>
        public bool HasAnyOfThisErrors(Error err1, Error err2, Error err3 = null, Error err4 = null, Error err5 = null, Error err6 = null, Error err7 = null)
        {
            List<Error> errors = new List<Error>() { err1, err2 };
            if (err3 != null)
                errors.Add(err3);
            if (err4 != null)
                errors.Add(err4);
            if (err5 != null)
                errors.Add(err5);
            if (err6 != null)
                errors.Add(err6);
            if (err7 != null)
                errors.Add(err7);

            return HasAnyOfThisErrors(errors);
        }

        public bool HasAnyOfThisErrors(List<Error> errors)
        {
            var codes = (from s in errors select s.ErrorCode).ToList();
            var listErr = (from x in ListaInconsistencias where codes.Contains(x.ErrorCode) select x).ToList();
            return (listErr.Count() > 0);
        }

        /// <summary>
        /// Keeps one entry in step with a condition that is re-checked: a true expresion adds the
        /// entry or rewrites the text of the one already there, and a false one removes it. Entries
        /// go in directly with empty origin and group Todas, bypassing Exists, so Contador never
        /// changes here. The message is the error formatted with formatParms, and that text is part
        /// of the lookup unless removeByCode is set.
        /// </summary>
        public void HandleError(bool expresion, Error error, object[] formatParms = null, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, MerlinTaskInfo[] taskInfo = null, bool removeByCode = false, string grupo = "", Exception exception = null)
        {
            // Example: called with parameter 5 and then 7, the default lookup misses the "5" entry
            // and adds a second one, and a later false call removes only the entry matching the
            // current text; with removeByCode the one entry with that code is found and rewritten
            // to the "7" text.
            var errorExistente = removeByCode ? (from x in this.ListaInconsistencias where x.ErrorCode == error.ErrorCode select x).FirstOrDefault()
                : (from x in this.ListaInconsistencias where x.ErrorCode == error.ErrorCode && x.Descripcion == error.Format(formatParms) select x).FirstOrDefault();
            if (expresion)
            {
                if (errorExistente == null)
                    ListaInconsistencias.Add(new InfoEstado()
                    {
                        Origen = string.Empty,
                        ErrorCode = error.ErrorCode,
                        Descripcion = error.Format(formatParms),
                        Grupo = GrupoInconsistencias.Todas,
                        Task = taskInfo,
                        GrupoTexto = grupo,
                        Tipo = tipo,
                        Exception = exception
                    });
                else
                    errorExistente.Descripcion = error.Format(formatParms);
            }
            else
            {
                if (errorExistente != null)
                    ListaInconsistencias.Remove(errorExistente);
            }
        }



        /// <summary>
        /// A non-null grupoTexto picks the text-group constructor; otherwise the enum Grupo is
        /// used.
        /// </summary>
        private void AddInconsistenciaAux(string origen, string descripcion, TipoInconsistencia tipo, GrupoInconsistencias Grupo, string grupoTexto = null, object objetoRelacionado = null, MerlinTaskInfo[] taskInfo = null)
        {
            InfoEstado inconsistencia = null;
            if (grupoTexto != null)
                inconsistencia = new InfoEstado(origen, descripcion, grupoTexto, null, tipo, taskInfo);
            else
                inconsistencia = new InfoEstado(origen, descripcion, Grupo, null, tipo, taskInfo);

            // Set before the Exists check, which ignores it, so on a repeat the held entry keeps
            // its own related object.
            inconsistencia.ObjetoRelacionado = objetoRelacionado;

            if (!Exists(inconsistencia))
                ListaInconsistencias.Add(inconsistencia);
        }

        public AsyncObservableCollection<InfoEstado> ListaInconsistencias
        {
            get
            {
                return this._ListaInconsistencias;
            }
            set
            {
                SetProperty(ref this._ListaInconsistencias, value, "ListaInconsistencias");
            }
        }

        /// <summary>
        /// Attached to the list each constructor creates; runs on additions and removals alike.
        /// </summary>
        private void ListaInconsistencias_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null on removals and clears, hence the null-conditional check; only
            // additions are stamped.
            if (e.NewItems?.Count > 0)
            {
                foreach (var item in e.NewItems)
                {
                    InfoEstado newInconsistencia = item as InfoEstado;
                    if (newInconsistencia != null)
                        newInconsistencia.FixedListenerGuid = this.FixedListenerGuid;
                }
            }
            // Runs on every change, so IndicadorDeEstado and IsValid follow the list without
            // callers updating them.
            this.ActualizarIndicadorDeEstado();
        }

        /// <summary>
        /// Matches GrupoTexto only, not the enum Grupo; a null grupo matches entries without a text
        /// group.
        /// </summary>
        public bool TieneInconsistenciasGrupo(string grupo)
        {
            return (this.ListaInconsistencias != null && this.ListaInconsistencias.Where(x => x.GrupoTexto == grupo).Count() > 0);
        }

        /// <summary>
        /// Inconsistencies win over warnings: a warning-only list gives IsWarning, any entry of
        /// another non-info type gives IsNotValid, and an empty or info-only list gives IsValid.
        /// IsValid ends true whenever there is no inconsistency, so a state holding only warnings
        /// still reads valid.
        /// </summary>
        private void ActualizarIndicadorDeEstado()
        {
            if (!this.TieneInconsistencias && this.TieneAdvertencias)
                this.IndicadorDeEstado = IndicadorEstado.IsWarning;
            else
            {
                if (this.TieneInconsistencias)
                    this.IndicadorDeEstado = IndicadorEstado.IsNotValid;
                else
                    this.IndicadorDeEstado = IndicadorEstado.IsValid;
            }

            // retrocompatibilidad
            IsValid = (!this.TieneInconsistencias);
        }

        /// <summary>
        /// Propiedad: IndicadorDeEstado
        /// </summary>
        public IndicadorEstado IndicadorDeEstado
        {
            get { return _IndicadorDeEstado; }
            set { this.SetProperty(ref this._IndicadorDeEstado, value, "IndicadorDeEstado"); }
        }

        /// <summary>
        /// Counts every type except Advertencia and Info, so Error, ErrorCritico and the rest all
        /// make the state not valid; CantidadInconsistencias and ListErrors use the same filter.
        /// </summary>
        public bool TieneInconsistencias
        {
            get
            {
                return (this.ListaInconsistencias.Where(x => x.Tipo != TipoInconsistencia.Advertencia && x.Tipo != TipoInconsistencia.Info)).Count() > 0;
            }
        }

        /// <summary>
        /// Module (menu) id that the process, and so its messages, belongs to.
        /// </summary>
        public int PrimaryModuleId { get; set; }

        /// <summary>
        /// Counts entries, not repeats: an entry whose Contador was raised by Exists still counts
        /// once.
        /// </summary>
        public int CantidadInconsistencias
        {
            get
            {
                return (this.ListaInconsistencias.Where(x => x.Tipo != TipoInconsistencia.Advertencia && x.Tipo != TipoInconsistencia.Info).Count());
            }
        }

        /// <summary>
        /// True when an entry is an error (Error, ErrorCritico, Critica or Excepcion).
        /// </summary>
        public bool TieneErrores => ListaInconsistencias.Any(x => x.Tipo == TipoInconsistencia.Error || x.Tipo == TipoInconsistencia.ErrorCritico || x.Tipo == TipoInconsistencia.Critica || x.Tipo == TipoInconsistencia.Excepcion);

        /// <summary>
        /// The entries counted as inconsistencies (every type except Advertencia and Info).
        /// </summary>
        public List<InfoEstado> ListErrors() => ListaInconsistencias.Where(x => x.Tipo != TipoInconsistencia.Advertencia && x.Tipo != TipoInconsistencia.Info).ToList();

        /// <summary>
        /// Runs the action only while the group gi holds no inconsistency; an exception of the
        /// action is recorded in gi as an Error, the entry the screens show (showMessage). True when
        /// the action ran without failing.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> ValidateAndActionOnErrorAsync(Func<System.Threading.Tasks.Task> action, bool showMessage = false, GrupoInconsistencias gi = GrupoInconsistencias.Todas)
        {
            // Get copies only the entries whose Grupo equals gi, so with the default Todas,
            // entries tagged with another group don't block the action.
            if (Get(gi).TieneInconsistencias) return false;
            try
            {
                await action();
                return true;
            }
            catch (Exception e)
            {
                // Added through the exception overload, so a repeat of the same message in gi only
                // raises the held entry's counter.
                AddInconsistencia(nameof(ValidateAndActionOnErrorAsync), e.Message, e, TipoInconsistencia.Error, gi);
                return false;
            }
        }

        /// <summary>
        /// Tests Tipo, while Advertencias below selects entries by their runtime type Advertencia.
        /// </summary>
        public bool TieneAdvertencias
        {
            get
            {
                return (this.ListaInconsistencias.Where(x => x.Tipo == TipoInconsistencia.Advertencia)).Count() > 0;
            }
        }

        /// <summary>
        /// True when any entry is Info.
        /// </summary>
        public bool TieneInfo
        {
            get
            {
                return (this.ListaInconsistencias.Where(x => x.Tipo == TipoInconsistencia.Info)).Count() > 0;
            }
        }

        /// <summary>
        /// Exists checks each entry against its own group before any regrouping, so an entry
        /// repeating one held here only raises the held counter; grupoTexto is not read.
        /// </summary>
        public void Join(AsyncObservableCollection<InfoEstado> Lista, GrupoInconsistencias grupo = GrupoInconsistencias.Todas, string grupoTexto = null)
        {
            if (Lista != null)
                foreach (InfoEstado inconsistencia in Lista)
                {
                    if (!Exists(inconsistencia))
                    {
                        // Todas means keep each entry's group; any other value overwrites it.
                        if (grupo != GrupoInconsistencias.Todas)
                            inconsistencia.Grupo = grupo;

                        // The same object is added, not a copy, so the regrouping above and the
                        // handler's FixedListenerGuid stamp also show in the source list.
                        ListaInconsistencias.Add(inconsistencia);
                    }
                }
        }

        /// <summary>
        /// Also records the joined state's ObjetoAnalizado as ObjetoAnalizadoAdjunto, replacing any
        /// earlier one.
        /// </summary>
        public void Join(EstadoProceso p)
        {
            this.Join(p.ListaInconsistencias, GrupoInconsistencias.Todas);
            this.ObjetoAnalizadoAdjunto = p.ObjetoAnalizado;
        }

        /// <summary>
        /// Null-tolerant merge that returns this for chaining and leaves ObjetoAnalizadoAdjunto
        /// alone.
        /// </summary>
        public EstadoProceso JoinSimple(EstadoProceso p, GrupoInconsistencias grupo = GrupoInconsistencias.Todas)
        {
            if (p != null)
                this.Join(p.ListaInconsistencias, grupo);

            return this;
        }

        /// <summary>
        /// Forwards the validable's state with JoinSimple's default group, so entries keep their
        /// own Grupo.
        /// </summary>
        public EstadoProceso JoinSimple(IValidable validable, GrupoInconsistencias grupo = GrupoInconsistencias.Todas)
        {
            if (validable != null)
                return this.JoinSimple(validable.EstadoValidar);

            else return this;
        }

        /// <summary>
        /// Adds each state's entries with AddRange, without Exists or regrouping, so repeats stay
        /// as separate entries and no counter moves; the list itself is the lock object, as in
        /// Clean.
        /// </summary>
        public EstadoProceso JoinSimple(List<IValidable> validables, GrupoInconsistencias grupo = GrupoInconsistencias.Todas)
        {
            if (validables != null)
            {
                lock (this.ListaInconsistencias)
                {
                    foreach (var validable in validables)
                    {
                        if (validable.EstadoValidar != null)
                            this.ListaInconsistencias.AddRange(validable.EstadoValidar.ListaInconsistencias);

                    }
                }
            }
            return this;
        }

        /// <summary>
        /// Replaces the contents: everything held is removed first, then p's entries are merged.
        /// </summary>
        public void JoinNew(EstadoProceso p, GrupoInconsistencias grupo = GrupoInconsistencias.Todas)
        {
            this.Clean();
            this.Join(p.ListaInconsistencias, grupo, null);
        }

        /// <summary>
        /// Skips states whose IsValid is true, warning-only ones included, so their warnings are
        /// not merged; ObjetoAnalizadoAdjunto ends as the last merged state's object.
        /// </summary>
        public EstadoProceso Join(IEnumerable<IValidable> Lista)
        {
            foreach (var validable in Lista)
            {
                if (!validable.EstadoValidar.IsValid)
                    this.Join(validable.EstadoValidar);
            }
            return this;
        }

        public EstadoProceso Join(IValidable ObjetoValidable)
        {
            if (!ObjetoValidable.EstadoValidar.IsValid)
                this.Join(ObjetoValidable.EstadoValidar);

            // Returns the validable's state, not this, so a chained call continues on the other
            // state.
            return ObjetoValidable.EstadoValidar;
        }

        /// <summary>
        /// Removes entries one at a time from a snapshot, each removal going through the handler,
        /// then sets IsValid directly.
        /// </summary>
        public void Clean()
        {
            lock (this.ListaInconsistencias)
            {
                foreach (var inconsistencia in this.ListaInconsistencias.ToList())
                {
                    ListaInconsistencias.Remove(inconsistencia);
                }
            }
            this.IsValid = true;
        }

        /// <summary>
        /// Removes only the first entry with the code, where RemoveError removes all of them.
        /// </summary>
        public void Clean(Error error)
        {
            var inconsistencia = (from x in ListaInconsistencias where x.ErrorCode == error.ErrorCode select x).FirstOrDefault();
            lock (this.ListaInconsistencias)
            {
                ListaInconsistencias.Remove(inconsistencia);
            }
        }

        public void Clean(TipoInconsistencia tipo)
        {
            foreach (var criticas in this.ListaInconsistencias.ToList())
            {
                if (criticas.Tipo == tipo)
                    ListaInconsistencias.Remove(criticas);
            }
        }

        public void Clean(GrupoInconsistencias grupo)
        {
            foreach (var inconsistencias in this.ListaInconsistencias.ToList())
            {
                if (inconsistencias.Grupo == grupo)
                    ListaInconsistencias.Remove(inconsistencias);
            }
        }

        public void Clean(string grupo)
        {
            foreach (var gruposC in this.ListaInconsistencias.ToList())
            {
                // && binds before ||: a text removes entries with that GrupoTexto, and null
                // removes every entry that has any GrupoTexto. With entries tagged "A", "B" and
                // none, Clean("A") leaves "B" and the untagged one, and Clean(null) leaves only
                // the untagged one.
                if (grupo != null && gruposC.GrupoTexto == grupo || grupo == null && gruposC.GrupoTexto != null)
                    ListaInconsistencias.Remove(gruposC);
            }
        }

        /// <summary>
        /// Keeps only the entries in grupo; Todas is an ordinary value here, so only entries tagged
        /// Todas survive.
        /// </summary>
        public void CleanAllExcept(GrupoInconsistencias grupo)
        {
            foreach (var inconsistencias in this.ListaInconsistencias.ToList())
            {
                if (inconsistencias.Grupo != grupo)
                    ListaInconsistencias.Remove(inconsistencias);
            }
        }

        /// <summary>
        /// Builds a separate state holding the same InfoEstado objects whose Grupo equals grupo;
        /// Todas selects only entries tagged Todas, not all. Removing from the copy leaves this
        /// list alone, but changes to a shared entry show in both.
        /// </summary>
        public EstadoProceso Get(GrupoInconsistencias grupo)
        {
            EstadoProceso e = new EstadoProceso(this.ObjetoAnalizado);
            e.FixedListenerGuid = this.FixedListenerGuid;
            foreach (var x in ListaInconsistencias)
            {
                if (x.Grupo == grupo)
                {
                    // The copy's handler stamps its FixedListenerGuid, set just above to this
                    // state's value, and recomputes its indicator.
                    e.ListaInconsistencias.Add(x);
                }

            }
            return e;
        }

        /// <summary>
        /// Read only by the object-and-exception AddInconsistencia overload.
        /// </summary>
        public bool ToConsole { get; set; }

        /// <summary>
        /// Stops a process that has inconsistencies: throws an EvvaRexException naming where it happened
        /// (origen) and listing them; does nothing when there are none.
        /// </summary>
        public System.Threading.Tasks.Task ThrowIfFailingExeptionAsync(string origen, object context)
        {
            // Not an async method, so the exception is thrown at the call itself, before any task
            // is returned; its message is origen followed by ToString's listing.
            if (TieneInconsistencias) throw new EvvaRexException($"{origen}: {this}");
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// An empty list gives an empty string; the loop runs over a snapshot of the list.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            foreach (var Inconsistencia in this.ListaInconsistencias.ToList())
            {
                s += FormatearInconsistencia(Inconsistencia);
            }
            return s;
        }

        /// <summary>
        /// Example: Tipo Error, Origen "Carga", Descripcion "Falta dato", no exception and Contador
        /// 2 give the line "[Error (x 2)] Carga: Falta dato" between newlines, then a line holding
        /// only spaces, where an exception's message would go.
        /// </summary>
        private static string FormatearInconsistencia(InfoEstado Inconsistencia)
        {
            string sDataG = String.Format("\n[{0} (x {4})] {1}: {2}\n {3} \n", Inconsistencia.Tipo.ToString(), Inconsistencia.Origen, Inconsistencia.Descripcion, (Inconsistencia.Exception == null ? string.Empty : Inconsistencia.Exception.Message), Inconsistencia.Contador);
            return sDataG;
        }

        /// <summary>
        /// Replaces this state's entries for one field with the validable's entries for that field;
        /// entries for other fields stay, and the added ones go in without Exists.
        /// </summary>
        public void Override(string fieldName, IValidable validable)
        {
            if (validable != null)
            {
                var fields = new List<string>() { fieldName };
                foreach (var field in fields)
                    this.ListaInconsistencias.Where(x => x.FieldName == field).ToList().ForEach(x => this.ListaInconsistencias.Remove(x));
                this.ListaInconsistencias.AddRange(validable.EstadoValidar.ListaInconsistencias.Where(x => x.FieldName == fieldName));
            }

        }

        /// <summary>
        /// Replaces every entry with the validable's, sharing the same objects; a null validable
        /// changes nothing.
        /// </summary>
        public void Override(IValidable validable)
        {
            if (validable != null)
            {
                this.ListaInconsistencias.Clear();
                this.ListaInconsistencias.AddRange(validable.EstadoValidar.ListaInconsistencias);
            }
        }

        /// <summary>
        /// The mode the process is in (validating, correcting); several may be set at once.
        /// </summary>
        public ModoEstadoProceso Modo { get; set; }

        public const ModoEstadoProceso Validacion = ModoEstadoProceso.Validacion;
        public const ModoEstadoProceso Correccion = ModoEstadoProceso.Correccion;
        public const ModoEstadoProceso float_EnProcesoDeValidacion = ModoEstadoProceso.float_EnProcesoDeValidacion;

        /// <summary>
        /// True when the state is in that mode: estado == EstadoProceso.Correccion.
        /// </summary>
        public static bool operator ==(EstadoProceso estado, ModoEstadoProceso modo) => estado is not null && estado.Modo.HasFlag(modo);

        /// <summary>
        /// A null state is in no mode, so != gives true for it; == with Ninguno is true for any
        /// non-null state, since HasFlag(0) always holds.
        /// </summary>
        public static bool operator !=(EstadoProceso estado, ModoEstadoProceso modo) => !(estado == modo);

        /// <summary>
        /// Puts the state in the given mode and gives its inconsistencies: every entry, or with
        /// validar only those counted as errors (ListErrors).
        /// </summary>
        public System.Threading.Tasks.Task<List<InfoEstado>> GetOValidateInconsistencies(ModoEstadoProceso modo, bool validar)
        {
            // Assigns the mode, replacing any flags already set rather than adding to them; the
            // returned task is already complete.
            Modo = modo;
            return System.Threading.Tasks.Task.FromResult(validar ? ListErrors() : ListaInconsistencias.ToList());
        }

        /// <summary>
        /// List position where the current scope begins, 0 until StartCollectionScope runs.
        /// Positions, not entries, are remembered: start at 5, remove 2 and add 1, and the list
        /// holds 4, so ListaScope is empty.
        /// </summary>
        private int _InicioScope;

        /// <summary>
        /// Starts a collection scope: the entries added from here on are those of ListaScope.
        /// </summary>
        public void StartCollectionScope() => _InicioScope = ListaInconsistencias.Count;

        /// <summary>
        /// The entries added since the last StartCollectionScope.
        /// </summary>
        [JsonIgnore]
        public List<InfoEstado> ListaScope => ListaInconsistencias.Skip(_InicioScope).ToList();

        /// <summary>
        /// The warnings of the state; set, it adds the given (non-null) warnings to ListaInconsistencias.
        /// </summary>
        public List<Advertencia> Advertencias
        {
            // Selects by runtime type Advertencia, not by Tipo, so warnings built as plain
            // InfoEstado are not returned.
            get => ListaInconsistencias.OfType<Advertencia>().ToList();
            // Appends instead of replacing, skips null items and Exists, and does nothing for a
            // null list.
            set => value?.Where(x => x != null).ToList().ForEach(ListaInconsistencias.Add);
        }

        /// <summary>The process waits on the user's answer (FaceFuncs.RevisarHabilitacionNominaElectronicaAsync polls while it does).</summary>
        public bool EsPendientePorUsuario { get; set; }

    }

    /// <summary>
    /// Modes of a process state (EstadoProceso.Modo).
    /// </summary>
    [Flags]
    public enum ModoEstadoProceso
    {
        /// <summary>
        /// Values are distinct bits so modes combine; Ninguno holds none.
        /// </summary>
        Ninguno = 0,
        Validacion = 1,
        Correccion = 2,
        float_EnProcesoDeValidacion = 4,
    }
}
