/*
 * Stores a value in an ApiResponse as ToZJson text tagged with its runtime type's short name.
 * Reading it back with FromZJson requires the requested type's short name to match that tag.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public static class ApiResponseExtensions
    {
        public static ApiResponse AddResponseObject<T>(this ApiResponse response, T objeto)
        {
            response.Objeto = objeto.ToZJson();
            response.ObjectType = objeto.GetType().Name;
            return response;
        }

        /// <summary>
        /// Obtiene el contenido del objeto del response.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="response"></param>
        /// <returns></returns>
        public static T GetResponseObject<T>(this ApiResponse response)
        {
            // Name leaves out the namespace and generic arguments, so List<int> and List<string>
            // both match. An object stored as a derived type and read as its base type fails this
            // check.
            if (response.ObjectType != typeof(T).Name)
                throw new Exception(Errors.GENERAL_ErrorDeserializandoRespuestaTipoIncorrecto.Descripcion);

            T o = response.Objeto.FromZJson<T>();
            return o;
        }
    }
}
