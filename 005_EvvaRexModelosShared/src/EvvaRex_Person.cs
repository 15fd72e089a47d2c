/*
 * Record of a person or third party: ids, names, contact details, role flags, bank account and
 * birth date. Every property stores its value in a private backing field and assigns it through
 * SetProperty from BaseModel. The class implements IPerson. GetSearchResult reduces a record to a
 * key and display pair. GetFieldsToUpdate returns, by property name, which values are sent when
 * registering or updating.
 */
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class EvvaRex_Person : BaseModel, IPerson
    {
        /// <summary>
        /// IntIdempresa, NumIdContrato, NumContratoNumero, IntDigitoVerificacion, StrNitUsuario and
        /// StrNombreUsuario are not in GetFieldsToUpdate, so a save driven by that list leaves them
        /// as they were.
        /// </summary>
        private int _IntIdempresa;
        public int IntIdempresa { get => _IntIdempresa; set => SetProperty(ref _IntIdempresa, value); }

        private decimal _NumIdContrato;
        public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }

        private decimal _NumContratoNumero;
        public decimal NumContratoNumero { get => _NumContratoNumero; set => SetProperty(ref _NumContratoNumero, value); }

        /// <summary>
        /// Nullable, so a missing check digit stays distinct from a digit of zero.
        /// </summary>
        private short? _IntDigitoVerificacion;
        public short? IntDigitoVerificacion { get => _IntDigitoVerificacion; set => SetProperty(ref _IntDigitoVerificacion, value); }

        private string _StrNitUsuario;
        public string StrNitUsuario { get => _StrNitUsuario; set => SetProperty(ref _StrNitUsuario, value); }

        private string _PrimerNombre;
        public string PrimerNombre { get => _PrimerNombre; set => SetProperty(ref _PrimerNombre, value); }

        private string _SegundoNombre;
        public string SegundoNombre { get => _SegundoNombre; set => SetProperty(ref _SegundoNombre, value); }

        private string _PrimerApellido;
        public string PrimerApellido { get => _PrimerApellido; set => SetProperty(ref _PrimerApellido, value); }

        private string _SegundoApellido;
        public string SegundoApellido { get => _SegundoApellido; set => SetProperty(ref _SegundoApellido, value); }

        private string _StrNombreUsuario;
        public string StrNombreUsuario { get => _StrNombreUsuario; set => SetProperty(ref _StrNombreUsuario, value); }

        private string _StrNombreComercial;
        public string StrNombreComercial { get => _StrNombreComercial; set => SetProperty(ref _StrNombreComercial, value); }

        private int _IntIdListaPrecios;
        public int IntIdListaPrecios { get => _IntIdListaPrecios; set => SetProperty(ref _IntIdListaPrecios, value); }

        private string _StrEmail;
        public string StrEmail { get => _StrEmail; set => SetProperty(ref _StrEmail, value); }

        private string _StrTelefono;
        public string StrTelefono { get => _StrTelefono; set => SetProperty(ref _StrTelefono, value); }

        private string _StrTeleFonoMoviltercero;
        public string StrTeleFonoMoviltercero { get => _StrTeleFonoMoviltercero; set => SetProperty(ref _StrTeleFonoMoviltercero, value); }

        private string _StrDireccion;
        public string StrDireccion { get => _StrDireccion; set => SetProperty(ref _StrDireccion, value); }

        /// <summary>
        /// Stored as a short id rather than a reference. It is one of the names in the update list.
        /// </summary>
        private short _IntIdTipoIdentificacion;
        public short IntIdTipoIdentificacion { get => _IntIdTipoIdentificacion; set => SetProperty(ref _IntIdTipoIdentificacion, value); }

        private bool _BitCliente;
        public bool BitCliente { get => _BitCliente; set => SetProperty(ref _BitCliente, value); }

        private bool _BitEsContrato;
        public bool BitEsContrato { get => _BitEsContrato; set => SetProperty(ref _BitEsContrato, value); }

        private bool _BitProveedor;
        public bool BitProveedor { get => _BitProveedor; set => SetProperty(ref _BitProveedor, value); }

        private bool _BitEmpleado;
        public bool BitEmpleado { get => _BitEmpleado; set => SetProperty(ref _BitEmpleado, value); }

        private string _StrCuentaBancariaProv;
        public string StrCuentaBancariaProv { get => _StrCuentaBancariaProv; set => SetProperty(ref _StrCuentaBancariaProv, value); }

        private string _StrTipoCuentaBancaria;
        public string StrTipoCuentaBancaria { get => _StrTipoCuentaBancaria; set => SetProperty(ref _StrTipoCuentaBancaria, value); }

        /// <summary>
        /// Nullable, so an unknown birth date can be saved. It is in the update list, so clearing
        /// it is written too.
        /// </summary>
        private DateTime? _FechaNacimiento;
        public DateTime? FechaNacimiento { get => _FechaNacimiento; set => SetProperty(ref _FechaNacimiento, value); }

        /// <summary>
        /// Keys the result by NumIdContrato and shows StrNombreUsuario. The key therefore
        /// identifies the contract record, not the company id.
        /// </summary>
        public SearchResults GetSearchResult()
        {
            return new SearchResults() { Key = NumIdContrato, DisplayField = StrNombreUsuario };
        }
        /// <summary>
        /// Nullable. It is named in GetFieldsToUpdate, so a null value is part of what gets
        /// written.
        /// </summary>
        private int? _ECommerceID;
        public int? ECommerceID { get => _ECommerceID; set => SetProperty(ref _ECommerceID, value); }

        /// <summary>
        /// Builds a new list of 21 property names on each call, so a caller can change the returned
        /// list without affecting other callers. The strings must match the property names exactly.
        /// Renaming a property without editing its string here drops that property from the update.
        /// </summary>
        public List<string> GetFieldsToUpdate()//Estas propiedades solo se hacen registrar o actualizar, las que no estan en esta lista solo se actualizan con el person controller
        {
            var listToUpdate = new List<string>() { "PrimerNombre", "SegundoNombre", "PrimerApellido", "SegundoApellido",
                "StrNombreComercial", "IntIdListaPrecios", "StrEmail", "StrTelefono", "StrTeleFonoMoviltercero",
                "StrDireccion", "IntIdTipoIdentificacion", "BitCliente", "BitEsContrato", "BitEmpleado", "StrCuentaBancariaProv", "StrTipoCuentaBancaria", "BitProveedor", "FechaNacimiento", "IntIdSexo", "ECommerceID", "IntTipoPersona" };
            return listToUpdate;
        }

        private int _IntIdSexo;
        /// <summary>
        /// Lo hago con id por que no hay llave foranea
        /// </summary>
        public int        IntIdSexo { get => _IntIdSexo; set => SetProperty(ref _IntIdSexo, value); }

        /// <summary>
        /// Not named in GetFieldsToUpdate, so a save that relies on that list does not write it.
        /// </summary>
        private string _RHSanguineo;
        public string RHSanguineo { get => _RHSanguineo; set => SetProperty(ref _RHSanguineo, value); }

        private int _IntTipoPersona;
        /// <summary>
        /// Lo hago con id por que no hay llave foranea
        /// </summary>
        public int        IntTipoPersona { get => _IntTipoPersona; set => SetProperty(ref _IntTipoPersona, value); }
    }
}
