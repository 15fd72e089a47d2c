/*
 * Validates, looks up, deletes and creates third parties (Merlin_Contratos rows) through a
 * DapperContext, and records every problem in the entity's EstadoValidar instead of throwing. Most
 * methods clone the caller's context for their own work. ExisteInList sets the entity's
 * NumIdContrato, Existe and ImportOperation, which GetIfExists and later save steps use.
 * IdentificationData checks the identification and its check digit from CalcDV, then runs address,
 * sector, default-field and audit steps in order. Static state is shared between calls: the cached
 * system party and the contract-type configuration list.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Weights for CalcDV, applied to digits from the rightmost one. Its length caps the
        /// identification at 15 digits: a longer all-digit string would index past the end of the
        /// array.
        /// </summary>
        public static int[] Primos = new int[] { 3, 7, 13, 17, 19, 23, 29, 37, 41, 43, 47, 53, 59, 67, 71 };

        /// <summary>
        /// Cache filled on the first TerceroSistema call and returned on every later call, so a
        /// change to the system party is not seen until the process restarts.
        /// </summary>
        private static Merlin_Contratos _TerceroSistema;

        private static readonly Merlin_Contratos _contratoVacio = new Merlin_Contratos();

        #region GetIfExists

        /// <summary>
        /// Returns the stored party that ExisteInList matched (by contract number for contracts,
        /// otherwise by identification), or null.
        /// </summary>
        public static async Task<Merlin_Contratos> GetIfExists(Merlin_Contratos ter
            , DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            EstadoProceso estado = new EstadoProceso();
            // Passing null for the list makes ExisteInList query the database. That call also
            // fills ter.NumIdContrato and ter.Existe as side effects.
            bool existe = await ExisteInList(ter: ter, terceros: null, context: dpCx);
            Merlin_Contratos terExistente = null;
            if (existe)
                terExistente = ter.BitEsContrato ? await GetByContratNumberAsync(ter.NumContratoNumero, dpCx) : await GetByIdentificacionAsync(ter.StrNitUsuario, dpCx);
            return terExistente;
        }

        /// <summary>
        /// Returns true only when the party is new to the caller (NumIdContrato is 0) and a match
        /// is found. Contracts match on NumContratoNumero; other parties match on StrNitUsuario. A
        /// null terceros list means a database lookup; otherwise the in-memory list is searched. A
        /// match is recorded as a warning, not an error.
        /// </summary>
        public static async Task<bool> ExisteInList(Merlin_Contratos ter, List<TerceroInfoBasica> terceros
            , DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso(ter);
            bool existe = false;
            // Only null is rejected here; an empty or blank identification still goes on to the
            // lookup.
            if (ter.StrNitUsuario == null)
            {
                estado.AddInconsistencia("Datos del tercero"
                    , Errors.VALIDATING_Ter_IdentificacionRequerida.Descripcion);
            }
            else
            {
                using var dpCx = Cx.Clone(context: context);
                // The operation defaults to Create and changes only below, for an existing plain
                // customer.
                ter.ImportOperation = ImportOperations.Create;
                // A party that already has an id is treated as known and is not searched again, so
                // existe stays false.
                if (ter.NumIdContrato == 0)
                {
                    if (ter.BitEsContrato)
                    {
                        // A contract without a number is never searched, and ter.Existe is left
                        // unchanged.
                        if (ter.NumContratoNumero != 0)
                        {
                            if (terceros == null)
                            {
                                var terInfo = await GetByContratNumberAsync(ter.NumContratoNumero, dpCx);
                                existe = terInfo != null;
                                if (terInfo != null)
                                    ter.NumIdContrato = terInfo.NumIdContrato;
                            }
                            else
                            {
                                var terInfo = terceros.FirstOrDefault(x => x.NumContratoNumero == ter.NumContratoNumero);
                                existe = terInfo != null;
                                if (terInfo != null)
                                    ter.NumIdContrato = terInfo.NumIdContrato;
                            }

                            ter.Existe = existe;
                            if (existe)
                            {
                                estado.AddInconsistencia("Datos del tercero", $"{ter.NumContratoNumero}: {Errors.TERCERO_ContratoYaExiste.Descripcion}"
                                    , TipoInconsistencia.Advertencia);
                            }
                        }
                    }
                    else
                    {
                        if (terceros == null)
                        {
                            var terInfo = await GetByIdentificacionAsync(ter.StrNitUsuario, dpCx);
                            existe = terInfo != null;
                            if (terInfo != null)
                                ter.NumIdContrato = terInfo.NumIdContrato;
                        }
                        else
                        {
                            // The in-list match trims both sides, so " 123" matches "123". Every
                            // list entry's StrNitUsuario must be non-null.
                            var terInfo = terceros.FirstOrDefault(x => x.StrNitUsuario.Trim() == ter.StrNitUsuario.Trim());
                            existe = terInfo != null;
                            if (terInfo != null)
                                ter.NumIdContrato = terInfo.NumIdContrato;
                        }
                        ter.Existe = existe;
                        if (existe)
                        {
                            estado.AddInconsistencia("Datos del tercero"
                                , ter.StrNitUsuario + ": " + Errors.TERCERO_YaExiste.Descripcion
                                , TipoInconsistencia.Advertencia);
                            // Only an existing plain party that is not a branch switches to
                            // Update. Branches and contracts keep Create.
                            if (ter.BitEsContrato == false && ter.EsSucursal == false)
                                ter.ImportOperation = ImportOperations.Update;    //Cuando es nuevo cliente los datos pueden agregar o actualizarse
                        }
                    }
                }
            }
            // Messages are gathered in a local state and merged at the end, so the
            // missing-identification case is recorded too.
            ter.EstadoValidar.Join(estado);
            return existe;
        }
        #endregion

        /// <summary>
        /// Deletes inside its own transaction. Any failure, including pending validation errors or
        /// a party that was never saved (id 0), rolls back and is added to EstadoValidar instead of
        /// being rethrown. Callers must check EstadoValidar to learn whether the delete happened.
        /// </summary>
        public static async Task EliminarTerceroAsync(Merlin_Contratos ter, DapperContext context)
        {
            using var dpCx = Cx.Clone(context: context);
            dpCx.BeginTransaction();
            try
            {
                await ter.EstadoValidar.ThrowIfFailingExeptionAsync("Efectivo.EliminarTerceroAsync().ThrowIfFailing", dpCx);
                if (ter.NumIdContrato == decimal.Zero)
                    throw new Exception(string.Format(Errors.TERCERO_NoExiste.Descripcion, ter.StrNitUsuario));
                await ter.EstadoValidar.ThrowIfFailingExeptionAsync("Efectivo.EliminarTerceroAsync().ThrowIfFailing", dpCx);
                await dpCx.DeleteAsync(ter);
                dpCx.Commit();
            }
            catch (Exception ex)
            {
                dpCx.Rollback();
                ter.EstadoValidar.AddInconsistencia("", "TerceroFuncs.EliminarTerceroAsync()", ex);
            }
        }

        /// <summary>
        /// The order matters. The earlier check-digit mismatch is cleared first so a re-run starts
        /// clean. Company and currency defaults come from cached parameters. The check digit is
        /// checked only when the identification is present and alphanumeric. The other validations,
        /// defaults and the audit stamp follow.
        /// </summary>
        public static async Task IdentificationData(Merlin_Contratos ter, DapperContext context)
        {
            using var dpCx = Cx.Clone(context: context);
            ter.EstadoValidar.RemoveError(Errors.VALIDATING_Ter_DigitoVerificacionNoCoincide);
            if (ter.IntIdempresa == default(int))
            {
                ter.IntIdempresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx);
            }
            if (ter.IntIdMoneda == default(int))
            {
                ter.IntIdMoneda = await Cache.GetParmAsync<int>("IntIdMoneda", dpCx);
            }
            ter.EstadoValidar.HandleError(ter.StrNitUsuario.IsNullOrEmptyOrWhiteSpace()
                , Errors.VALIDATING_Ter_IdentificacionRequerida);
            ter.EstadoValidar.HandleError(!ter.StrNitUsuario.IsNullOrEmptyOrWhiteSpace() &&
                    !Regex.IsMatch(ter.StrNitUsuario, "^[a-zA-Z0-9 ]*$"), Errors.VALIDATING_Ter_IdentificacionCaracteresEspeciales
                    , new object[] { ter.StrNitUsuario }, default(TipoInconsistencia), null, true);
            if (!ter.EstadoValidar.HasAnyOfThisErrors(Errors.VALIDATING_Ter_IdentificacionCaracteresEspeciales, Errors.VALIDATING_Ter_IdentificacionRequerida))
            {
                // Letters pass the regex above, but CalcDV returns 0 for anything that is not all
                // digits, so an identification such as "AB12" gets digit 0.
                short dv = (short)TerceroFuncs.CalcDV(ter.StrNitUsuario);
                // When no digit was supplied, the computed one is stored. When one was supplied
                // and the PermitirTelefonoComoIdentificacion parameter is true, it is replaced
                // without comparison. Otherwise a mismatch is reported with both values.
                bool permirirTelefono = ter.IntDigitoVerificacion.IsZeroOrNull();
                if (permirirTelefono == false)
                    permirirTelefono = await Cache.GetParmAsync<bool>("PermitirTelefonoComoIdentificacion", dpCx);
                if (permirirTelefono)
                    ter.IntDigitoVerificacion = dv;
                else
                    ter.EstadoValidar.HandleError(ter.IntDigitoVerificacion != dv, Errors.VALIDATING_Ter_DigitoVerificacionNoCoincide
                        , new object[] { ter.StrNitUsuario, dv, ter.IntDigitoVerificacion });
                // Marks the digit as changed whether or not its value actually changed.
                ter.AddToRefreshAndUpdateList(nameof(ter.IntDigitoVerificacion));
            }
            await ValidateTerceroBeforeSaveAsync(ter, dpCx);
            await ValidarDireccion(ter, dpCx);
            await ValidarSector(ter, dpCx);
            CamposConValorPredeterminado(ter, dpCx);
            await MarcaDeAuditoria(ter, dpCx);
        }

        /// <summary>
        /// Replaces nulls with empty strings in eight optional text fields and marks each field for
        /// update. Values that are already set, including empty ones, are kept. The context
        /// parameter is not used.
        /// </summary>
        public static void CamposConValorPredeterminado(Merlin_Contratos ter, DapperContext context)
        {
            ter.StrAreaDelContacto = ter.StrAreaDelContacto ?? string.Empty;
            ter.StrAliasNitTercero = ter.StrAliasNitTercero ?? string.Empty;
            ter.StrCodigoDeEmpresaAsignado = ter.StrCodigoDeEmpresaAsignado ?? string.Empty;
            ter.StrTelefono = ter.StrTelefono ?? string.Empty;
            ter.StrEmail = ter.StrEmail ?? string.Empty;
            ter.StrIniciales = ter.StrIniciales ?? string.Empty;
            ter.SaludAseguradoraCodigo = ter.SaludAseguradoraCodigo ?? string.Empty;
            ter.StrTipoCuentaBancaria = ter.StrTipoCuentaBancaria ?? string.Empty;

            ter.AddToRefreshAndUpdateList(nameof(ter.StrAreaDelContacto));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrAliasNitTercero));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrCodigoDeEmpresaAsignado));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrTelefono));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrEmail));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrIniciales));
            ter.AddToRefreshAndUpdateList(nameof(ter.SaludAseguradoraCodigo));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrTipoCuentaBancaria));
        }

        public static async Task<Merlin_Contratos> GetTerceroDeUnDocumento(string idDocumento
            , DapperContext context)
        {
            using var dpCx = Cx.Clone(context: context);
            var cmd = @"select *
    from Merlin_Contratos
    where NumIdContrato in (select NumIdContrato
                                from Merlin_MovimientoDocumentosFacturacion_Enc
                                where StrIdDocumento = @StrIdDocumento)";
            // Takes the first party linked to the document's header rows, or null when the
            // document is unknown.
            var ter = (await dpCx.QueryAsync<Merlin_Contratos>(cmd: cmd, param: new { StrIdDocumento = idDocumento }))
                .FirstOrDefault();
            return ter;
        }

        /// <summary>
        /// A null creator means the record has not been stamped yet, so it gets creation user and
        /// time. Otherwise only the modification fields are set, using the server clock rather than
        /// the local one.
        /// </summary>
        public static async Task MarcaDeAuditoria(Merlin_Contratos ter, DapperContext context)
        {
            if (ter.StrUsuarioCrea == null)
            {
                ter.StrUsuarioCrea = context.UserName;
                ter.StrFechaCrea = await SrvFuncs.NowOnServerAsync(context: context);
            }
            else
            {
                ter.StrUsuariomodifica = context.UserName;
                ter.StrFechaModifica = await SrvFuncs.NowOnServerAsync(context: context);
            }
        }

        public static async Task ContractData(Merlin_Contratos ter, DapperContext context)
        {
            // With no purpose given, the validation runs as Update, so the contract-creation
            // checks below are skipped.
            await ContractData(ter, PropositoValidacion.Update, context);
        }

        /// <summary>
        /// Static and shared by all callers. Each ContractData run for a contract replaces it, so
        /// concurrent validations overwrite each other's list.
        /// </summary>
        public static List<Merlin_Configuracion_CBC> ConfiguracionCBC { get; set; }

        /// <summary>
        /// Returns true when the entity has any inconsistency, including ones recorded before this
        /// call. Contracts are forced to be customers and must have a number and a type with
        /// configuration details. Other parties get the system-user type when their type is 0.
        /// </summary>
        public static async Task<bool> ContractData(Merlin_Contratos ter, PropositoValidacion proposito, DapperContext context)
        {
            using var dpCx = Cx.Clone(context: context);
            if (ter.BitEsContrato)
            {
                if (!ter.BitCliente)
                    ter.BitCliente = true;
                ter.EstadoValidar.HandleError(ter.NumContratoNumero == 0, Errors.VALIDATING_Ter_ContratoRequiereNumeroContrato, new object[] { ter.StrNitUsuario });
                ter.EstadoValidar.HandleError(ter.IntTipoAsociado == 0, Errors.VALIDATING_Ter_ContratoRequiereTipoContrato);
                if (!ter.EstadoValidar.HasError(Errors.VALIDATING_Ter_ContratoRequiereTipoContrato))
                {
                    // On the first Create, the list is loaded with type zero. Because the list is
                    // then filtered by the party's own type, it may yield no details and raise
                    // VALIDATING_Ter_CBC_SinDetalle.
                    if (ConfiguracionCBC == null && proposito == PropositoValidacion.Create)
                        ConfiguracionCBC = await GetCBCDetailByContractType(decimal.Zero, dpCx);
                    else
                        ConfiguracionCBC = await GetCBCDetailByContractType(ter.IntTipoAsociado, dpCx);
                    var detalle = ConfiguracionCBC.Where(x => x.IntTipoAsociado == ter.IntTipoAsociado).ToList();
                    ter.EstadoValidar.HandleError(detalle.Count() == 0, Errors.VALIDATING_Ter_CBC_SinDetalle);
                }
                if (proposito == PropositoValidacion.Create)
                {
                    // On Create the new-contract flag is cleared, and a missing installation date
                    // is recorded as a plain inconsistency.
                    ter.BitContratoNuevo = false;
                    if (!ter.DatFechaInstalacion.HasValue)
                        ter.EstadoValidar.AddInconsistencia("Datos del contrato"
                            , ter.StrNitUsuario + ":" + Errors.VALIDATING_Ter_FechaDeInstalacionRequerida.Descripcion);
                }
            }
            else
            {
                try
                {
                    if (ter.IntTipoAsociado == 0)
                    {
                        var command = @"  select IntTipoAsociado 
      from Merlin_TipoAsociado 
      where BitTipoUsuarioSistema = 1";
                        // When no type is flagged as the system-user type, FirstOrDefault leaves
                        // the value at 0.
                        ter.IntTipoAsociado = (await dpCx.QueryAsync<int>(command)).FirstOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    ter.EstadoValidar.AddInconsistencia($"TerceroValidation.ContractData().IntTipoAsociado"
                        , Errors.TERCERO_TipoAsociadoNecesario.Descripcion, ex);
                }
            }
            return ter.EstadoValidar.TieneInconsistencias;
        }

        /// <summary>
        /// Adds each digit times its weight, taken from the right, and reduces the sum modulo 11.
        /// Remainders 0 and 1 are kept; others become 11 minus the remainder. Example: "123" gives
        /// 3·3 + 2·7 + 1·13 = 36, and 36 % 11 = 3, so the result is 8. Input that is not all digits
        /// returns 0, and a null input throws.
        /// </summary>
        public static int CalcDV(string identificacion)
        {
            string nit = identificacion.Trim();
            int dig = 0;

            bool valido = Regex.IsMatch(nit, "^\\d+$");
            //si es número válido se calcula el dígito de verificación
            if (valido)
            {
                int x = 0, y = 0;
                //se multiplica cada dígito del nit por el valor del array y se suman los resultados
                for (int i = nit.Length; i > 0; i--)
                {
                    //se multiplica cada dígito del nit por el valor del array y se suman los resultados
                    //obtiene dígito desde la derecha
                    int z = int.Parse(nit.Substring(i - 1, 1));
                    int p = Primos[y];
                    x += (z * p);
                    y++;
                }
                //el dígito de verificación es el residuo de dividir por 11
                dig = (x % 11);
                //Si es mayor a 1 se resta de 11
                if (dig > 1)
                    dig = 11 - dig;
            }
            return dig;

        }

        /// <summary>
        /// Matches the sector name ignoring case on its own default connection, and returns 0 when
        /// nothing matches.
        /// </summary>
        public static async Task<decimal> BuscarSector(string Nombre)
        {
            decimal IdSector;
            using var context = Cx.Default();
            var cmd = @"select NumIdSector 
    from Merlin_Sectores 
    where Lower(StrNombreSector) = Lower(@Nombre) 
";
            IdSector = (await context.QueryAsync<decimal>(cmd: cmd, param: new { Nombre })).FirstOrDefault();
            return IdSector;
        }

        /// <summary>
        /// Tries the value as a location code first, then as an exact location name. Returns null
        /// when neither matches.
        /// </summary>
        public static async Task<string> BuscarCiudad(string codigoONombre)
        {
            string codigo;
            using var context = Cx.Default();
            codigo = await context.Select<Merlin_Geo_Ubicaciones>(s => s.StrCodigoGeo)
                        .Where(x => x.StrCodigoGeo == codigoONombre)
                        .FirstOrDefaultAsync<string>();
            if (codigo == null)
            {
                codigo = await context.Select<Merlin_Geo_Ubicaciones>(s => s.StrCodigoGeo)
                        .Where(x => x.StrNombregeografico == codigoONombre)
                        .FirstOrDefaultAsync<string>();
            }
            return codigo;
        }

        #region Create Person

        /// <summary>
        /// With a null context a default one is created and also used for the parameter reads. If
        /// the configured identification finds no party, the party is looked up by IntIdSistema
        /// instead. When found, its current identification is written back to the
        /// StrNitUsuarioSistema parameter, so later lookups succeed directly.
        /// </summary>
        public static async Task<Merlin_Contratos> TerceroSistema(DapperContext context)
        {
            DapperContext localContext;
            if (context == null)
                localContext = context = Cx.Default();
            else
                localContext = Cx.Clone(context);
            using (localContext)
            {
                if (_TerceroSistema == null)
                {
                    var ntcsis = await Cache.GetParmAsync<string>(nameof(Variables.StrNitUsuarioSistema), context);
                    _TerceroSistema = await GetByIdentificacionAsync(ntcsis, localContext);

                    //Valida si el número de documento del sistema fue reasignado.
                    if (_TerceroSistema == null)
                    {
                        int intIdSistema = await Cache.GetParmAsync<int>(nameof(Variables.IntIdSistema), context);
                        string cmdIdSistema = @"select *
    from Merlin_Contratos 
    where IntIdSistema = @IntIdSistema";
                        _TerceroSistema = (await localContext.QueryAsync<Merlin_Contratos>(cmdIdSistema, new { IntIdSistema = intIdSistema })).FirstOrDefault();
                        if (_TerceroSistema != null)
                        {
                            var cmdUpd = @"update Merlin_Parametros set 
                                    StrValor = @ntcax
                                    where StrId=@StrId
                                ";
                            await localContext.ExecuteAsync(cmdUpd, new { ntcax = _TerceroSistema.StrNitUsuario, StrId = nameof(Variables.StrNitUsuarioSistema) });
                        }
                    }
                }
                return _TerceroSistema;
            }
        }

        /// <summary>
        /// Builds a person from one tab-separated identity-card line. Sex "M" maps to 2 and
        /// anything else to 1. The party is created through CreateFrom using the caller's context,
        /// not the clone.
        /// </summary>
        public static async Task<Merlin_Contratos> CreateFromCedulaAsync(string infoCedula
            , DapperContext context)
        {
            using var dpCx = Cx.Clone(context: context);
            var info = DecodeInfoCedula(infoCedula);
            EvvaRex_Person person = new EvvaRex_Person()
            {
                IntIdTipoIdentificacion = 1,    //Cédula
                StrNitUsuario = info.Identificacion,
                PrimerApellido = info.PrimerApellido,
                SegundoApellido = info.SegundoApellido,
                PrimerNombre = info.PrimerNombre,
                FechaNacimiento = info.FechaNacimiento,
                SegundoNombre = info.SegundoNombre,
                IntIdSexo = info.Genero == "M" ? 2 : 1,
                RHSanguineo = info.RHSanguineo,
                BitCliente = true
            };
            // When an address is required at creation it is left null for validation to catch.
            // Otherwise a "." is stored so the field is not empty.
            person.StrDireccion = await Cache.GetParmAsync<bool>("ExigirDireccionAlCrear", dpCx) ? null : ".";
            return await CreateFrom(person, context, person.GetFieldsToUpdate());
        }

        /// <summary>
        /// Needs at least eight tab-separated fields or indexing throws. Leading zeros are
        /// stripped, so "000123" becomes "123". An eight-character date is read as day, month,
        /// year, so "15031990" becomes 15 March 1990; any other length goes through DateTime.Parse
        /// with the current culture.
        /// </summary>
        public static InfoCedula DecodeInfoCedula(string infoCedula)
        {
            string[] info = infoCedula.Split('\t');
            InfoCedula infoCed = new InfoCedula()
            {
                Identificacion = info[0].TrimStart('0'),
                PrimerApellido = info[1],
                SegundoApellido = info[2],
                PrimerNombre = info[3],
                SegundoNombre = info[4],
                Genero = info[5],
                FechaNacimiento = info[6].Length != 8 ?
                    DateTime.Parse(info[6]) :
                    new DateTime(int.Parse(info[6].Substring(4, 4)), int.Parse(info[6].Substring(2, 2)), int.Parse(info[6].Substring(0, 2))),
                RHSanguineo = info[7],
            };
            return infoCed;
        }

        /// <summary>
        /// Maps the person to a contract entity with the shared AutoMapper configuration, then
        /// calls the contract overload. When updateFields is null, that overload decides which
        /// fields are written.
        /// </summary>
        public static async Task<Merlin_Contratos> CreateFrom(this EvvaRex_Person person
            , DapperContext context, List<string> updateFields = null)
        {
            var tmpContrato = TransMapper.Mapper.Map<Merlin_Contratos>(person);
            return await CreateFrom(tmpContrato, context, updateFields);
        }

        #endregion
    }
}
