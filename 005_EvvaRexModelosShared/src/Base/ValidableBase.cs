/*
 * Base for models that keep their validation state in an EstadoProceso and offer helpers that
 * forward error checks to it. EstadoValidar, IsValid, the field lists, the flags and TicketId
 * carry SQLite's Ignore and EF's NotMapped attributes, which keep this state out of both mappings.
 * EstadoValidar and the three public field-name lists are created on first read, so their getters
 * never return null.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Base
{
    public class ValidableBase : BaseModelPrimario, IValidable
    {
        private EstadoProceso _EstadoValidar;

        [IgnoreAttribute]
        [NotMapped]
        public EstadoProceso EstadoValidar
        {
            get
            {
                // EstadoProceso(null) is the empty state used until one is assigned.
                _EstadoValidar = _EstadoValidar ?? new EstadoProceso(null);
                return _EstadoValidar;
            }
            set
            {
                // A null value is replaced by a new state through the lazy getter.
                SetProperty(ref _EstadoValidar, value);
                // Reads back through the getter, so IsValid is stored from whatever state is now
                // in place.
                IsValid = !EstadoValidar.TieneInconsistencias;
            }
        }

        private bool _IsValid = true;

        [IgnoreAttribute]
        [NotMapped]
        public virtual bool IsValid
        {
            // The getter reads EstadoValidar every time; _IsValid, written by the setter, is not
            // read by this getter.
            get { return !EstadoValidar.TieneInconsistencias; }
            set { SetProperty(ref _IsValid, value); }
        }

        [IgnoreAttribute]
        [NotMapped]
        public bool ActualizandoGui
        {
            get;
            set;
        }

        private List<string> _fieldsToRefresh { get; set; }
        [IgnoreAttribute]
        [NotMapped]
        public List<string> FieldsToRefresh
        {
            get
            {
                // A null assigned through the setter becomes a new empty list on the next read;
                // FieldsToUpdate and StaleFields behave the same way.
                _fieldsToRefresh = _fieldsToRefresh ?? new List<string>();
                return _fieldsToRefresh;
            }
            set { _fieldsToRefresh = value; }
        }

        [IgnoreAttribute]
        [NotMapped]
        private List<string> _fieldsToUpdate { get; set; }
        [IgnoreAttribute]
        [NotMapped]
        public List<string> FieldsToUpdate
        {
            get
            {
                _fieldsToUpdate = _fieldsToUpdate ?? new List<string>();
                return _fieldsToUpdate;
            }
            set { _fieldsToUpdate = value; }
        }

        [IgnoreAttribute]
        [NotMapped]
        private List<string> _staleFields { get; set; }
        [IgnoreAttribute]
        [NotMapped]
        public List<string> StaleFields
        {
            get
            {
                _staleFields = _staleFields ?? new List<string>();
                return _staleFields;
            }
            set { _staleFields = value; }
        }

        [IgnoreAttribute]
        [NotMapped]
        public bool Validando { get; set; }
        [IgnoreAttribute]
        [NotMapped]
        public string LastPropertyChangedName { get; set; }

        private bool _Ocupado;

        [IgnoreAttribute]
        [NotMapped]
        public bool Ocupado
        {
            get { return _Ocupado; }
            set { SetProperty(ref _Ocupado, value); }
        }

        private decimal _TicketId;

        [IgnoreAttribute]
        [NotMapped]
        public decimal TicketId
        {
            get { return _TicketId; }
            set { SetProperty(ref _TicketId, value); }
        }

        public void HandleError(bool expresion, Error error, object[] formatParms = null, TipoInconsistencia tipo = TipoInconsistencia.Inconsistencia, MerlinTaskInfo[] taskInfo = null, bool removeByCode = false, string grupo = "", System.Exception exception = null)
        {
            // Passes every argument unchanged to EstadoValidar; like the helpers below, it creates
            // the state on first use.
            EstadoValidar.HandleError(expresion, error, formatParms, tipo, taskInfo, removeByCode, grupo, exception);
        }

        public bool HasError(Error error)
        {
            return EstadoValidar.HasError(error);
        }

        public bool HasAnyError(List<Error> errors)
        {
            return EstadoValidar.HasAnyError(errors);
        }

        public bool HasOnlyThisErrors(List<Error> errors)
        {
            return EstadoValidar.HasOnlyThisErrors(errors);
        }

        public void RemoveError(Error error)
        {
            EstadoValidar.RemoveError(error);
        }

        public bool HasAnyOfThisErrors(Error err1, Error err2, Error err3 = null, Error err4 = null, Error err5 = null, Error err6 = null, Error err7 = null)
        {
            return EstadoValidar.HasAnyOfThisErrors(err1, err2, err3, err4, err5, err6, err7);
        }

        /// <summary>
        /// Same test as the IsValid getter, but not virtual, so an override of IsValid does not
        /// change it.
        /// </summary>
        public bool NoTieneInconsistencias => !EstadoValidar.TieneInconsistencias;
    }
}
