/*
 * Patient and provider helpers for the partial TerceroFuncs class, working on Merlin_Contratos
 * records. The lookup methods read the estado civil, vinculación and sexo tables through a cloned
 * Dapper context. GetValidationSetPaciente wires twelve patient validators, including the
 * domicile-address check here, to the fields they report on. ProviderValidation and
 * EvtActivarTabProveedor fill provider data only when it is missing. CrearNuevaSucursalAsync loads
 * an existing record, resets its contract state, then numbers it and inserts it as a new branch.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.ComponentModel.DataAnnotations;


namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {

        //Validamos la dirección del domicilio
        public static void ValidarDireccionDomicilio(Merlin_Contratos ter, DapperContext context)
        {
            // The condition is true when the domicile address is null, empty or whitespace, and
            // HandleError receives it together with Errors.SALUD_FaltaDireccionDomicilio. This
            // method is registered as item 11 of the patient validation set.
            using (var dpCx = Cx.Clone(context))
                ter.Merlin_Terceros_DatosPaciente.HandleError(ter.Merlin_Terceros_DatosPaciente.StrDireccion_Domicilio.IsNullOrEmptyOrWhiteSpace(), Errors.SALUD_FaltaDireccionDomicilio);

        }

        /// <summary>
        /// Each lookup method materializes the Select result for its entity type into a list, and
        /// applies no filter of its own.
        /// </summary>
        public static async Task<List<Merlin_Terceros_EstadoCivil>> GetEstadosCiviles(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
                return await dpCx.Select<Merlin_Terceros_EstadoCivil>().ToListAsync();
        }

        public static async Task<List<Merlin_Terceros_TiposDeVinculacion>> GetTiposVinculacionAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
                return await dpCx.Select<Merlin_Terceros_TiposDeVinculacion>().ToListAsync();
        }

        public static async Task<List<EvvaRex_Sexo>> GetSexos(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
                return await dpCx.Select<EvvaRex_Sexo>().ToListAsync();
        }



        /// <summary>
        /// Builds the patient validation set. Each item pairs an ordinal, a validator and the
        /// patient field it reports against. The ordinals run 1 to 12 in the order they are added,
        /// and every item also runs when its field is null.
        /// </summary>
        private static List<ValidationItem<Merlin_Contratos>> GetValidationSetPaciente()
        {
            // s is a blank instance whose only use is giving the GetMemberNames lambdas a typed
            // target, so each item names its patient field without a hand-written string. None of
            // its values are read.
            var s = new Merlin_Terceros_DatosPaciente();
            var lstValidationDmts = new List<ValidationItem<Merlin_Contratos>>();


            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                    1,
                    ValidarFechaNacimientoPaciente, s.GetMemberNames(p => p.DatFechaNacimiento),
                    false
                ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                2,
                ValidarEstadoCivil, s.GetMemberNames(p => p.IntIdEstadoCivil),
                false
            ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                3,
                ValidarLugarnacimiento, s.GetMemberNames(p => p.StrCodigoGeo_LugarNacimiento),
                false
            ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                4,
                ValidarOcupacion, s.GetMemberNames(p => p.IntIdOcupacion),
                false
                ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                5,
                ValidarProfesion, s.GetMemberNames(p => p.IntIdProfesion),
                false
                ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                6,
                ValidarNombreEmpresa, s.GetMemberNames(p => p.StrNombreEmpresa),
                false
            ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                7,
                ValidarTelefonoEmpresa, s.GetMemberNames(p => p.StrTelefonoEmpresa),
                false
                ));
            // The insurer and sector validators are async methods, and they sit in the same list
            // as the synchronous ones.
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
               8,
                ValidarAseguradoraAsync, s.GetMemberNames(p => p.NumIdTercero_Aseguradora),
                false
            ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
             9,
                ValidarTipoVinculacion, s.GetMemberNames(p => p.IntIdTipoVinculacion),
                false
             ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
               10,
                ValidarLugarDomicilio, s.GetMemberNames(p => p.StrCodigoGeo_Domicilio),
                false
            ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                11,
                ValidarDireccionDomicilio, s.GetMemberNames(p => p.StrDireccion_Domicilio),
                false
            ));
            lstValidationDmts.Add(new ValidationItem<Merlin_Contratos>(
                12,
                ValidarSectorAsync, s.GetMemberNames(p => p.NumIdSector_Domicilio),
                false
            ));
            return lstValidationDmts;
        }

        /// <summary>
        /// An existing purchases concept is kept. The cached parameter is read only when the value
        /// is unset, and if the cache also yields null, the property stays null.
        /// </summary>
        public static async Task ProviderValidation(Merlin_Contratos ter, DapperContext context)
        {
            if (!ter.IntIdConceptoTransaccionalCompras.HasValue)
                ter.IntIdConceptoTransaccionalCompras = await Cache.GetParmAsync<int?>("IntIdConceptoTransaccionalCompras", context, false);
        }


        /// <summary>
        /// Retention types are loaded only when the collection is empty, so activating the tab
        /// again does not reload or replace entries that are already present.
        /// </summary>
        private static async Task EvtActivarTabProveedor(Merlin_Contratos tercero, IFeature<Merlin_Contratos> featureSet)
        {
            if (tercero.Merlin_Terceros_Tipos_de_Retencion.Count() == 0)
                tercero.Merlin_Terceros_Tipos_de_Retencion = new ObservableCollection<Merlin_Terceros_Tipos_de_Retencion>(await GetTiposDeRetencionPorProveedor(tercero, featureSet.Context));
        }

        /// <summary>
        /// The loaded parent object itself becomes the new branch, using the same cloned context
        /// for loading, numbering and inserting.
        /// </summary>
        public static async Task<Merlin_Contratos> CrearNuevaSucursalAsync(decimal idTerceroBase, DapperContext context, bool interactiveMode)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var terceroBase = await GetParentByIdAsync(idTerceroBase, dpCx);
                // The contract id and number are zeroed and every state flag is cleared before
                // AsignarNumeroDeContrato runs, so the copy does not carry the parent's identity
                // or lifecycle state into the insert.
                terceroBase.NumIdContrato = 0;
                terceroBase.NumContratoNumero = 0;
                terceroBase.DatFechaInstalacion = null;
                terceroBase.BitPrimerCobroGenerado = false;
                terceroBase.BitEstadoAnulado = false;
                terceroBase.BitEstadoImpreso = false;
                terceroBase.BitEstadoInstalacion = false;
                terceroBase.BitEstadoTerminado = false;
                terceroBase.BitEstadoSuspendido = false;
                terceroBase.BitEsContrato = false;
                terceroBase.StrFechaCrea = DateTime.Now;
                // The branch name embeds the current time in its default string form, for example
                // "Nueva sucursal (" followed by the creation time and ")".
                terceroBase.StrNombreComercial = $"Nueva sucursal ({DateTime.Now})";
                terceroBase.BitCliente = true;
                // Numbering happens before InsertAsync, so the inserted row already holds the
                // assigned contract number, and the returned object reflects it.
                await AsignarNumeroDeContrato(terceroBase, dpCx);
                await dpCx.InsertAsync(terceroBase);
                return terceroBase;
            }
        }
    }
}
