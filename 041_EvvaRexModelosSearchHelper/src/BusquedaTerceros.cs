/*
 * Searches third parties by text over StrSearchKey in the basic-info view while returning
 * Merlin_Contratos rows keyed by NumIdContrato. ProcearRol is the one place that maps a role to an
 * icon and, for some roles, to a Bit flag condition in WhereAdicional. The multi-role constructors
 * call it once per role and OR the results together. The constructor taking a context also wires
 * FiltrarIdentificacion as the lookup by code. SelectItem reloads the chosen contract by key and
 * mirrors it into TerceroSeleccionado and SelectedItem.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Recursos.Lenguaje;
using System;
using EvvaRex.Modelos.Shared;
using System.Linq;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System.Data.Entity;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaTerceros : BusquedaBase
    {
        #region Campos

        private Merlin_Contratos _TerceroSeleccionado;

        #endregion

        #region Constructores

        public BusquedaTerceros(EvvaRexEntities dbContext, RolDelTercero Rol)
        {
            db = dbContext;
            SearchField = "StrSearchKey";
            KeyField = "NumIdContrato";
            SearchClass = Credentials.Db.Merlin_vw_TercerosInfoBasica.FirstOrDefault();
            ReturnType = typeof(Merlin_Contratos);

            // With a single role, its flag, if it has one, becomes WhereAdicional directly, and
            // its icon becomes the search icon.
            ProcearRol(Rol);
        }

        public BusquedaTerceros(EvvaRexEntities dbContext, RolDelTercero[] Roles)
        {
            db = dbContext;
            SearchField = "StrSearchKey";
            KeyField = "NumIdContrato";
            SearchClass = Credentials.Db.Merlin_vw_TercerosInfoBasica.FirstOrDefault();
            ReturnType = typeof(Merlin_Contratos);

            var rolesBusqueda = string.Empty;
            // Captured before any role runs, so it serves both as the reset value and as the
            // marker that a role set no filter of its own.
            var whereInicial = WhereAdicional;
            var sinFiltro = false;

            foreach (var item in Roles)
            {
                // Reset on every pass so a flag left by the previous role is not mistaken for this
                // role's result. Example: Roles {Cliente, Proveedor} gives "BitCliente = 1" and
                // then "BitProveedor = 1", which are joined below into "(BitCliente = 1 or
                // BitProveedor = 1)". ImageSource keeps the last role's icon.
                WhereAdicional = whereInicial;
                var found = ProcearRol(item);
                if (found == whereInicial)
                    sinFiltro = true;
                else if (string.IsNullOrEmpty(rolesBusqueda))
                    rolesBusqueda += found;
                else
                    rolesBusqueda += " or " + found;
            }

            // Parentheses keep the OR group intact when the base search adds further conditions.
            // A role that sets no filter lists every third party, so no extra condition is kept.
            WhereAdicional = sinFiltro ? whereInicial : $"({rolesBusqueda})";

            // Only this constructor registers the code lookup; the constructor without a context
            // does not assign SearchByCode.
            SearchByCode = FiltrarIdentificacion;
        }
        /// <summary>
        /// Looks up by exact StrNitUsuario first. Only when that finds nothing and the text is
        /// numeric is the text parsed as a decimal contract id. Example: "900123" with no matching
        /// identification number is retried as NumIdContrato 900123.
        /// </summary>
        public async Task FiltrarIdentificacion(string filtro)
        {
            var db = (EvvaRexEntities)this.db;
            var tercero = await db.Merlin_Contratos.Where(x => x.StrNitUsuario == filtro).FirstOrDefaultAsync();

            if (tercero == null &&
                filtro.IsNumericString())
            {
                var idTercero = Decimal.Parse(filtro);
                tercero = await db.Merlin_Contratos.Where(x => x.NumIdContrato == idTercero).FirstOrDefaultAsync();
            }

            // Validation state is cleared first, so it reports only this lookup. A miss adds a
            // "does not exist" inconsistency that names the filter, and SelectedItem is still set,
            // to null.
            EstadoValidar.Clean();
            if (tercero == null) 
                EstadoValidar.AddInconsistencia(Labels.GENERAL_Item,
                    $"({filtro}): {Errores.ITEMS_NoExiste}",
                    TipoInconsistencia.Inconsistencia,
                    GrupoInconsistencias.Especifica);

            SelectedItem = tercero;
            
        }

        public BusquedaTerceros(RolDelTercero[] Roles)
        {
            // Without a context argument the search runs on the shared Credentials.Db. Roles are
            // combined in the same way as in the constructor above.
            db = Credentials.Db;

            
            SearchField = "StrSearchKey";
            KeyField = "NumIdContrato";
            SearchClass = Credentials.Db.Merlin_vw_TercerosInfoBasica.FirstOrDefault();
            ReturnType = typeof(Merlin_Contratos);

            var rolesBusqueda = string.Empty;
            var whereInicial = WhereAdicional;
            var sinFiltro = false;

            foreach (var item in Roles)
            {
                WhereAdicional = whereInicial;
                var found = ProcearRol(item);
                if (found == whereInicial)
                    sinFiltro = true;
                else if (string.IsNullOrEmpty(rolesBusqueda))
                    rolesBusqueda += found;
                else
                    rolesBusqueda += " or " + found;
            }

            WhereAdicional = sinFiltro ? whereInicial : $"({rolesBusqueda})";
        }
        #endregion

        #region Metodos Principales

        /// <summary>
        /// Pone todo lo necesario para buscar con el rol dado
        /// </summary>
        public string ProcearRol(RolDelTercero Rol)
        {
            // Returns WhereAdicional as it stands after the switch. For Empleado, Vendedor,
            // Aseguradora, Paciente, Cliente and Proveedor that is the role's flag; for the other
            // listed roles it is whatever the field held on entry. A role not listed throws
            // EvvaRexException.
            switch (Rol)
            {
                case RolDelTercero.Todos:
                    ImageSource = Imagenes.IMG_TerceroHombreMujer;
                    break;
                case RolDelTercero.Aerolinea:
                    ImageSource = Imagenes.IMG_AerolineaAvion;
                    break;
                case RolDelTercero.Ancla:
                    ImageSource = Imagenes.IMG_AnclaPuerto;
                    break;
                case RolDelTercero.Agencia:
                    ImageSource = Imagenes.IMG_Agencia;
                    break;
                case RolDelTercero.Empleado:
                    ImageSource = Imagenes.IMG_Empleado;
                    WhereAdicional = "BitEmpleado = 1";
                    break;
                case RolDelTercero.Vendedor:
                    ImageSource = Imagenes.IMG_VendedorPeq;
                    WhereAdicional = "BitVendedor = 1";
                    break;
                case RolDelTercero.Aprobador:
                    ImageSource = Imagenes.IMG_Conductor;
                    break;
                case RolDelTercero.Aseguradora:
                    ImageSource = Imagenes.IMG_HospitalEpsIps;
                    WhereAdicional = "BitAseguradora = 1";
                    break;
                case RolDelTercero.Paciente:
                    ImageSource = Imagenes.IMG_PacienteAccesibilidad;
                    WhereAdicional = "BitPaciente = 1";
                    break;

                case RolDelTercero.Cliente:
                    ImageSource = Imagenes.IMG_Cliente;
                    WhereAdicional = "BitCliente = 1";
                    break;
                case RolDelTercero.Proveedor:
                    ImageSource = Imagenes.IMG_Proveedor;
                    WhereAdicional = "BitProveedor = 1";
                    break;
                default:
                    throw new EvvaRexException(string.Format(Errores.TERCERO_RolNoImplementado, Rol, Errores.PregunteASoporte), null);
            }

            return WhereAdicional;
        }

        #endregion

        #region ItemsMethods

        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // clave must be a boxed decimal matching NumIdContrato, and a missing row gives null.
            // MetodoLLama defaults to the calling member's name through CallerMemberName.
            if (clave != null)
                TerceroSeleccionado = ((EvvaRexEntities)db).Merlin_Contratos.Where(x => x.NumIdContrato == (decimal)clave).FirstOrDefault();
            else
                TerceroSeleccionado = null;

            SelectedItem = TerceroSeleccionado;
        }
        #endregion

        #region Propiedades

        public Merlin_Contratos TerceroSeleccionado
        {
            get { return _TerceroSeleccionado; }
            set { SetProperty(ref _TerceroSeleccionado, value); }
        }

        #endregion
    }
}
