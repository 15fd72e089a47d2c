/*
 * Tags a field with the module, group description and flag description it belongs to.
 * AllowMultiple lets one field appear under several modules or groups.
 */
using System;

namespace EvvaRex.Modelos.Shared.Security
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SecurityFlagGroupAttribute : Attribute
    {
        public SecurityModules Modulo { get; set; }
        public string FlagDescripcion { get; set; }
        public string GrupoDescripcion { get; set; }

        public SecurityFlagGroupAttribute() { }

        /// <summary>
        /// The descriptions are passed as group first, then flag. Swapping them would put each text
        /// in the wrong property.
        /// </summary>
        public SecurityFlagGroupAttribute(SecurityModules module, string grupoDescripcion, string flagDescricion)
        {
            Modulo = module;
            FlagDescripcion = flagDescricion;
            GrupoDescripcion = grupoDescripcion;
        }
    }
}
