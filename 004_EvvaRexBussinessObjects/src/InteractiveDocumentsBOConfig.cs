/*
 * Holds the settings for processing an interactive document in one module: the module's enterprise
 * parameters, the header and detail validation behaviors, the operating and dummy modes, and save
 * options. Each constructor records the module and loads its parameter row from the database. If
 * that row is null, the ModuleParms getter looks it up through the repository.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.Linq;

namespace EvvaRex.BussinessObjects
{
    public class InteractiveDocumentsBOConfig : BaseModelPrimario
    {
        private Merlin_ParametrosEmpresa_x_Modulo _ModuleParms;

        public Modules Module { get; set; }
        public Merlin_ParametrosEmpresa_x_Modulo ModuleParms {
            get
            {
                // Lazy fallback: when no row was found or null was assigned, each read retries the
                // repository lookup for the current Module.
                if (_ModuleParms == null) _ModuleParms = ModulosRepository.GetEnterpriseModuleParms(Module);
                return _ModuleParms;
            }
            set { SetProperty(ref _ModuleParms, value); }
        }

        #region Behaviors
        public IValidarDetalleBehavior DetailBehavior { get; set; }
        public IValidarEncabezadoBehavior HeaderBehavior { get; set; }
        #endregion Behaviors
        public bool DontLoadDummies { get; set; }
        public ModoOperacion Modo { get; set; }
        public DummieDoc ModoDummie { get; set; }
        public int SleepTimeAfterSave { get; set; }
        public bool AllowSaveOnlyValidDetailRecords { get; set; }
        public bool ForzarConservarDummies { get; set; }
        public OrigenDelMovimiento OrigenMov { get; set; }

        public InteractiveDocumentsBOConfig(Modules module)
        {
            using (var db = Credentials.DbNoDetectChanges)
            {
                // Module is set before the parameters so that any later fallback lookup in the
                // getter uses this module.
                Module = module;
                // FirstOrDefault runs the query before the using block disposes the context, and
                // it yields null when the module has no row.
                ModuleParms = db.Merlin_ParametrosEmpresa_x_Modulo.Where(x => x.IntIdModulo == (int)module).FirstOrDefault();
            }
            SleepTimeAfterSave = 0;
        }

        public InteractiveDocumentsBOConfig(Merlin_MovimientoDocumentosFacturacion_Enc doc)
        {
            using (var db = Credentials.DbNoDetectChanges)
            {
                // The document's integer module id sets Module and also filters the parameter
                // query.
                Module = (Modules)doc.IntIdModulo;
                ModuleParms = db.Merlin_ParametrosEmpresa_x_Modulo.Where(x => x.IntIdModulo == doc.IntIdModulo).FirstOrDefault();
            }
            SleepTimeAfterSave = 0;
        }
    }
}
