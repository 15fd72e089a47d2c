/*
 * Response envelope on BaseModel that pairs a process state, EstadoValidar, and an IsValid flag
 * with a serialized object and its type name; each constructor sets the state and flag from an
 * exception, an existing state, an error, or a default valid state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class ApiResponse : BaseModel
    {
        public ApiResponse(Exception ex)
        {
            EstadoValidar = new EstadoProceso();
            EstadoValidar.AddInconsistencia(ex);
            IsValid = false;
        }
        public ApiResponse()
        {
            EstadoValidar = new EstadoProceso();
            IsValid = true;
        }
        public ApiResponse(EstadoProceso estado)
        {
            EstadoValidar = estado;
            IsValid = estado.IsValid;
        }
        public ApiResponse(Error error)
        {
            EstadoValidar.HandleError(true, error, null, TipoInconsistencia.Inconsistencia, null, false, "", null);
            IsValid = EstadoValidar.IsValid;
        }

        public string ObjectType { get; set; }
        public string Objeto { get; set; }
    }
}
