using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake.Razor;
using System.Reactive.Linq;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// A convenience interface to aid implementing muteable input classes
    /// </summary>
    public interface IParkingValidateExitInputInfo
    {
        /// <summary>
        /// Is strIdDocumento set
        /// </summary>
        bool IsStrIdDocumentoSet { get; }

        /// <summary>
        /// Is strIdDocumentoEscaneado set
        /// </summary>
        bool IsStrIdDocumentoEscaneadoSet { get; }

        /// <summary>
        /// Is strPlaca set
        /// </summary>
        bool IsStrPlacaSet { get; }
    }

    /// <summary>
    /// A convenience interface to aid implementing muteable input classes
    /// </summary>
    public interface IParkingCheckInInputInfo
    {
        /// <summary>
        /// Is strIdArchivoFoto set
        /// </summary>
        bool IsStrIdArchivoFotoSet { get; }

        /// <summary>
        /// Is strPlaca set
        /// </summary>
        bool IsStrPlacaSet { get; }
    }

    /// <summary>
    /// A convenience interface to aid implementing muteable input classes
    /// </summary>
    public interface IEvvaRex_PreferenciasUsuarioInputInfo
    {
        /// <summary>
        /// Is prefKey set
        /// </summary>
        bool IsPrefKeySet { get; }

        /// <summary>
        /// Is intValue set
        /// </summary>
        bool IsIntValueSet { get; }

        /// <summary>
        /// Is bitValue set
        /// </summary>
        bool IsBitValueSet { get; }

        /// <summary>
        /// Is stringValue set
        /// </summary>
        bool IsStringValueSet { get; }

        /// <summary>
        /// Is numValue set
        /// </summary>
        bool IsNumValueSet { get; }

        /// <summary>
        /// Is dateValue set
        /// </summary>
        bool IsDateValueSet { get; }

        /// <summary>
        /// Is idPreferencia set
        /// </summary>
        bool IsIdPreferenciaSet { get; }
    }

    /// <summary>
    /// A convenience interface to aid implementing muteable input classes
    /// </summary>
    public interface IMerlin_BR_Condiciones_ItemInputInfo
    {
        /// <summary>
        /// Is intIdGrupoCondiciones set
        /// </summary>
        bool IsIntIdGrupoCondicionesSet { get; }

        /// <summary>
        /// Is strCondicion set
        /// </summary>
        bool IsStrCondicionSet { get; }

        /// <summary>
        /// Is intIdCondicion set
        /// </summary>
        bool IsIntIdCondicionSet { get; }
    }

    /// <summary>
    /// A convenience interface to aid implementing muteable input classes
    /// </summary>
    public interface IParkingSaveCheckInPhotoInputInfo
    {
        /// <summary>
        /// Is strNombre set
        /// </summary>
        bool IsStrNombreSet { get; }

        /// <summary>
        /// Is strDescripcion set
        /// </summary>
        bool IsStrDescripcionSet { get; }

        /// <summary>
        /// Is base64File set
        /// </summary>
        bool IsBase64FileSet { get; }
    }
}



namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_Condiciones_ItemInputInputValueFormatter
        : StrawberryShake.Serialization.IInputObjectFormatter
    {
        private StrawberryShake.Serialization.IInputValueFormatter _intFormatter;
        private StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        public string TypeName => "Merlin_BR_Condiciones_ItemInput";
        
        public void Initialize(StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }
        
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
        
            if (runtimeValue is not Merlin_BR_Condiciones_ItemInput input1 ||
                runtimeValue is not EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_ItemInputInfo info2)
            {
                throw new System.ArgumentException("runtimeValue");
            }
        
            var map3 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object?>>();
        
            if (info2.IsIntIdGrupoCondicionesSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "intIdGrupoCondiciones",
                    FormatIntIdGrupoCondiciones(input1.IntIdGrupoCondiciones)));
            }
        
            if (info2.IsStrCondicionSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strCondicion",
                    FormatStrCondicion(input1.StrCondicion)));
            }
        
            if (info2.IsIntIdCondicionSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "intIdCondicion",
                    FormatIntIdCondicion(input1.IntIdCondicion)));
            }
        
            return map3;
        }

        private object? FormatIntIdGrupoCondiciones(int input)
        {
            return _intFormatter.Format(input);
        }

        private object? FormatStrCondicion(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatIntIdCondicion(int input)
        {
            return _intFormatter.Format(input);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_Condiciones_ItemInput
        : EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_ItemInputInfo
        , global::System.IEquatable<Merlin_BR_Condiciones_ItemInput>
    {
        private int _value_intIdGrupoCondiciones;
        private bool _set_intIdGrupoCondiciones;
        private string? _value_strCondicion;
        private bool _set_strCondicion;
        private int _value_intIdCondicion;
        private bool _set_intIdCondicion;
        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((Merlin_BR_Condiciones_ItemInput) obj);
        }

        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public virtual global::System.Boolean Equals(Merlin_BR_Condiciones_ItemInput? other)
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

            return
                object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones) &&
                (StrCondicion is null && other.StrCondicion is null ||
                    StrCondicion is not null &&
                    StrCondicion.Equals(other.StrCondicion)) &&
                object.Equals(IntIdCondicion, other.IntIdCondicion);
        }

        public override global::System.Int32 GetHashCode()
        {
            int hashCode = 5;
            hashCode ^= 397 * IntIdGrupoCondiciones.GetHashCode();
            if (StrCondicion is not null)
            {
                hashCode ^= 397 * StrCondicion.GetHashCode();
            }
            hashCode ^= 397 * IntIdCondicion.GetHashCode();
            return hashCode;
        }

        public int IntIdGrupoCondiciones
        {
            get => _value_intIdGrupoCondiciones;
            set
            {
                _set_intIdGrupoCondiciones = true;
                _value_intIdGrupoCondiciones = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_ItemInputInfo.IsIntIdGrupoCondicionesSet => _set_intIdGrupoCondiciones;
        
        public System.String? StrCondicion
        {
            get => _value_strCondicion;
            set
            {
                _set_strCondicion = true;
                _value_strCondicion = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_ItemInputInfo.IsStrCondicionSet => _set_strCondicion;
        
        public int IntIdCondicion
        {
            get => _value_intIdCondicion;
            set
            {
                _set_intIdCondicion = true;
                _value_intIdCondicion = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_ItemInputInfo.IsIntIdCondicionSet => _set_intIdCondicion;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingSaveCheckInPhotoInputInputValueFormatter
        : StrawberryShake.Serialization.IInputObjectFormatter
    {
        private StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        public string TypeName => "ParkingSaveCheckInPhotoInput";
        
        public void Initialize(StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }
        
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
        
            if (runtimeValue is not ParkingSaveCheckInPhotoInput input1 ||
                runtimeValue is not EvvaRex.UI.Blazor.GraphQL.State.IParkingSaveCheckInPhotoInputInfo info2)
            {
                throw new System.ArgumentException("runtimeValue");
            }
        
            var map3 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object?>>();
        
            if (info2.IsBase64FileSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "base64File",
                    FormatBase64File(input1.Base64File)));
            }
        
            if (info2.IsStrNombreSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strNombre",
                    FormatStrNombre(input1.StrNombre)));
            }
        
            if (info2.IsStrDescripcionSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strDescripcion",
                    FormatStrDescripcion(input1.StrDescripcion)));
            }
        
            return map3;
        }

        private object? FormatBase64File(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatStrNombre(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatStrDescripcion(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingSaveCheckInPhotoInput
        : EvvaRex.UI.Blazor.GraphQL.State.IParkingSaveCheckInPhotoInputInfo
        , global::System.IEquatable<ParkingSaveCheckInPhotoInput>
    {
        private string? _value_base64File;
        private bool _set_base64File;
        private string? _value_strNombre;
        private bool _set_strNombre;
        private string? _value_strDescripcion;
        private bool _set_strDescripcion;
        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((ParkingSaveCheckInPhotoInput) obj);
        }

        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public virtual global::System.Boolean Equals(ParkingSaveCheckInPhotoInput? other)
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

            return
                (Base64File is null && other.Base64File is null ||
                    Base64File is not null &&
                    Base64File.Equals(other.Base64File)) &&
                (StrNombre is null && other.StrNombre is null ||
                    StrNombre is not null &&
                    StrNombre.Equals(other.StrNombre)) &&
                (StrDescripcion is null && other.StrDescripcion is null ||
                    StrDescripcion is not null &&
                    StrDescripcion.Equals(other.StrDescripcion));
        }

        public override global::System.Int32 GetHashCode()
        {
            int hashCode = 5;
            if (Base64File is not null)
            {
                hashCode ^= 397 * Base64File.GetHashCode();
            }
            if (StrNombre is not null)
            {
                hashCode ^= 397 * StrNombre.GetHashCode();
            }
            if (StrDescripcion is not null)
            {
                hashCode ^= 397 * StrDescripcion.GetHashCode();
            }
            return hashCode;
        }

        public System.String? Base64File
        {
            get => _value_base64File;
            set
            {
                _set_base64File = true;
                _value_base64File = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingSaveCheckInPhotoInputInfo.IsBase64FileSet => _set_base64File;
        
        public System.String? StrNombre
        {
            get => _value_strNombre;
            set
            {
                _set_strNombre = true;
                _value_strNombre = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingSaveCheckInPhotoInputInfo.IsStrNombreSet => _set_strNombre;
        
        public System.String? StrDescripcion
        {
            get => _value_strDescripcion;
            set
            {
                _set_strDescripcion = true;
                _value_strDescripcion = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingSaveCheckInPhotoInputInfo.IsStrDescripcionSet => _set_strDescripcion;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingCheckInInputInputValueFormatter
        : StrawberryShake.Serialization.IInputObjectFormatter
    {
        private StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        public string TypeName => "ParkingCheckInInput";
        
        public void Initialize(StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }
        
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
        
            if (runtimeValue is not ParkingCheckInInput input1 ||
                runtimeValue is not EvvaRex.UI.Blazor.GraphQL.State.IParkingCheckInInputInfo info2)
            {
                throw new System.ArgumentException("runtimeValue");
            }
        
            var map3 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object?>>();
        
            if (info2.IsStrPlacaSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strPlaca",
                    FormatStrPlaca(input1.StrPlaca)));
            }
        
            if (info2.IsStrIdArchivoFotoSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strIdArchivoFoto",
                    FormatStrIdArchivoFoto(input1.StrIdArchivoFoto)));
            }
        
            return map3;
        }

        private object? FormatStrPlaca(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatStrIdArchivoFoto(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingCheckInInput
        : EvvaRex.UI.Blazor.GraphQL.State.IParkingCheckInInputInfo
        , global::System.IEquatable<ParkingCheckInInput>
    {
        private string? _value_strPlaca;
        private bool _set_strPlaca;
        private string? _value_strIdArchivoFoto;
        private bool _set_strIdArchivoFoto;
        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((ParkingCheckInInput) obj);
        }

        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public virtual global::System.Boolean Equals(ParkingCheckInInput? other)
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

            return
                (StrPlaca is null && other.StrPlaca is null ||
                    StrPlaca is not null &&
                    StrPlaca.Equals(other.StrPlaca)) &&
                (StrIdArchivoFoto is null && other.StrIdArchivoFoto is null ||
                    StrIdArchivoFoto is not null &&
                    StrIdArchivoFoto.Equals(other.StrIdArchivoFoto));
        }

        public override global::System.Int32 GetHashCode()
        {
            int hashCode = 5;
            if (StrPlaca is not null)
            {
                hashCode ^= 397 * StrPlaca.GetHashCode();
            }
            if (StrIdArchivoFoto is not null)
            {
                hashCode ^= 397 * StrIdArchivoFoto.GetHashCode();
            }
            return hashCode;
        }

        public System.String? StrPlaca
        {
            get => _value_strPlaca;
            set
            {
                _set_strPlaca = true;
                _value_strPlaca = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingCheckInInputInfo.IsStrPlacaSet => _set_strPlaca;
        
        public System.String? StrIdArchivoFoto
        {
            get => _value_strIdArchivoFoto;
            set
            {
                _set_strIdArchivoFoto = true;
                _value_strIdArchivoFoto = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingCheckInInputInfo.IsStrIdArchivoFotoSet => _set_strIdArchivoFoto;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingValidateExitInputInputValueFormatter
        : StrawberryShake.Serialization.IInputObjectFormatter
    {
        private StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;

        public string TypeName => "ParkingValidateExitInput";
        
        public void Initialize(StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }
        
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
        
            if (runtimeValue is not ParkingValidateExitInput input1 ||
                runtimeValue is not EvvaRex.UI.Blazor.GraphQL.State.IParkingValidateExitInputInfo info2)
            {
                throw new System.ArgumentException("runtimeValue");
            }
        
            var map3 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object?>>();
        
            if (info2.IsStrIdDocumentoSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strIdDocumento",
                    FormatStrIdDocumento(input1.StrIdDocumento)));
            }
        
            if (info2.IsStrPlacaSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strPlaca",
                    FormatStrPlaca(input1.StrPlaca)));
            }
        
            if (info2.IsStrIdDocumentoEscaneadoSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "strIdDocumentoEscaneado",
                    FormatStrIdDocumentoEscaneado(input1.StrIdDocumentoEscaneado)));
            }
        
            return map3;
        }

        private object? FormatStrIdDocumento(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatStrPlaca(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatStrIdDocumentoEscaneado(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingValidateExitInput
        : EvvaRex.UI.Blazor.GraphQL.State.IParkingValidateExitInputInfo
        , global::System.IEquatable<ParkingValidateExitInput>
    {
        private string? _value_strIdDocumento;
        private bool _set_strIdDocumento;
        private string? _value_strPlaca;
        private bool _set_strPlaca;
        private string? _value_strIdDocumentoEscaneado;
        private bool _set_strIdDocumentoEscaneado;
        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((ParkingValidateExitInput) obj);
        }

        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public virtual global::System.Boolean Equals(ParkingValidateExitInput? other)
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

            return
                (StrIdDocumento is null && other.StrIdDocumento is null ||
                    StrIdDocumento is not null &&
                    StrIdDocumento.Equals(other.StrIdDocumento)) &&
                (StrPlaca is null && other.StrPlaca is null ||
                    StrPlaca is not null &&
                    StrPlaca.Equals(other.StrPlaca)) &&
                (StrIdDocumentoEscaneado is null && other.StrIdDocumentoEscaneado is null ||
                    StrIdDocumentoEscaneado is not null &&
                    StrIdDocumentoEscaneado.Equals(other.StrIdDocumentoEscaneado));
        }

        public override global::System.Int32 GetHashCode()
        {
            int hashCode = 5;
            if (StrIdDocumento is not null)
            {
                hashCode ^= 397 * StrIdDocumento.GetHashCode();
            }
            if (StrPlaca is not null)
            {
                hashCode ^= 397 * StrPlaca.GetHashCode();
            }
            if (StrIdDocumentoEscaneado is not null)
            {
                hashCode ^= 397 * StrIdDocumentoEscaneado.GetHashCode();
            }
            return hashCode;
        }

        public System.String? StrIdDocumento
        {
            get => _value_strIdDocumento;
            set
            {
                _set_strIdDocumento = true;
                _value_strIdDocumento = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingValidateExitInputInfo.IsStrIdDocumentoSet => _set_strIdDocumento;
        
        public System.String? StrPlaca
        {
            get => _value_strPlaca;
            set
            {
                _set_strPlaca = true;
                _value_strPlaca = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingValidateExitInputInfo.IsStrPlacaSet => _set_strPlaca;
        
        public System.String? StrIdDocumentoEscaneado
        {
            get => _value_strIdDocumentoEscaneado;
            set
            {
                _set_strIdDocumentoEscaneado = true;
                _value_strIdDocumentoEscaneado = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IParkingValidateExitInputInfo.IsStrIdDocumentoEscaneadoSet => _set_strIdDocumentoEscaneado;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class EvvaRex_PreferenciasUsuarioInputInputValueFormatter
        : StrawberryShake.Serialization.IInputObjectFormatter
    {
        private StrawberryShake.Serialization.IInputValueFormatter _intFormatter;
        private StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        private StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter;
        private StrawberryShake.Serialization.IInputValueFormatter _decimalFormatter;
        private StrawberryShake.Serialization.IInputValueFormatter _dateTimeFormatter;

        public string TypeName => "EvvaRex_PreferenciasUsuarioInput";
        
        public void Initialize(StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _decimalFormatter = serializerResolver.GetInputValueFormatter("Decimal");
            _dateTimeFormatter = serializerResolver.GetInputValueFormatter("DateTime");
        }
        
        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
        
            if (runtimeValue is not EvvaRex_PreferenciasUsuarioInput input1 ||
                runtimeValue is not EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo info2)
            {
                throw new System.ArgumentException("runtimeValue");
            }
        
            var map3 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object?>>();
        
            if (info2.IsIdPreferenciaSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "idPreferencia",
                    FormatIdPreferencia(input1.IdPreferencia)));
            }
        
            if (info2.IsPrefKeySet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "prefKey",
                    FormatPrefKey(input1.PrefKey)));
            }
        
            if (info2.IsIntValueSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "intValue",
                    FormatIntValue(input1.IntValue)));
            }
        
            if (info2.IsBitValueSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "bitValue",
                    FormatBitValue(input1.BitValue)));
            }
        
            if (info2.IsStringValueSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "stringValue",
                    FormatStringValue(input1.StringValue)));
            }
        
            if (info2.IsNumValueSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "numValue",
                    FormatNumValue(input1.NumValue)));
            }
        
            if (info2.IsDateValueSet)
            {
                map3.Add(new System.Collections.Generic.KeyValuePair<string, object?>(
                    "dateValue",
                    FormatDateValue(input1.DateValue)));
            }
        
            return map3;
        }

        private object? FormatIdPreferencia(int input)
        {
            return _intFormatter.Format(input);
        }

        private object? FormatPrefKey(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatIntValue(int? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _intFormatter.Format(input);
            }
        }

        private object? FormatBitValue(bool? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _booleanFormatter.Format(input);
            }
        }

        private object? FormatStringValue(string? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _stringFormatter.Format(input);
            }
        }

        private object? FormatNumValue(decimal? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _decimalFormatter.Format(input);
            }
        }

        private object? FormatDateValue(global::System.DateTimeOffset? input)
        {
            if (input is null)
            {
                return input;
            }
            else
            {
                return _dateTimeFormatter.Format(input);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class EvvaRex_PreferenciasUsuarioInput
        : EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo
        , global::System.IEquatable<EvvaRex_PreferenciasUsuarioInput>
    {
        private int _value_idPreferencia;
        private bool _set_idPreferencia;
        private string? _value_prefKey;
        private bool _set_prefKey;
        private int? _value_intValue;
        private bool _set_intValue;
        private bool? _value_bitValue;
        private bool _set_bitValue;
        private string? _value_stringValue;
        private bool _set_stringValue;
        private decimal? _value_numValue;
        private bool _set_numValue;
        private global::System.DateTimeOffset? _value_dateValue;
        private bool _set_dateValue;
        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((EvvaRex_PreferenciasUsuarioInput) obj);
        }

        /// <summary>
        /// Checks if the provided object is equal to the current object by
        /// comparing all their properties
        /// </summary>
        public virtual global::System.Boolean Equals(EvvaRex_PreferenciasUsuarioInput? other)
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

            return
                object.Equals(IdPreferencia, other.IdPreferencia) &&
                (PrefKey is null && other.PrefKey is null ||
                    PrefKey is not null &&
                    PrefKey.Equals(other.PrefKey)) &&
                object.Equals(IntValue, other.IntValue) &&
                object.Equals(BitValue, other.BitValue) &&
                (StringValue is null && other.StringValue is null ||
                    StringValue is not null &&
                    StringValue.Equals(other.StringValue)) &&
                object.Equals(NumValue, other.NumValue) &&
                object.Equals(DateValue, other.DateValue);
        }

        public override global::System.Int32 GetHashCode()
        {
            int hashCode = 5;
            hashCode ^= 397 * IdPreferencia.GetHashCode();
            if (PrefKey is not null)
            {
                hashCode ^= 397 * PrefKey.GetHashCode();
            }
            if (IntValue is not null)
            {
                hashCode ^= 397 * IntValue.GetHashCode();
            }
            if (BitValue is not null)
            {
                hashCode ^= 397 * BitValue.GetHashCode();
            }
            if (StringValue is not null)
            {
                hashCode ^= 397 * StringValue.GetHashCode();
            }
            if (NumValue is not null)
            {
                hashCode ^= 397 * NumValue.GetHashCode();
            }
            if (DateValue is not null)
            {
                hashCode ^= 397 * DateValue.GetHashCode();
            }
            return hashCode;
        }

        public int IdPreferencia
        {
            get => _value_idPreferencia;
            set
            {
                _set_idPreferencia = true;
                _value_idPreferencia = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo.IsIdPreferenciaSet => _set_idPreferencia;
        
        public System.String? PrefKey
        {
            get => _value_prefKey;
            set
            {
                _set_prefKey = true;
                _value_prefKey = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo.IsPrefKeySet => _set_prefKey;
        
        public System.Nullable<System.Int32> IntValue
        {
            get => _value_intValue;
            set
            {
                _set_intValue = true;
                _value_intValue = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo.IsIntValueSet => _set_intValue;
        
        public System.Nullable<System.Boolean> BitValue
        {
            get => _value_bitValue;
            set
            {
                _set_bitValue = true;
                _value_bitValue = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo.IsBitValueSet => _set_bitValue;
        
        public System.String? StringValue
        {
            get => _value_stringValue;
            set
            {
                _set_stringValue = true;
                _value_stringValue = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo.IsStringValueSet => _set_stringValue;
        
        public System.Nullable<System.Decimal> NumValue
        {
            get => _value_numValue;
            set
            {
                _set_numValue = true;
                _value_numValue = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo.IsNumValueSet => _set_numValue;
        
        public System.Nullable<System.DateTimeOffset> DateValue
        {
            get => _value_dateValue;
            set
            {
                _set_dateValue = true;
                _value_dateValue = value;
            }
        }
        bool global::EvvaRex.UI.Blazor.GraphQL.State.IEvvaRex_PreferenciasUsuarioInputInfo.IsDateValueSet => _set_dateValue;
    }
}
