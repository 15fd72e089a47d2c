/*
 * Holds the transport-guide data attached to a transaction: land and air carriers, driver and
 * helper contacts, vehicle, master and child air guide numbers, seals, ports, route, active flag
 * and generation time. Ids are scalar fields written through SetProperty. The matching related
 * objects are [SQLite.Ignore] navigation properties that must be loaded on their own. A static
 * table maps a group name to a list of property names, and CopyPropTo walks that list with
 * reflection to copy those values from this guide onto another instance.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_GuiaTpte: BaseModel
    {
        string _LastFieldAfectedByBehavior;
        decimal _NumIdTransaccion;
        string _StrIdDocumentoRemision;
        decimal _NumIdTerceroTpteTerrestre;
        int? _IntIdContactoConductor;
        int? _IntIdContactoAyudante;
        decimal? _NumIdTerceroAgencia;
        decimal? _NumIdTerceroTpteAereo;
        string _StrListaPrecintos;
        string _StrIdDocumentoGuiaTpte;
        decimal? _NumIdTerceroVehiculoTerrestre;
        string _StrGuiaMasterAerea;
        string _StrGuiaHijaAerea;
        decimal? _NumIdConceptoEmpaque;
        string _StrCodigoVuelo;
        string _StrPuertoEntrada;
        decimal? _NumIdTerceroSIA;
        int? _IntIdVehiculo;
        decimal? _NumIdTerceroPuertoSalida;
        string _StrRuta;
        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        Merlin_Contratos _Merlin_Contratos;
        Merlin_Contratos _Merlin_ContratosAgenciaAduanera;
        Merlin_Contratos _Merlin_Contratos2;
        Merlin_Contratos _Merlin_Contratos3;
        Merlin_Contratos _Merlin_Contratos4;
        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Remision;
        Merlin_vehiculos_MaestroVehiculos _Merlin_vehiculos_MaestroVehiculos;

        public string LastFieldAfectedByBehavior
        {
            get
            {
                return _LastFieldAfectedByBehavior;
            }
            set
            {
                SetProperty(ref _LastFieldAfectedByBehavior, value);
            }
        }

        /// <summary>
        /// Key of the owning transaction. It is left out of the PropiedadesParaAuto group, so
        /// CopyPropTo never moves a guide onto another transaction.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get => _NumIdTransaccion;
            set => SetProperty(ref _NumIdTransaccion, value);
        }
        public string StrIdDocumentoRemision
        {
            get => _StrIdDocumentoRemision;
            set => SetProperty(ref _StrIdDocumentoRemision, value);
        }
        /// <summary>
        /// Non-nullable, unlike the other third-party ids, so it always holds a value (0 until
        /// set). CopyPropTo therefore always overwrites the destination's value with it, even when
        /// the source was never filled.
        /// </summary>
        public decimal NumIdTerceroTpteTerrestre
        {
            get => _NumIdTerceroTpteTerrestre;
            set => SetProperty(ref _NumIdTerceroTpteTerrestre, value);
        }
        public int? IntIdContactoConductor
        {
            get => _IntIdContactoConductor;
            set => SetProperty(ref _IntIdContactoConductor, value);
        }
        public int? IntIdContactoAyudante
        {
            get => _IntIdContactoAyudante;
            set => SetProperty(ref _IntIdContactoAyudante, value);
        }
        public decimal? NumIdTerceroAgencia
        {
            get => _NumIdTerceroAgencia;
            set => SetProperty(ref _NumIdTerceroAgencia, value);
        }
        public decimal? NumIdTerceroTpteAereo
        {
            get => _NumIdTerceroTpteAereo;
            set => SetProperty(ref _NumIdTerceroTpteAereo, value);
        }
        /// <summary>
        /// The seal list is kept as one string. This class neither splits nor checks it, and it is
        /// not part of the copy group.
        /// </summary>
        public string StrListaPrecintos
        {
            get => _StrListaPrecintos;
            set => SetProperty(ref _StrListaPrecintos, value);
        }
        public string StrIdDocumentoGuiaTpte
        {
            get => _StrIdDocumentoGuiaTpte;
            set => SetProperty(ref _StrIdDocumentoGuiaTpte, value);
        }
        public decimal? NumIdTerceroVehiculoTerrestre
        {
            get => _NumIdTerceroVehiculoTerrestre;
            set => SetProperty(ref _NumIdTerceroVehiculoTerrestre, value);
        }
        public string StrGuiaMasterAerea
        {
            get => _StrGuiaMasterAerea;
            set => SetProperty(ref _StrGuiaMasterAerea, value);
        }
        public string StrGuiaHijaAerea
        {
            get => _StrGuiaHijaAerea;
            set => SetProperty(ref _StrGuiaHijaAerea, value);
        }
        public decimal? NumIdConceptoEmpaque
        {
            get => _NumIdConceptoEmpaque;
            set => SetProperty(ref _NumIdConceptoEmpaque, value);
        }
        public string StrCodigoVuelo
        {
            get => _StrCodigoVuelo;
            set => SetProperty(ref _StrCodigoVuelo, value);
        }
        public string StrPuertoEntrada
        {
            get => _StrPuertoEntrada;
            set => SetProperty(ref _StrPuertoEntrada, value);
        }
        public decimal? NumIdTerceroSIA
        {
            get => _NumIdTerceroSIA;
            set => SetProperty(ref _NumIdTerceroSIA, value);
        }
        public int? IntIdVehiculo
        {
            get => _IntIdVehiculo;
            set => SetProperty(ref _IntIdVehiculo, value);
        }
        public decimal? NumIdTerceroPuertoSalida
        {
            get => _NumIdTerceroPuertoSalida;
            set => SetProperty(ref _NumIdTerceroPuertoSalida, value);
        }
        public string StrRuta
        {
            get => _StrRuta;
            set => SetProperty(ref _StrRuta, value);
        }

        /// <summary>
        /// [SQLite.Ignore] keeps each navigation object out of the local table; only the scalar ids
        /// are stored. CopyPropTo copies ids only, so after a copy these objects on the destination
        /// still hold whatever was loaded there before.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_ContratosAgenciaAduanera
        {
            get => _Merlin_ContratosAgenciaAduanera;
            set => SetProperty(ref _Merlin_ContratosAgenciaAduanera, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos2
        {
            get => _Merlin_Contratos2;
            set => SetProperty(ref _Merlin_Contratos2, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos3
        {
            get => _Merlin_Contratos3;
            set => SetProperty(ref _Merlin_Contratos3, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos4
        {
            get => _Merlin_Contratos4;
            set => SetProperty(ref _Merlin_Contratos4, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Remision
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Remision;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Remision, value);
        }
        [SQLite.Ignore]
        public virtual Merlin_vehiculos_MaestroVehiculos Merlin_vehiculos_MaestroVehiculos
        {
            get => _Merlin_vehiculos_MaestroVehiculos;
            set => SetProperty(ref _Merlin_vehiculos_MaestroVehiculos, value);
        }

        /// <summary>
        /// "S" while the guide is active.
        /// </summary>
        private string _StrActivo;
        public string StrActivo
        {
            get => _StrActivo;
            set => SetProperty(ref _StrActivo, value);
        }

        private decimal? _NumIdTecnologiaTransp;
        public decimal? NumIdTecnologiaTransp
        {
            get => _NumIdTecnologiaTransp;
            set => SetProperty(ref _NumIdTecnologiaTransp, value);
        }

        private decimal? _NumIdTecnologiaEntregaDomicilio;
        public decimal? NumIdTecnologiaEntregaDomicilio
        {
            get => _NumIdTecnologiaEntregaDomicilio;
            set => SetProperty(ref _NumIdTecnologiaEntregaDomicilio, value);
        }

        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue until set. CopyPropTo does not copy it, nor
        /// NumHoraGenerada, so a destination guide keeps its own generation time.
        /// </summary>
        private DateTime _DatFechaGenera;
        public DateTime DatFechaGenera
        {
            get => _DatFechaGenera;
            set => SetProperty(ref _DatFechaGenera, value);
        }

        private decimal _NumHoraGenerada;
        public decimal NumHoraGenerada
        {
            get => _NumHoraGenerada;
            set => SetProperty(ref _NumHoraGenerada, value);
        }

        /// <summary>
        /// Null means no current state id is set. It is not in the copy group, so a guide receiving
        /// a copy keeps its own state.
        /// </summary>
        private decimal? _NumIdEstadoActual;
        public decimal? NumIdEstadoActual
        {
            get => _NumIdEstadoActual;
            set => SetProperty(ref _NumIdEstadoActual, value);
        }

        /// <summary>
        /// Carrier, vehicle and route fields that a new guide takes over from an existing one
        /// ("PropiedadesParaAuto"); keys and document ids are left alone.
        /// </summary>
        static readonly Dictionary<string, string[]> GruposDePropiedades = new()
        {
            ["PropiedadesParaAuto"] = new[] { nameof(NumIdTerceroTpteTerrestre), nameof(IntIdContactoConductor), nameof(IntIdContactoAyudante),
                nameof(NumIdTerceroAgencia), nameof(NumIdTerceroTpteAereo), nameof(NumIdTerceroVehiculoTerrestre), nameof(NumIdConceptoEmpaque),
                nameof(NumIdTerceroSIA), nameof(IntIdVehiculo), nameof(NumIdTerceroPuertoSalida), nameof(StrRuta), nameof(StrPuertoEntrada),
                nameof(NumIdTecnologiaTransp), nameof(NumIdTecnologiaEntregaDomicilio) }
        };

        /// <summary>
        /// Copies the properties of the named group to another guide.
        /// </summary>
        public Task CopyPropTo(Merlin_Movimientos_GuiaTpte destino, string grupo)
        {
            // An unknown group name throws KeyNotFoundException before anything is copied, and a
            // null name throws ArgumentNullException. The listed names come from nameof, so a
            // renamed property keeps the group valid at compile time.
            foreach (var nombre in GruposDePropiedades[grupo])
            {
                // The property is looked up again on every call. SetValue needs a public instance
                // property with a setter, which every listed name has; adding a read-only property
                // to the group would make SetValue throw.
                var prop = typeof(Merlin_Movimientos_GuiaTpte).GetProperty(nombre);
                // Values are copied as they are, nulls included, and pass through the
                // destination's setter and so through SetProperty. For example, a source
                // IntIdVehiculo of 7 and a null StrRuta, copied over a destination holding 3 and
                // "A", leave 7 and null. A null destino makes SetValue throw on the first name,
                // before anything has been copied.
                prop.SetValue(destino, prop.GetValue(this));
            }
            // The copy is already complete when this returns, so awaiting the completed task does
            // not yield.
            return Task.CompletedTask;
        }
    }
}
