using System;
using System.CodeDom.Compiler;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_Condiciones_x_PedidoInput
    : global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_x_PedidoInputInfo,
        global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_x_PedidoInput>
    {
        private string? _value_strIdDocumento;
        private bool _set_strIdDocumento;
        private decimal _value_numIdTransaccion;
        private bool _set_numIdTransaccion;
        private int _value_intIdCondicion;
        private bool _set_intIdCondicion;
        private decimal? _value_numIdConceptoComponente;
        private bool _set_numIdConceptoComponente;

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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_x_PedidoInput)obj);
        }

        public virtual bool Equals(
            global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_x_PedidoInput? other)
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

            return (StrIdDocumento is null && other.StrIdDocumento is null ||
                    StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento))
                && global::System.Object.Equals(NumIdTransaccion, other.NumIdTransaccion)
                && global::System.Object.Equals(IntIdCondicion, other.IntIdCondicion)
                && global::System.Object.Equals(NumIdConceptoComponente, other.NumIdConceptoComponente);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (int)5;

                if (StrIdDocumento is not null)
                {
                    hashCode ^= (397 * StrIdDocumento.GetHashCode());
                }

                hashCode ^= (397 * NumIdTransaccion.GetHashCode());

                hashCode ^= (397 * IntIdCondicion.GetHashCode());

                if (NumIdConceptoComponente is not null)
                {
                    hashCode ^= (397 * NumIdConceptoComponente.GetHashCode());
                }

                return hashCode;
            }
        }

        public string? StrIdDocumento
        {
            get { return _value_strIdDocumento; }
            set
            {
                _set_strIdDocumento = true;
                _value_strIdDocumento = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_x_PedidoInputInfo.IsStrIdDocumentoSet
        {
            get { return _set_strIdDocumento; }
        }

        public decimal NumIdTransaccion
        {
            get { return _value_numIdTransaccion; }
            set
            {
                _set_numIdTransaccion = true;
                _value_numIdTransaccion = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_x_PedidoInputInfo.IsNumIdTransaccionSet
        {
            get { return _set_numIdTransaccion; }
        }

        public int IntIdCondicion
        {
            get { return _value_intIdCondicion; }
            set
            {
                _set_intIdCondicion = true;
                _value_intIdCondicion = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_x_PedidoInputInfo.IsIntIdCondicionSet
        {
            get { return _set_intIdCondicion; }
        }

        public decimal? NumIdConceptoComponente
        {
            get { return _value_numIdConceptoComponente; }
            set
            {
                _set_numIdConceptoComponente = true;
                _value_numIdConceptoComponente = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_x_PedidoInputInfo.
            IsNumIdConceptoComponenteSet
        {
            get { return _set_numIdConceptoComponente; }
        }
    }
}
