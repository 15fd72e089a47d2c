/*
 * Response envelope for application services: it holds validation state from BaseModel and one
 * payload carried as a serialized string together with its short type name. AddResponseObject
 * stores the payload and records its type, and GetResponseObject checks that name before
 * deserializing, so sender and receiver must agree on the class name. The generic subclass adds a
 * typed Data property next to the string payload.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public class AppServicesResponse : BaseModel
    {

        public AppServicesResponse(Exception ex)
        {
            EstadoValidar = new EstadoProceso();
            EstadoValidar.AddInconsistencia(ex);
            IsValid = false;
        }

        public AppServicesResponse()
        {
            EstadoValidar = new EstadoProceso();
            IsValid = true;
        }


        public AppServicesResponse(EstadoProceso estado)
        {
            EstadoValidar = estado;
            IsValid = estado.IsValid;
        }

        public AppServicesResponse(Error error)
        {
            EstadoValidar.HandleError(true, error, null, TipoInconsistencia.Inconsistencia, null);
            IsValid = EstadoValidar.IsValid;
        }

        public string ObjectType { get; set; }
        public string Objeto { get; set; }

    }

    public static class AppServicesResponseExtensions
    {
        public static AppServicesResponse AddResponseObject<T>(this AppServicesResponse response, T objeto)
        {
            response.Objeto = Zipper.ToZJson(objeto);
            // GetType().Name is the short name without the namespace, and a null objeto fails at
            // this GetType call.
            response.ObjectType = objeto.GetType().Name;
            return response;
        }

        public static T GetResponseObject<T>(this AppServicesResponse response)
        {
            // Only short names are compared, so a class with the same name from another namespace
            // passes, and all closed generics of one type share a name such as List`1.
            if (response.ObjectType != typeof(T).Name)
                    throw new System.Exception(Errors.GENERAL_ErrorDeserializandoRespuestaTipoIncorrecto.Descripcion);

            T objeto = Zipper.FromZJson<T>(response.Objeto);
            return objeto;
        }
    }

    public class AppServicesResponse<T> : AppServicesResponse
    {
        public T Data { get; set; }

        public AppServicesResponse() : base()
        {
        }

        public AppServicesResponse(Exception ex) : base(ex)
        {
        }

        public AppServicesResponse(EstadoProceso estado) : base(estado)
        {
        }

        public AppServicesResponse(Error error) : base(error)
        {
        }

        /// <summary>
        /// The parameterless base constructor runs implicitly first, so the response starts out
        /// valid with an empty EstadoProceso.
        /// </summary>
        public AppServicesResponse(T data)
        {
            Data = data;
        }
    }
}
