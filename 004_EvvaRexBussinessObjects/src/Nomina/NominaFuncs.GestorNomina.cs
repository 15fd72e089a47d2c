/*
 * Works out payroll salary values and builds the payroll management feature set. GetSalarioMensual
 * takes the monthly salary from either the contract's position or the contract itself.
 * GetSalarioBasicoHora divides that salary by the contract type's monthly base hours. The
 * sick-leave methods then multiply the hourly rate by hours per day and days.
 * GetFeatureSetGestorNomina builds the screen's feature list and subscribes
 * FeatureSet_PropertyChanged before it assigns ParentId. Once registered,
 * CambioEnLaFechaSeleccionadaAsync's messages, sent under ParentId, reach the registered listener
 * and update FeaturedElement.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Hourly rate from an in-memory document: the contract type is matched by id with First,
        /// which throws if none matches, and SalarioBasico is divided by its HorasBaseMes. For
        /// example, 2,400,000 / 240 gives 10,000; a HorasBaseMes of zero throws
        /// DivideByZeroException.
        /// </summary>
        private static decimal GetSalarioBasicoHora(NominaDocument doc, NominaIndividual nomina)
        {
            var tContrato = doc.TiposDeContrato.First(x => x.Id == nomina.Contrato.IdTipoContrato);
            int horasBase = tContrato.HorasBaseMes;
            decimal baseSalario = nomina.SalarioBasico;
            decimal valorHora = baseSalario / horasBase;
            return valorHora;
        }

        /// <summary>
        /// The contract type is queried only when the navigation property is null, and the result
        /// is stored on the contract, so later callers such as GetValorIncapacidadComun can read
        /// it. If the query finds nothing, reading HorasBaseMes throws.
        /// </summary>
        private static async Task<decimal> GetSalarioBasicoHora(EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            contrato.EvvaRex_NM_TiposDeContrato ??= await dpCx.Select<EvvaRex_NM_TiposDeContrato>().Where(x => x.Id == contrato.IdTipoContrato).FirstOrDefaultAsync();
            int horasBase = contrato.EvvaRex_NM_TiposDeContrato.HorasBaseMes;
            decimal salarioBase = await GetSalarioMensual(contrato, context);
            decimal salarioHora = salarioBase / horasBase;
            return salarioHora;
        }


        /// <summary>
        /// Assigning the given position first means GetSalarioMensual uses it instead of querying
        /// when the contract takes its salary from the position.
        /// </summary>
        public static async Task<decimal> GetSalarioMensual(EvvaRex_NM_Contratos contrato, EvvaRex_NM_Cargos cargo, DapperContext context)
        {
            contrato.EvvaRex_NM_Cargos = cargo;
            return await GetSalarioMensual(contrato, context);
        }
        /// <summary>
        /// Returns the position's SalarioBasico when UsarSalarioDelCargo is set, otherwise the
        /// contract's own ValorSalario.
        /// </summary>
        public static async Task<decimal> GetSalarioMensual(EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            if (contrato.UsarSalarioDelCargo)
            {
                // The position is fetched only if not already attached and is then cached on the
                // contract; a missing position makes the next line throw.
                contrato.EvvaRex_NM_Cargos ??= await dpCx.Select<EvvaRex_NM_Cargos>().WithNoLock().Where(x => x.Id == contrato.IdCargo).FirstOrDefaultAsync();
                return contrato.EvvaRex_NM_Cargos.SalarioBasico;
            }
            else
            {
                return contrato.ValorSalario;
            }
        }

        /// <summary>
        /// Sick-leave value for common illness: the hourly rate is reduced to the concept's
        /// employer percentage but never falls below the hourly minimum wage. Example: rate 10,000
        /// at 66.67% gives 6,667; minimum 1,300,000 / 240 ≈ 5,416.67, so 6,667 stays; 3 days of 8
        /// hours give 160,008 and 1,440 minutes.
        /// </summary>
        public static async Task<(decimal Minutos, decimal ValorNomina)> GetValorIncapacidadComun(EvvaRex_NM_Contratos contrato, decimal dias, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            decimal horasDia = await GetHorasDia(contrato.IdTipoContrato, dpCx);
            var concepto = await GetConceptoNominaByIdAsync(ConceptosNominaSys.PagareentrediaysenpagosrequierenlosdiasProporcionalesdisMINdias, dpCx);
            // Must run before the minimum-wage division below, because it loads
            // EvvaRex_NM_TiposDeContrato onto the contract when it is missing.
            decimal salarioBaseHora = await GetSalarioBasicoHora(contrato, dpCx);
            decimal salarioMinimo = await Cache.GetParmAsync<decimal>("NomSalarioMinimoLegalVigente", dpCx);
            decimal salarioMinimoHora = salarioMinimo / contrato.EvvaRex_NM_TiposDeContrato.HorasBaseMes;
            decimal salarioHora = salarioBaseHora * (concepto.PorcentajeEmpleador / 100);
            salarioHora = salarioHora < salarioMinimoHora ? salarioMinimoHora : salarioHora;
            decimal mins = 60 * horasDia * dias;
            // Math.Round on a decimal rounds to a whole number using banker's rounding (midpoints
            // go to the even neighbour).
            decimal valr = Math.Round(dias * horasDia * salarioHora);
            return (mins, valr);
        }

        /// <summary>
        /// Work-related or professional leave pays the full hourly rate, with no concept percentage
        /// and no minimum-wage floor; minutes are computed the same way as for common illness.
        /// </summary>
        public static async Task<(decimal Minutos, decimal ValorNomina)> GetValorIncapacidadLaboralOProfesional(EvvaRex_NM_Contratos contrato, decimal dias, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            decimal horasDia = await GetHorasDia(contrato.IdTipoContrato, dpCx);
            decimal salarioHora = await GetSalarioBasicoHora(contrato, dpCx);
            decimal valr = Math.Round(dias * horasDia * salarioHora);
            decimal mins = 60 * horasDia * dias;
            return (mins, valr);
        }

        /// <summary>
        /// Percentages are stored as whole numbers, so 4 means 4%; the result is rounded to a whole
        /// amount, e.g. 1,234,567 at 4% is 49,382.68, which becomes 49,383.
        /// </summary>
        public static decimal AplicarPorcentajeEmpleador(decimal baseCalculo, EvvaRex_NM_ConceptosDeNomina concepto)
        {
            return Math.Round( baseCalculo * (concepto.PorcentajeEmpleador / 100));
        }
        /// <summary>
        /// Same as the employer version but reads PorcentajeEmpleado.
        /// </summary>
        public static decimal AplicarPorcentajeEmpleado(decimal baseCalculo, EvvaRex_NM_ConceptosDeNomina concepto)
        {
            return Math.Round( baseCalculo * (concepto.PorcentajeEmpleado / 100));

        }
        /// <summary>
        /// When the contract's monthly salary is below the legal minimum, the percentage is applied
        /// to the minimum instead of baseCalculo. Example: salary 1,000,000, minimum 1,300,000 at
        /// 4% returns 52,000 whatever baseCalculo is.
        /// </summary>
        public static async Task<decimal> AplicarPorcentajeEmpleadoConBaseOMinimo(EvvaRex_NM_Contratos contrato,  decimal baseCalculo, EvvaRex_NM_ConceptosDeNomina concepto, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            decimal  salariomensual = await GetSalarioMensual(contrato, dpCx);
            decimal salarioMinimo = await Cache.GetParmAsync<decimal>("NomSalarioMinimoLegalVigente", dpCx);
            if (salariomensual < salarioMinimo)
                return AplicarPorcentajeEmpleado(salarioMinimo, concepto);

            return AplicarPorcentajeEmpleado(baseCalculo, concepto);
        }

        /// <summary>
        /// Generic variant taking the percentage directly, with the same divide-by-100 and
        /// whole-number rounding.
        /// </summary>
        public static decimal AplicarPorcentaje(decimal baseCalculo, decimal porcentaje)
        {
            return Math.Round(baseCalculo * (porcentaje / 100));

        }

        /// <summary>
        /// The cloned context is not wrapped in using because it is kept in the feature set's
        /// Context and read later by CambioEnLaFechaSeleccionadaAsync.
        /// </summary>
        public static IFeatureSet<Merlin_nm_CiclosDeNomina> GetFeatureSetGestorNomina(DapperContext context)
        {

            DapperContext dpCx = Cx.Clone(context);
            var  result = new FeatureSetBase<Merlin_nm_CiclosDeNomina>()
            {
                FeaturesControl = OpcionesNominaControl,
                SearchElementParms = null,
                RaiseKeyModifiedAsync = CambioEnLaFechaSeleccionadaAsync,
                Context = dpCx,
                Modo = ModoProcesamiento.Mixto,
                Features = new System.Collections.ObjectModel.ObservableCollection<IFeature<Merlin_nm_CiclosDeNomina>>()
                {

                    new FeatureBase<Merlin_nm_CiclosDeNomina>("Revisar Control de acceso.")
                    {
                        // Images are WPF pack URIs and PageControl holds fully qualified control
                        // type names.
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/History-WF.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.AnalisisControlDeAccesoView",
                        Dna = new[] { DnaElements.Nomina },
                        FeatureId = Features.Buscador_nomina_novedades_control_acceso
                    },
                    new FeatureBase<Merlin_nm_CiclosDeNomina>("Novedadese de nómina")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Warning-WF.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.NovedadesDeNomina",
                        Dna = new[] { DnaElements.Nomina },
                        FeatureId = Features.Buscador_nomina_novedades
                    },

                    new FeatureBase<Merlin_nm_CiclosDeNomina>("Prenómina")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Calculator-WF.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.GenerarNomina",
                        Dna = new[] { DnaElements.Nomina },
                        FeatureId = Features.Buscador_nomina_liquidadacion_nomina
                    },
                    new FeatureBase<Merlin_nm_CiclosDeNomina>("Liquidar nómina simple")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Registration2-WF.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.NominaLite",
                        Dna = new[] { DnaElements.Catalogo },
                        FeatureId = Features.Buscador_nomina_liquidadacion_nomina_simple
                    },

                    new FeatureBase<Merlin_nm_CiclosDeNomina>("Enviar Nomina Electrónica")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Dian.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.NominaElectronica",
                        Dna = new[] { DnaElements.Catalogo },
                        FeatureId = Features.Buscador_nomina_nomina_electronica
                    },
                     new FeatureBase<Merlin_nm_CiclosDeNomina>("Contratos de Nómina")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.GestionContratos",
                        Dna = new[] { DnaElements.Empleados},
                        FeatureId = Features.Buscador_nomina_contratos_laborales
                    },
                     new FeatureBase<Merlin_nm_CiclosDeNomina>("Tipo contrato")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Agreement-01.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.TiposDeContrato",
                        Dna = new[] { DnaElements.Catalogo },
                        FeatureId = Features.Buscador_nomina_tipo_contrato
                    },

                    new FeatureBase<Merlin_nm_CiclosDeNomina>("Configurar Reglas para automatizar ")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Gear-01-WF.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.ReglasControlAcceso",
                        Dna = new[] { DnaElements.Nomina },
                        FeatureId = Features.Buscador_nomina_control_acceso_reglas_automaticas
                    },
                    new FeatureBase<Merlin_nm_CiclosDeNomina>("Ciclos de nómina")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Synchronize.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.CiclosDeNomina",
                        Dna = new[] { DnaElements.Catalogo },
                        FeatureId = Features.Buscador_nomina_ciclo_nomina
                    },
                     new FeatureBase<Merlin_nm_CiclosDeNomina>("Cargos ")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Men-Work.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.CargosNomina",
                        Dna = new[] { DnaElements.Catalogo },
                        FeatureId = Features.Buscador_nomina_cargos
                    },
                      new FeatureBase<Merlin_nm_CiclosDeNomina>("Conceptos devengados / deducciones")
                    {
                        PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Transaction-Fee.png",
                        PageControl = "EvvaRex.Administrativo.Controls.Nomina.ConceptosNomina",
                        Dna = new[] { DnaElements.Catalogo },
                        FeatureId = Features.Buscador_nomina_conceptos
                    },

                }
            };

            // A typed local lets the lambda below capture the set and assign FeaturedElement.
            FeatureSetBase<Merlin_nm_CiclosDeNomina> featureSet = result;
            featureSet.Listen = new Action<GenericMessage>((GenericMessage msg) =>
            {

                // This first listener accepts only CiclodeNomina messages;
                // FeatureSet_PropertyChanged replaces it when ParentId changes.
                if (msg.MessageType == MessageType.CiclodeNomina && msg.Value is Merlin_nm_CiclosDeNomina trns)
                    featureSet.FeaturedElement = trns;

            });

            // The handler is subscribed before ParentId is set. If the set raises PropertyChanged
            // for ParentId, the assignment below triggers the Messenger registration.
            featureSet.PropertyChanged += FeatureSet_PropertyChanged;
            // The set's own MyGuid becomes the messaging token, so only messages sent with this
            // token reach this set.
            featureSet.ParentId= featureSet.MyGuid;
            return featureSet;
        }





        /// <summary>
        /// Runs as RaiseKeyModifiedAsync; keys that are not DateTime are ignored. The cycle found
        /// for the date is broadcast under ParentId, and the registered listener then makes it the
        /// FeaturedElement. A null result is dropped by that listener's type check.
        /// </summary>
        private static async Task  CambioEnLaFechaSeleccionadaAsync( object keyValue,IFeatureSet<Merlin_nm_CiclosDeNomina>  featureSet)
        {
            
            if (keyValue is DateTime fecha)
            {
                var newItem = await GetCicloNomimaPorFecha(fecha, featureSet.Context);
                Messenger.Default.Send<GenericMessage>(new GenericMessage(MessageType.CiclodeNomina, null, newItem), featureSet.ParentId);
            }
        }




 

        /// <summary>
        /// Re-creates Listen and registers it with Messenger under the current ParentId whenever
        /// ParentId changes; other properties and other sender types are ignored.
        /// </summary>
        static void FeatureSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is FeatureSetBase<Merlin_nm_CiclosDeNomina> featureSet)
            {
                if (e.PropertyName != "ParentId")
                    return;

                featureSet.Listen = new Action<GenericMessage>((GenericMessage msg) =>
                {
                    // The type check filters out null values and non-cycle payloads before the
                    // message type is considered.
                    if (msg.Value is Merlin_nm_CiclosDeNomina newItem)
                    {
                        if (msg.MessageType == MessageType.CiclodeNomina)
                            featureSet.FeaturedElement = newItem;
                        // A reload message is also accepted and replaces FeaturedElement, which
                        // the initial listener does not allow.
                        if (msg.MessageType == MessageType.RecargarRegistroActual)
                            featureSet.FeaturedElement = newItem;
                    }
                });

                // The feature set is the recipient and ParentId the token, matching the token used
                // by CambioEnLaFechaSeleccionadaAsync when it sends.
                Messenger.Default.Register<GenericMessage>(featureSet, featureSet.ParentId, featureSet.Listen);

            }

        }
    }
}
