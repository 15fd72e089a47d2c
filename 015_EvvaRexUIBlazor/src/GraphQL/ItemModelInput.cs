using System;
using System.CodeDom.Compiler;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ItemModelInput
    : global::EvvaRex.UI.Blazor.GraphQL.State.IItemModelInputInfo,
        global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput>
    {
        private global::EvvaRex.UI.Blazor.GraphQL.DocumentoDetalleBaseInput? _value_detalleBase;
        private bool _set_detalleBase;
        private string? _value_nombreCampoQueCambia;
        private bool _set_nombreCampoQueCambia;
        private bool _value_esAlojamiento;
        private bool _set_esAlojamiento;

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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput)obj);
        }

        public virtual bool Equals(global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput? other)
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

            return (DetalleBase is null && other.DetalleBase is null ||
                    DetalleBase is not null && DetalleBase.Equals(other.DetalleBase))
                && (NombreCampoQueCambia is null && other.NombreCampoQueCambia is null ||
                    NombreCampoQueCambia is not null && NombreCampoQueCambia.Equals(other.NombreCampoQueCambia))
                && global::System.Object.Equals(EsAlojamiento, other.EsAlojamiento);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (int)5;

                if (DetalleBase is not null)
                {
                    hashCode ^= (397 * DetalleBase.GetHashCode());
                }

                if (NombreCampoQueCambia is not null)
                {
                    hashCode ^= (397 * NombreCampoQueCambia.GetHashCode());
                }

                hashCode ^= (397 * EsAlojamiento.GetHashCode());

                return hashCode;
            }
        }

        public global::EvvaRex.UI.Blazor.GraphQL.DocumentoDetalleBaseInput? DetalleBase
        {
            get { return _value_detalleBase; }
            set
            {
                _set_detalleBase = true;
                _value_detalleBase = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IItemModelInputInfo.IsDetalleBaseSet
        {
            get { return _set_detalleBase; }
        }

        public string? NombreCampoQueCambia
        {
            get { return _value_nombreCampoQueCambia; }
            set
            {
                _set_nombreCampoQueCambia = true;
                _value_nombreCampoQueCambia = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IItemModelInputInfo.IsNombreCampoQueCambiaSet
        {
            get { return _set_nombreCampoQueCambia; }
        }

        public bool EsAlojamiento
        {
            get { return _value_esAlojamiento; }
            set
            {
                _set_esAlojamiento = true;
                _value_esAlojamiento = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IItemModelInputInfo.IsEsAlojamientoSet
        {
            get { return _set_esAlojamiento; }
        }
    }
}
