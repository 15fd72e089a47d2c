/*
 * Builds the validation rule lists for Merlin_Contratos records and handles property changes on
 * their feature sets. Each Get method returns a new list of ValidationItem entries. Every entry
 * pairs a numeric id and a rule method with the member names that GetMemberNames reads from the
 * shared instance c. The PropertyChanged handler registers a messenger listener when ParentId
 * changes. When IdModo changes, it copies the new IdModo to every child feature and then runs the
 * optional FeaturesControl callback.
 */
using System;
using System.Collections.Generic;
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Linq;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Base.Messaging;
using System.ComponentModel;
using EvvaRex.Common;
using CultureInfo = System.Globalization.CultureInfo;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Because the handler is async void, the code that raises PropertyChanged does not wait
        /// for FeaturesControl to finish.
        /// </summary>
        static async void FeatureSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A sender of any other type gives null here, and the handler then does nothing.
            var featureSet = sender as FeatureSetBase<Merlin_Contratos>;
            
            if (featureSet != null)
            {
                if (e.PropertyName == nameof(featureSet.ParentId))
                {
                    // Assigning Listen replaces any earlier listener. The new listener sets
                    // FeaturedElement only when the message value is a Merlin_Contratos and the
                    // message type is RefreshOnBlur or EditClass. It ignores every other message.
                    featureSet.Listen = msg =>
                    {
                        var param = msg.Value as Merlin_Contratos;

                        if (param != null)
                        {
                            if (msg.MessageType == MessageType.RefreshOnBlur)
                                featureSet.FeaturedElement = param;

                            if(msg.MessageType == MessageType.EditClass)
                                featureSet.FeaturedElement =param;
                                
                        }
                    };

                    // Registration uses the ParentId value current at this change, so every later
                    // ParentId change registers again with the new id.
                    Messenger.Default.Register(featureSet,
                        featureSet.ParentId,
                        featureSet.Listen);
                }

                if (e.PropertyName == nameof(featureSet.IdModo))
                {
                    // Each feature receives the set's IdModo before FeaturesControl is awaited, so
                    // that callback sees features that are already updated.
                    featureSet.Features.ToList().ForEach(x =>
                    {
                        x.IdModo = featureSet.IdModo;
                    });
                    // FeaturesControl is optional; when it is null, the IdModo change only updates
                    // the features.
                    if(featureSet.FeaturesControl != null)
                        await featureSet.FeaturesControl(featureSet);
                }
            }
        }
        /// <summary>Instance the rule sets read member names from (GetMemberNames); its values are never read.</summary>
        private static readonly Merlin_Contratos c = new Merlin_Contratos();

        /// <summary>
        /// Rules 101 to 114 are added in id order. Rule 102 passes null instead of a member list,
        /// and only rule 114 passes the extra true argument.
        /// </summary>
        public static List<ValidationItem<Merlin_Contratos>> GetVldSetInfoGeneral()
        {
            // A new list is built on every call, so callers can change the returned list without
            // affecting other callers.
            var set = new List<ValidationItem<Merlin_Contratos>>();
            // The anonymous object only names members: GetMemberNames turns the six properties
            // into the member list for rule 101.
            set.Add(new ValidationItem<Merlin_Contratos>(101, ValidatePerson, NameReaderExtensions.GetMemberNames(c, m => new { m.NumIdContrato, m.IntDigitoVerificacion, m.NumContratoNumero, m.IntIdTipoIdentificacion, m.StrNitUsuario, m.IntTipoAsociado })));
            set.Add(new ValidationItem<Merlin_Contratos>(102, MarcaDeAuditoria, null));
            set.Add(new ValidationItem<Merlin_Contratos>(103, TipoDeIdentificacion, NameReaderExtensions.GetMemberNames(c, m => new { m.IntIdTipoIdentificacion })));
            set.Add(new ValidationItem<Merlin_Contratos>(104, ValidarDireccion, NameReaderExtensions.GetMemberNames(c, m => new { m.StrDireccionFacturacion, m.StrDireccion })));
            set.Add(new ValidationItem<Merlin_Contratos>(105, ValidateTerceroBeforeSaveAsync, NameReaderExtensions.GetMemberNames(c, m => new { m.PrimerNombre, m.PrimerApellido, m.SegundoApellido, m.SegundoNombre, m.IntTipoPersona })));
            set.Add(new ValidationItem<Merlin_Contratos>(106, ValidarZonaGeografica, NameReaderExtensions.GetMemberNames(c, m => new { m.StrCodigoGeo, m.PrimerNombre })));
            // Rule 107 lists PrimerNombre together with all eight Bit classification flags.
            set.Add(new ValidationItem<Merlin_Contratos>(107, ClasificationData, NameReaderExtensions.GetMemberNames(c, m => new { m.PrimerNombre, m.BitCliente, m.BitProveedor, m.BitEmpleado, m.BitVendedor, m.BitPaciente, m.BitAseguradora, m.BitEnteGubernamental, m.BitOtros })));
            set.Add(new ValidationItem<Merlin_Contratos>(108, ValidarSector, NameReaderExtensions.GetMemberNames(c, m => new { m.NumIdSector })));
            set.Add(new ValidationItem<Merlin_Contratos>(109, ZonaPostal, NameReaderExtensions.GetMemberNames(c, m => new { m.PostalZone })));
            set.Add(new ValidationItem<Merlin_Contratos>(110, StatusTerChanged, NameReaderExtensions.GetMemberNames(c, m => new { m.TerceroInactivo, m.TerceroInactivoRazonActual })));
            set.Add(new ValidationItem<Merlin_Contratos>(111, ValidarEtiquetas, NameReaderExtensions.GetMemberNames(c, m => new { m.BitCliente, m.BitEmpleado })));
            set.Add(new ValidationItem<Merlin_Contratos>(112, ContractData, NameReaderExtensions.GetMemberNames(c, m => new { m.BitCliente, m.BitEmpleado, m.BitEsContrato, m.BitProveedor })));
            set.Add(new ValidationItem<Merlin_Contratos>(113, ValidarInfoContacto, NameReaderExtensions.GetMemberNames(c, m => new { m.StrEmail, m.StrTelefono, m.StrTeleFonoMoviltercero })));
            set.Add(new ValidationItem<Merlin_Contratos>(114, NormalizarTerceroAsync, NameReaderExtensions.GetMemberNames(c, m => new { m.PrimerNombre, m.SegundoNombre, m.PrimerApellido, m.SegundoApellido, m.NumIdTerceroVendedor }), true
            ));
            return set;
        }
        public static List<ValidationItem<Merlin_Contratos>> GetVldPaciente()
        {
            var ValidationSet = new List<ValidationItem<Merlin_Contratos>>();
            // Rule 901 uses a nested member path through Merlin_Terceros_DatosPaciente rather than
            // an anonymous object. The birth-date name therefore comes from the related patient
            // data.
            ValidationSet.Add(new ValidationItem<Merlin_Contratos>(901, ValidarFechaNacimiento, NameReaderExtensions.GetMemberNames(c, m => m.Merlin_Terceros_DatosPaciente.DatFechaNacimiento)));
            return ValidationSet;
        }
        public static List<ValidationItem<Merlin_Contratos>> GetVldCliente()
        {
            var ValidationSet = new List<ValidationItem<Merlin_Contratos>>();
            // Customer rule 201 and provider rule 301 list the same price-list and sales-concept
            // members. They differ only in the role flag they include.
            ValidationSet.Add(new ValidationItem<Merlin_Contratos>(201, CustomerValidation, NameReaderExtensions.GetMemberNames(c, m => new { m.BitCliente, m.IntIdListaPrecios, m.IntIdConceptoTransaccionalVentas })));
            // The same alias rule method and member list appear again as rule 302 in the provider
            // set.
            ValidationSet.Add(new ValidationItem<Merlin_Contratos>(202, ValidateTerceroAliasBeforeSaveAsync, NameReaderExtensions.GetMemberNames(c, m => new { m.StrAliasNitTercero })));
            return ValidationSet;
        }
        public static List<ValidationItem<Merlin_Contratos>> GetVldProveedor()
        {
            var ValidationSet = new List<ValidationItem<Merlin_Contratos>>();
            ValidationSet.Add(new ValidationItem<Merlin_Contratos>(301, ProviderValidation, NameReaderExtensions.GetMemberNames(c, m => new { m.BitProveedor, m.IntIdListaPrecios, m.IntIdConceptoTransaccionalVentas })));
            ValidationSet.Add(new ValidationItem<Merlin_Contratos>(302, ValidateTerceroAliasBeforeSaveAsync, NameReaderExtensions.GetMemberNames(c, m => new { m.StrAliasNitTercero })));
            return ValidationSet;
        }
    }
}
