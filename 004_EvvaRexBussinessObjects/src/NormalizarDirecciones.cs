/*
 * Normalizes contract addresses for storage: it loads either every contract or the one matching
 * idTercero. Both the main and the billing address of each contract go through
 * NormalizarDireccion, and each result gets the id of an address group. Groups are looked up by
 * name in the Grupos list, which is loaded once per instance and gets new groups added as it goes.
 * The four structured fields are written back and Progreso is advanced per contract. Afterwards,
 * unless the cached "OrdenDeImpresion" flag is true, a stored procedure runs over the address
 * groups.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public class NormalizarDirecciones:BaseModel
    {
        public NormalizarDirecciones()
        {
            // Created up front so the counters can be set as soon as a run starts.
            Progreso = new ProgresoTarea();
        }
        public List<Merlin_ContratosGruposDirecciones> Grupos { get; set; }
        public List<Merlin_Contratos> Terceros { get; set; }
        ProgresoTarea _Progreso;
        public ProgresoTarea Progreso {
            get { return _Progreso;}
            set{SetProperty(ref _Progreso, value, nameof(Progreso)); }
        }
        public async Task NormalizarTodosAsync(DapperContext context,decimal idTercero=0)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // An idTercero of 0 means every contract; any other value selects only the
                // contract whose NumIdContrato matches.
                if (idTercero == 0)
                    Terceros = await dpCx.Select<Merlin_Contratos>().WithNoLock().ToListAsync();
                else
                    Terceros = await dpCx.Select<Merlin_Contratos>().Where(idTercero, nameof(Merlin_Contratos.NumIdContrato)).WithNoLock().ToListAsync();
                Progreso.NumeroTareasAProcesar=Terceros.Count();
                Progreso.NumeroTareasProcesadas = 0;
                var normalizar = new NormalizarDireccion();
                foreach (var tercero in Terceros)
                {
                    var resultado=normalizar.TransformarDireccion(tercero.StrDireccion, PropositoNormalizarDireccion.Almacenar);
                    // A null billing address is normalized as an empty string.
                    var resultadoDirFact=normalizar.TransformarDireccion(tercero.StrDireccionFacturacion??string.Empty, PropositoNormalizarDireccion.Almacenar);

                    // Writes IdGrupoDireccion into each result before it is copied onto the
                    // contract below.
                    await VerificarGrupoDirecciones(resultado,dpCx);
                    await VerificarGrupoDirecciones(resultadoDirFact, dpCx);
                    tercero.StrDireccionEstructurada = resultado.DireccionEstructurada;
                    tercero.IdGrupoDireccion = resultado.IdGrupoDireccion;
                    tercero.StrDireccionFacturacionEstructurada = resultadoDirFact.DireccionEstructurada;
                    tercero.IdGrupoDireccionFact = resultadoDirFact.IdGrupoDireccion;

                    //Actualizar
                    dpCx.Update(tercero, tercero.GetMemberNames(g => new
                    {
                        g.StrDireccionEstructurada,
                        g.IdGrupoDireccion,
                        g.StrDireccionFacturacionEstructurada,
                        g.IdGrupoDireccionFact,
                    }));
                    Progreso.NumeroTareasProcesadas++;
                };
                //El proximo paso entonces es recojer la comuna/ciudad de las direcciones y asignarla a las mismas.
                //Lo anterior solo se hace cuando no se ha creado la orden de impresion de calle... casa
                //Si ya tiene la orden de impresion el programa supone que esta validada y lista  para utilizar sin leer la ciudad y comuna en la dirección
                var ordenCllCr = await Cache.GetParmAsync<bool>("OrdenDeImpresion", dpCx, false);
                // The stored procedure runs only while the print-order flag is false.
                if (!ordenCllCr)
                {
                    var command = "exec EvvaRex_Sp_Update_GrupoDireccionComosector";
                    await dpCx.ExecuteAsync(command);
                }
            }
        }
        private async Task VerificarGrupoDirecciones(ResultadoNormalizarDireccion resultado,DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Group names are matched after trimming and upper-casing, so "Centro " and
                // "CENTRO" share one group.
                var NombreGrupo = resultado.GrupoDeLaDireccion.Trim().ToUpper();
                // Loaded on the first call only; later calls and runs on this instance reuse the
                // in-memory list.
                if(Grupos==null)
                    Grupos =await dpCx.Select<Merlin_ContratosGruposDirecciones>().ToListAsync();
                var grupo= Grupos.Where(x => x.NombreGrupo.Trim().ToUpper() == NombreGrupo).FirstOrDefault();
                if (grupo==null)
                {
                    // A new id is the highest existing id plus one, or 1 when there are no groups;
                    // with ids 1, 2 and 5 the new group gets 6.
                    var IdGrupo = 0;
                    if (Grupos.Count() == 0)
                        IdGrupo = 1;
                    else
                        IdGrupo = Grupos.Max(x => x.Id) + 1;
                    grupo= new Merlin_ContratosGruposDirecciones() { Id = IdGrupo, NombreGrupo = NombreGrupo };
                    // Added to the cache before the insert, so later addresses with the same name
                    // in this run reuse the group.
                    Grupos.Add(grupo);
                    await dpCx.InsertAsync(grupo);
                }
                resultado.IdGrupoDireccion = grupo.Id;
            }

        }
    }
}
