using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DocumentoDetalleBaseInput
    : global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo,
        global::System.IEquatable<global::EvvaRex.UI.Blazor.GraphQL.DocumentoDetalleBaseInput>
    {
        private decimal _value_numIdTransaccion;
        private bool _set_numIdTransaccion;
        private string? _value_strIdDocumento;
        private bool _set_strIdDocumento;
        private decimal _value_numIdConcepto;
        private bool _set_numIdConcepto;
        private decimal? _value_numIdtransaccionParent;
        private bool _set_numIdtransaccionParent;
        private string? _value_strDescripcionConcepto;
        private bool _set_strDescripcionConcepto;
        private string? _value_strObservacionConcepto;
        private bool _set_strObservacionConcepto;
        private decimal? _value_numCantidad;
        private bool _set_numCantidad;
        private decimal? _value_numCantidadDigitada;
        private bool _set_numCantidadDigitada;
        private global::System.Collections.Generic.IReadOnlyList<string?>? _value_fieldsToUpdate;
        private bool _set_fieldsToUpdate;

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

            return Equals((global::EvvaRex.UI.Blazor.GraphQL.DocumentoDetalleBaseInput)obj);
        }

        public virtual bool Equals(global::EvvaRex.UI.Blazor.GraphQL.DocumentoDetalleBaseInput? other)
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

            return global::System.Object.Equals(NumIdTransaccion, other.NumIdTransaccion)
                && (StrIdDocumento is null && other.StrIdDocumento is null ||
                    StrIdDocumento is not null && StrIdDocumento.Equals(other.StrIdDocumento))
                && global::System.Object.Equals(NumIdConcepto, other.NumIdConcepto)
                && global::System.Object.Equals(NumIdtransaccionParent, other.NumIdtransaccionParent)
                && (StrDescripcionConcepto is null && other.StrDescripcionConcepto is null ||
                    StrDescripcionConcepto is not null && StrDescripcionConcepto.Equals(other.StrDescripcionConcepto))
                && (StrObservacionConcepto is null && other.StrObservacionConcepto is null ||
                    StrObservacionConcepto is not null && StrObservacionConcepto.Equals(other.StrObservacionConcepto))
                && global::System.Object.Equals(NumCantidad, other.NumCantidad)
                && global::System.Object.Equals(NumCantidadDigitada, other.NumCantidadDigitada)
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(FieldsToUpdate, other.FieldsToUpdate);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (int)5;

                hashCode ^= (397 * NumIdTransaccion.GetHashCode());

                if (StrIdDocumento is not null)
                {
                    hashCode ^= (397 * StrIdDocumento.GetHashCode());
                }

                hashCode ^= (397 * NumIdConcepto.GetHashCode());

                if (NumIdtransaccionParent is not null)
                {
                    hashCode ^= (397 * NumIdtransaccionParent.GetHashCode());
                }

                if (StrDescripcionConcepto is not null)
                {
                    hashCode ^= (397 * StrDescripcionConcepto.GetHashCode());
                }

                if (StrObservacionConcepto is not null)
                {
                    hashCode ^= (397 * StrObservacionConcepto.GetHashCode());
                }

                if (NumCantidad is not null)
                {
                    hashCode ^= (397 * NumCantidad.GetHashCode());
                }

                if (NumCantidadDigitada is not null)
                {
                    hashCode ^= (397 * NumCantidadDigitada.GetHashCode());
                }

                if (FieldsToUpdate is not null)
                {
                    foreach (var value in FieldsToUpdate)
                    {
                        if (value is not null)
                        {
                            hashCode ^= (397 * value.GetHashCode());
                        }
                    }
                }

                return hashCode;
            }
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

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsNumIdTransaccionSet
        {
            get { return _set_numIdTransaccion; }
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

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsStrIdDocumentoSet
        {
            get { return _set_strIdDocumento; }
        }

        public decimal NumIdConcepto
        {
            get { return _value_numIdConcepto; }
            set
            {
                _set_numIdConcepto = true;
                _value_numIdConcepto = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsNumIdConceptoSet
        {
            get { return _set_numIdConcepto; }
        }
        /// <summary>
        /// Para documento nota debito credito pasa el identificador del documento origen que esta afectando con la NC o ND
        /// </summary>
        public decimal? NumIdtransaccionParent
        {
            get { return _value_numIdtransaccionParent; }
            set
            {
                _set_numIdtransaccionParent = true;
                _value_numIdtransaccionParent = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsNumIdtransaccionParentSet
        {
            get { return _set_numIdtransaccionParent; }
        }
        /// <summary>
        /// Para documento nota debito credito pasa la descripcion del documento origen que esta afectando con la NC o ND
        /// </summary>
        public string? StrDescripcionConcepto
        {
            get { return _value_strDescripcionConcepto; }
            set
            {
                _set_strDescripcionConcepto = true;
                _value_strDescripcionConcepto = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsStrDescripcionConceptoSet
        {
            get { return _set_strDescripcionConcepto; }
        }
        /// <summary>
        /// Para documento nota debito credito pasa el numero del documento origen que esta afectando con la NC o ND
        /// </summary>
        public string? StrObservacionConcepto
        {
            get { return _value_strObservacionConcepto; }
            set
            {
                _set_strObservacionConcepto = true;
                _value_strObservacionConcepto = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsStrObservacionConceptoSet
        {
            get { return _set_strObservacionConcepto; }
        }

        public decimal? NumCantidad
        {
            get { return _value_numCantidad; }
            set
            {
                _set_numCantidad = true;
                _value_numCantidad = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsNumCantidadSet
        {
            get { return _set_numCantidad; }
        }

        public decimal? NumCantidadDigitada
        {
            get { return _value_numCantidadDigitada; }
            set
            {
                _set_numCantidadDigitada = true;
                _value_numCantidadDigitada = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsNumCantidadDigitadaSet
        {
            get { return _set_numCantidadDigitada; }
        }
        /// <summary>
        /// Lista de los campos que específicamente se desean revisar y recalcular en base a los valores ingresados
        /// por otra parte los valores que no se ingresen en este objeto viajan siendo ignorados por que solo se van a izar
        /// los campos ingresados para poder cuadrar el documento.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<string?>? FieldsToUpdate
        {
            get { return _value_fieldsToUpdate; }
            set
            {
                _set_fieldsToUpdate = true;
                _value_fieldsToUpdate = value;
            }
        }

        bool global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo.IsFieldsToUpdateSet
        {
            get { return _set_fieldsToUpdate; }
        }
    }
}
