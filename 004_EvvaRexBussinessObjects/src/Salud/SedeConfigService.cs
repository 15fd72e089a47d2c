using Docker.DotNet;
using Docker.DotNet.Models;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace EvvaRex.BussinessObjects.Salud
{
    /// <summary>
    /// Every member is nullable, so a service may be described with any subset of its settings.
    /// </summary>
    public class ServiceInfo
    {
        public string? Name { get; set; }                // Nombre del servicio
        public string? Image { get; set; }               // Imagen Docker
        public string? Tag { get; set; }                 // Tag de la imagen
        public List<string>? Env { get; set; }           // Variables de entorno
        public List<string>? Ports { get; set; }         // Puertos expuestos
        /// <summary>
        /// Docker.DotNet keys exposed ports by name with an empty value, so only the keys carry
        /// information.
        /// </summary>
        public Dictionary<string, EmptyStruct>? ExposedPorts { get; set; } // Compatibilidad Docker
        public List<string>? Volumes { get; set; }       // Volúmenes montados
        public string? Network { get; set; }             // Red Docker usada
        public List<string>? DependsOn { get; set; }     // Dependencias entre servicios
        public DeployResources? DeployResources { get; set; } // Recursos de despliegue
    }

    /// <summary>
    /// Limits and reservations are independent, and either may be absent.
    /// </summary>
    public class DeployResources
    {
        public ResourceLimits? Limits { get; set; }       // Límites de CPU y memoria
        public ResourceReservations? Reservations { get; set; } // Reservas de CPU y memoria
    }

    /// <summary>
    /// CPU and memory stay as strings, so no unit or range check happens here.
    /// </summary>
    public class ResourceLimits
    {
        public string? Cpus { get; set; }                 // Límite de CPU
        public string? Memory { get; set; }               // Límite de memoria
    }

    public class ResourceReservations
    {
        public string? Cpus { get; set; }                 // Reserva de CPU
        public string? Memory { get; set; }               // Reserva de memoria
    }
}
