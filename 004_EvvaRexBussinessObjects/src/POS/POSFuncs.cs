/*
 * Static helpers that build the point-of-sale setup for the workstation named by the context's
 * MachineName, plus the company data used for printing. GetPosConfigAsync is the entry point: it
 * clones the context and calls the other getters and cache lookups one after another on that
 * clone. It then fills in a missing electronic document id and records configuration errors on the
 * returned PosModel. Each method opens its own cloned context in a using declaration, so the clone
 * is disposed when the method returns.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.POS
{
    public static class PosFuncs
    {
        #region 1. Gets

        public static async Task<PosModel> GetPosConfigAsync(DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);

            PosModel model = new PosModel();

            model.PosConfig = await GetMachineParms(context.MachineName, dpCx);
            model.TiposDocumentos = await GetTiposDocumentosEstacion(context.MachineName, dpCx);
            model.Terceros = await GetTercerosPosAsync(context.MachineName, dpCx);
            model.MediosDePago = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.GetMediosPagoPosAsync(dpCx);
            model.UnidadesDeMedida = await GetUnidadesDeMedidaAsync(dpCx);
            model.ParametrosEmpresaFlex = await Funcs.GetParametrosEmpresa_FlexAsync(dpCx);
            model.ParametrosEmpresaFijos = await dpCx.Select<Merlin_ParametrosEmpresa>().FirstOrDefaultAsync();


            // This runs only when the station has no electronic document id. The station's sede is
            // read from the cache, and the POS document type chosen for that sede is stored back
            // on PosConfig. It requires PosConfig to be non-null.
            if (!model.PosConfig.IntIdDocumentoElectronico.HasValue)
            {
                Merlin_ParametrosEmpresa_Estaciones estacionParms = await CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, dpCx);
                model.PosConfig.IntIdDocumentoElectronico = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.DocumentTypeSelectorAsync(Modules.POS, estacionParms.IdSede, dpCx);
            }

            // The model is returned even when these checks fail, so callers must inspect it. A
            // null or empty document list and a missing default POS third party each pass their
            // own error code.
            model.HandleError(model.TiposDocumentos == null || model.TiposDocumentos.Count() == 0, EvvaRex.Modelos.Shared.Base.Errors.POS_DocumentoFacturaPosSinAsignar);
            model.HandleError(model.PosConfig.NumIdTercero_POS == null, EvvaRex.Modelos.Shared.Base.Errors.POS_TerceroPOSPorDefectoNoSeHaConfigurado);
            return model;
        }



        public static async Task<Merlin_ParametrosEmpresa_Estaciones> GetMachineParms(string machineName, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            Merlin_ParametrosEmpresa_Estaciones estacionParms = await Funcs.LoadWorkStationConfig(context);
            return estacionParms;
        }


        public static async Task<List<Merlin_TiposDocumentos>> GetTiposDocumentosEstacion(string machineName, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);


            // This is a left outer join from stations to document types. A station name with no
            // matching row gives an empty list, while a station whose IntIdDocumento matches no
            // document gives one row whose document columns are all null.
            string cmd = @"select doc.* 
    from Merlin_ParametrosEmpresa_Estaciones as est 
        left outer join Merlin_TiposDocumentos as doc on doc.IntIdDocumento = est.IntIdDocumento 
    where StrNombreEstacion = @StrNombreEstacion 
";

            var tdEstaciones = await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { StrNombreEstacion = machineName });
            return tdEstaciones.ToList();
        }


        public static async Task<List<Merlin_Contratos>> GetTercerosPosAsync(string machineName, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            // The union all returns the station's default POS third party plus every contract
            // referenced by a user's extended properties. Duplicates are kept, so a contract that
            // is in both sets appears twice.
            string cmd = @"select ter.* 
    from Merlin_Contratos as ter 
    where ter.NumIdContrato in( select NumIdTercero_POS from Merlin_ParametrosEmpresa_Estaciones where StrNombreEstacion = @StrNombreEstacion) 
        union all 
select * 
    from Merlin_Contratos 
    where NumIdContrato in (select distinct NumIdTercero from Segu_Usuarios_PropiedadesExtendidas where NumIdTercero is not null ) 
";

            var ldatos = await dpCx.QueryAsync<Merlin_Contratos>(cmd, new { StrNombreEstacion = machineName });
            return ldatos.ToList();
        }


        public static async Task<List<Merlin_UnidadesDeMedida>> GetUnidadesDeMedidaAsync(DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            var ldatos = await dpCx.Select<Merlin_UnidadesDeMedida>().ToListAsync();
            return ldatos;
        }

        public static async Task<InfoEmpresa> GetPosPrintingInfoAsync(int idSede, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);

            InfoEmpresa info = new InfoEmpresa();

            // The company id comes from the cached IntIdEmpresa parameter and is used as a string
            // key for both cached lookups below; for example, 3 becomes "3".
            int idEmpresa = await CacheInfo.Cache.GetParmAsync<int>("IntIdEmpresa", dpCx);

            info = await CacheInfo.Cache.GetAsync<InfoEmpresa>(idEmpresa.ToString(), dpCx);
            info.PosPrintingFormatInfo = await CacheInfo.Cache.GetAsync<PosPrintingFormatInfo>(idEmpresa.ToString(), dpCx);

            async Task<bool> ImprimirFacturaAlGrabar()
            {
                Merlin_ParametrosEmpresa_Estaciones estacionParms = await CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.MachineName, dpCx);
                // Printing on save is on for every generation mode except InstantaneoSinImpresion.
                return estacionParms.IntModoGeneracionFactura_POS != (int)ModoGeneracionFaturaPOS.InstantaneoSinImpresion;
            }

            info.PosPrintingFormatInfo.ImprimirFacturaAlGrabar = await ImprimirFacturaAlGrabar();


            FilesBO.InfoArchivo logo = await FilesBO.ArchivoFuncs.GetInfoArchivoAsync(info.StrLogoEmpresaIdArchivo, dpCx);

            // When no file info is found, LogoBase64 is left null instead of throwing.
            info.LogoBase64 = logo?.Base64File;

            return info;
        }

        #endregion
    }
}
