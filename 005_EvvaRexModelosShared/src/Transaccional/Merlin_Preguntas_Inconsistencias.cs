using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A question put to the user as an inconsistency of a process state (EstadoProceso.Inconsistencias), with
    /// its options and the groups of values it is about (FaceFuncs.RevisarHabilitacionNominaElectronicaAsync).
    /// Being an inconsistency, it holds the process until the user answers.
    /// </summary>
    public class Merlin_Preguntas_Inconsistencias : InfoEstado
    {
        public const string TableName = nameof(Merlin_Preguntas_Inconsistencias);

        private int _StrGrupo;

        public string StrMensaje { get; set; }
        public string StrCodigoLenguaje { get; set; }
        public string StrMensajeFijo { get; set; }
        public string StrModelo { get; set; }

        /// <summary>The group, as a number; it is the inconsistency's Grupo.</summary>
        public int StrGrupo { get => _StrGrupo; set { _StrGrupo = value; Grupo = (GrupoInconsistencias)value; } }

        public string StrNombreGrupo { get; set; }
        public string StrIdGrupo { get; set; }
        public string StrNombreIdGrupo { get; set; }
        public int StrPadreGrupo { get; set; }
        public string StrNombrePadre { get; set; }
        public string StrPadreIdGrupo { get; set; }
        public string StrNombrePadreId { get; set; }
        public string StrDatoReferencia { get; set; }
        public int POSLINEA { get; set; }
        public string StrDocumentoPrefijo { get; set; }
        public int EstadoRevision { get; set; }
        public DateTime FechaAprobacion { get; set; }
        public Logs.NoSI UsaDatosReferencia { get; set; }
        public string NombreUsuario { get; set; }
        public Logs.NoSI Quitado { get; set; }
        public Logs.NoSI StrQuitado { get; set; }
        public List<Merlin_Preguntas_Inconsistencias_Opciones> StrOpciones { get; set; } = new List<Merlin_Preguntas_Inconsistencias_Opciones>();
        public List<InconsistenciasGroup> Relaciones { get; set; } = new List<InconsistenciasGroup>();

        /// <summary>The document prefix the question is about.</summary>
        public IValue Prefijo => StrDocumentoPrefijo == null ? null : new ValorTexto(StrDocumentoPrefijo);

        public string IdGrupo => StrIdGrupo;

        public void AddRelacion(InconsistenciasGroup group) => Relaciones.Add(group);
    }

    /// <summary>An answer the user may give to a Merlin_Preguntas_Inconsistencias, and the field and value it sets.</summary>
    public class Merlin_Preguntas_Inconsistencias_Opciones
    {
        public const string TableName = nameof(Merlin_Preguntas_Inconsistencias_Opciones);

        public string StrTexto { get; set; }
        public string StrCodigoLenguaje { get; set; }
        public string StrTextoFijo { get; set; }
        public string StrIDOpcion { get; set; }
        public string StrCodigoIDOpcion { get; set; }
        public string StrIDOpcionFijo { get; set; }
        public string StrIDLenguajeOpcion { get; set; }
        public string StrCampoIDResultado { get; set; }
        public string StrValorIDResultado { get; set; }
        public string StrCampoTextoResultado { get; set; }
        public string StrValorTextoResultado { get; set; }
    }

    /// <summary>The groups of values a question shows.</summary>
    public class InconsistenciasGroup
    {
        public List<ItemsSubGroup> Group { get; set; } = new List<ItemsSubGroup>();
        public bool Expandido { get; set; }
        public bool ExpandeAlMarcar { get; set; }
    }

    /// <summary>One group of values (e.g. document prefixes) under its inconsistency group.</summary>
    public class ItemsSubGroup
    {
        public int StrGrupo { get; set; }
        public string StrNombreGrupo { get; set; }
        public string StrIdGrupo { get; set; }
        public string StrNombreIdGrupo { get; set; }
        public int StrPadreGrupo { get; set; }
        public string StrNombrePadre { get; set; }
        public string StrPadreIdGrupo { get; set; }
        public string StrNombrePadreId { get; set; }
        public string StrMensaje { get; set; }
        public string StrMensajeFijo { get; set; }
        public string StrCodigoLenguaje { get; set; }
        public List<IValue> Values { get; set; } = new List<IValue>();

        public void AddValueRange(IEnumerable<IValue> values) => Values.AddRange(values);
    }

    /// <summary>A value shown in a question's group (IValue.Valor.Value is its text).</summary>
    public interface IValue
    {
        ValorTexto Valor { get; }
    }

    public class ValorTexto : IValue
    {
        public ValorTexto(string value) => Value = value;

        public string Value { get; }

        public ValorTexto Valor => this;
    }

    /// <summary>The ids of the question log: the enablement questions' group, review states and yes/no.</summary>
    public static class Logs
    {
        public const string PreguntasHabilitacionNomina = nameof(PreguntasHabilitacionNomina);

        public enum EstadoLog
        {
            FacturaElectronica_RevisadoXML = 1,
        }

        public enum NoSI
        {
            No = 0,
            Si = 1,
        }
    }

    /// <summary>
    /// The questions among a state's inconsistencies (EstadoProceso.Inconsistencias): reading, adding and
    /// removing them works on EstadoProceso.ListaInconsistencias.
    /// </summary>
    public class PreguntasInconsistencias : IEnumerable<Merlin_Preguntas_Inconsistencias>
    {
        readonly IList<InfoEstado> lista;

        public PreguntasInconsistencias(IList<InfoEstado> lista) => this.lista = lista;

        public void Add(Merlin_Preguntas_Inconsistencias pregunta) => lista.Add(pregunta);

        public int RemoveAll(Func<Merlin_Preguntas_Inconsistencias, bool> match)
        {
            var quitar = this.Where(match).ToList();
            quitar.ForEach(x => lista.Remove(x));
            return quitar.Count;
        }

        public void ClearRange(Func<Merlin_Preguntas_Inconsistencias, bool> match) => RemoveAll(match);

        public IEnumerator<Merlin_Preguntas_Inconsistencias> GetEnumerator() => lista.OfType<Merlin_Preguntas_Inconsistencias>().ToList().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class ValueExtensions
    {
        /// <summary>The value's text equals the given text, blanks and case aside.</summary>
        public static bool EsIgualA(this IValue value, string texto) => value?.Valor?.Value.EsIgualA(texto) ?? false;

        public static bool EsIgualA(this string value, string texto) => string.Equals(value?.Trim(), texto?.Trim(), StringComparison.OrdinalIgnoreCase);
    }
}
