using System;
using System.CodeDom.Compiler;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DocModelInput
    : global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo,
        global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.DocModelInput>
    {
        private int _value_idUbicacion;
        private bool _set_idUbicacion;
        private string _value_idDoc;
        private bool _set_idDoc;
        private decimal _value_personId;
        private bool _set_personId;
        private global::EvvaRex.UI.Blazor.GraphQL.Modules _value_module;
        private bool _set_module;
        private int _value_customizationId;
        private bool _set_customizationId;
        private string? _value_idDocumentoBaseNota;
        private bool _set_idDocumentoBaseNota;
        private int _value_printVersionOption;
        private bool _set_printVersionOption;

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.DocModelInput)obj);
        }

        public virtual bool Equals(global::EvvaRex.UI.Blazor.GraphQL.DocModelInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return global::System.Object.Equals(IdUbicacion, other.IdUbicacion)
                && (IdDoc is null && other.IdDoc is null ||
                    IdDoc is not null && IdDoc.Equals(other.IdDoc))
                && global::System.Object.Equals(PersonId, other.PersonId)
                && Module.Equals(other.Module)
                && global::System.Object.Equals(CustomizationId, other.CustomizationId)
                && (IdDocumentoBaseNota is null && other.IdDocumentoBaseNota is null ||
                    IdDocumentoBaseNota is not null && IdDocumentoBaseNota.Equals(other.IdDocumentoBaseNota))
                && global::System.Object.Equals(PrintVersionOption, other.PrintVersionOption);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (int)5;

                hashCode ^= (397 * IdUbicacion.GetHashCode());

                if (IdDoc is not null)
                {
                    hashCode ^= (397 * IdDoc.GetHashCode());
                }

                hashCode ^= (397 * PersonId.GetHashCode());

                hashCode ^= (397 * Module.GetHashCode());

                hashCode ^= (397 * CustomizationId.GetHashCode());

                if (IdDocumentoBaseNota is not null)
                {
                    hashCode ^= (397 * IdDocumentoBaseNota.GetHashCode());
                }

                hashCode ^= (397 * PrintVersionOption.GetHashCode());

                return hashCode;
            }
        }
        /// <summary>
        /// IdUbicacion corresponde a la forma como se calcula la seguridad desde el código es una forma
        /// de multi-propiedad por base de datos
        /// </summary>
        public int IdUbicacion
        {
            get { return _value_idUbicacion; }
            set
            {
                _set_idUbicacion = true;
                _value_idUbicacion = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo.IsIdUbicacionSet
        {
            get { return _set_idUbicacion; }
        }
        /// <summary>
        /// Permite enviar solo el campo IdDocumento en casos especiales como la importación de documentos
        ///  que se debe enviar el codigo de la base de datos ####P###### que en realidad es el documento fuente
        /// </summary>
        public string IdDoc
        {
            get { return _value_idDoc; }
            set
            {
                _set_idDoc = true;
                _value_idDoc = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo.IsIdDocSet
        {
            get { return _set_idDoc; }
        }
        /// <summary>
        /// Llave del tercero se ingresa o se consulta si es especial es tipo Cliente Vendedor al cual se desea
        /// mostrar el documento
        /// </summary>
        public decimal PersonId
        {
            get { return _value_personId; }
            set
            {
                _set_personId = true;
                _value_personId = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo.IsPersonIdSet
        {
            get { return _set_personId; }
        }

        public global::EvvaRex.UI.Blazor.GraphQL.Modules Module
        {
            get { return _value_module; }
            set
            {
                _set_module = true;
                _value_module = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo.IsModuleSet
        {
            get { return _set_module; }
        }
        /// <summary>
        /// Permite recerar el documento en especial de tal manera si no se envía el codigo se utiliza el por defecto
        /// </summary>
        public int CustomizationId
        {
            get { return _value_customizationId; }
            set
            {
                _set_customizationId = true;
                _value_customizationId = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo.IsCustomizationIdSet
        {
            get { return _set_customizationId; }
        }
        /// <summary>
        /// Permite detectar desde el procedimiento de obtener modelo si se desean obtener los valores de un documento base
        /// </summary>
        public string IdDocumentoBaseNota
        {
            get { return _value_idDocumentoBaseNota; }
            set
            {
                _set_idDocumentoBaseNota = true;
                _value_idDocumentoBaseNota = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo.IsIdDocumentoBaseNotaSet
        {
            get { return _set_idDocumentoBaseNota; }
        }

        public int PrintVersionOption
        {
            get { return _value_printVersionOption; }
            set
            {
                _set_printVersionOption = true;
                _value_printVersionOption = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocModelInputInfo.IsPrintVersionOptionSet
        {
            get { return _set_printVersionOption; }
        }
    }
}
