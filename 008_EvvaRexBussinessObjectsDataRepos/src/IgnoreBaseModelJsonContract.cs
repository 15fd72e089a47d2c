/*
 * Json.NET contract resolver that keeps BaseModel and EstadoProceso bookkeeping properties out of
 * serialized output. The constructor builds a list of property names. CreateProperty then checks
 * each property's name against that list and turns off serialization for matches. Matching is by
 * name alone, so a property with a listed name on any type is also left out.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using EvvaRex.Modelos.Shared.Base;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvvaRex.BussinessObjects.DataRepository;

public class IgnoreBaseModelJsonContract : DefaultContractResolver
{
    /// <summary>
    /// Public and settable, so callers can replace or extend the list; a null list makes IsIgnored
    /// throw. Json.NET caches contracts per resolver instance, so edits made after a type has been
    /// serialized may not apply to that type.
    /// </summary>
    public List<string> IgnoreProperties { get; set; }

    /// <summary>
    /// Genera una instancia del CONTRACT para ignorar todas las propiedades de la clase BASEDMODEL
    /// </summary>
    /// <param name="option"></param>
    public IgnoreBaseModelJsonContract(IgnoreBaseModelOptions option = IgnoreBaseModelOptions.IgnoreValidations)
    {
        // The name list must exist before Json.NET first calls CreateProperty.
        GetProperties(option);
    }

    private void GetProperties(IgnoreBaseModelOptions option)
    {
        // "__Estado" is a literal name, not a nameof, so it matches only a property serialized
        // under exactly that name.
        IgnoreProperties = new List<string>(new[]{
            nameof(BaseModel.IsValid),
            nameof(BaseModel.ActualizandoGui),
            nameof(BaseModel.Validando),
            nameof(BaseModel.FieldsToRefresh),
            nameof(BaseModel.FieldsToUpdate),
            nameof(BaseModel.LockInfo),
            nameof(BaseModel.IsLocked),
            nameof(BaseModel.IsReadOnly),
            nameof(BaseModel.Context),
            nameof(BaseModel.IsSelected),
            "__Estado",
            nameof(BaseModel.LockPropertyChanged),
            nameof(BaseModel.Ocupado),
            nameof(BaseModel.ColorKey),
            nameof(BaseModel.ColSpan),
            nameof(BaseModel.RowSpan),
            nameof(BaseModel.RecordTag),
            nameof(BaseModel.MyGuid),
            nameof(BaseModel.MyTabGuid),
            nameof(BaseModel.Modificado),
            nameof(BaseModel.LastPropertyChangedName),
            nameof(BaseModel.DontHandleOnPropertyChanged),
            nameof(BaseModel.HandlingMessage),
            nameof(BaseModel.FieldsToIgnoreINPC),
            nameof(EstadoProceso.ObjetoAnalizado),
            nameof(EstadoProceso.ObjetoAnalizadoAdjunto),
            nameof(EstadoProceso.ListenerGuid),
            nameof(EstadoProceso.EventType),
            nameof(EstadoProceso.ConnetionString),
            nameof(EstadoProceso.GrupoPredeterminado),
            nameof(EstadoProceso.ListaInconsistencias),
            nameof(EstadoProceso.IndicadorDeEstado),
            nameof(BaseModel.TieneInconsistencias),
            nameof(EstadoProceso.TieneAdvertencias),
            nameof(EstadoProceso.ToConsole),
        });

        // With the default option, EstadoValidar is also hidden; any other option leaves it
        // serialized.
        if (option == IgnoreBaseModelOptions.IgnoreValidations)
            IgnoreProperties.Add(nameof(BaseModel.EstadoValidar));
    }

    protected override JsonProperty CreateProperty(MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
    {
        // The base resolver builds the property as usual; ignored ones stay in the contract but
        // are skipped on writing, and deserialization is unaffected.
        var property = base.CreateProperty(member, memberSerialization);
        if (IsIgnored(property.PropertyName))
            property.ShouldSerialize = instance => { return false; };
        return property;
    }

    /// <summary>
    /// Exact, case-sensitive match against the serialized property name, which differs from the
    /// member name when a JsonProperty attribute renames it.
    /// </summary>
    private bool IsIgnored(string p)
    {
        return IgnoreProperties.Contains(p);
    }
}
