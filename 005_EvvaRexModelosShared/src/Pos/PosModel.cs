/*
 * Groups the data a POS station works with: its station configuration, document types, payment
 * methods, contracts, units, items with extra barcodes, and the company's fixed and flexible
 * parameters. Every property writes through the inherited SetProperty. Assigning a new list
 * therefore goes through that call, while adding to or removing from an existing list does not.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Pos
{
    public class PosModel : BaseModel
    {
        /// <summary>
        /// A single configuration object for the station, unlike the list properties below.
        /// </summary>
        Merlin_ParametrosEmpresa_Estaciones _PosConfig;
        public Merlin_ParametrosEmpresa_Estaciones PosConfig { get => _PosConfig; set => SetProperty(ref _PosConfig, value); }

        /// <summary>
        /// None of the lists is created here, so each stays null until assigned.
        /// </summary>
        List<Merlin_TiposDocumentos> _TiposDocumentos;
        public List<Merlin_TiposDocumentos> TiposDocumentos { get => _TiposDocumentos; set => SetProperty(ref _TiposDocumentos, value); }

        List<Merlin_MediosPago> _MediosDePago;
        public List<Merlin_MediosPago> MediosDePago { get => _MediosDePago; set => SetProperty(ref _MediosDePago, value); }

        List<Merlin_Contratos> _Terceros;
        public List<Merlin_Contratos> Terceros { get => _Terceros; set => SetProperty(ref _Terceros, value); }

        List<Merlin_UnidadesDeMedida> _UnidadesDeMedida;
        public List<Merlin_UnidadesDeMedida> UnidadesDeMedida { get => _UnidadesDeMedida; set => SetProperty(ref _UnidadesDeMedida, value); }

        List<Merlin_ConceptosFacturacion> _Items;
        public List<Merlin_ConceptosFacturacion> Items { get => _Items; set => SetProperty(ref _Items, value); }

        List<Merlin_ConceptosFacturacion_Ean13> _CodigosDeBarraAdicionales;
        public List<Merlin_ConceptosFacturacion_Ean13> CodigosDeBarraAdicionales { get => _CodigosDeBarraAdicionales; set => SetProperty(ref _CodigosDeBarraAdicionales, value); }

        /// <summary>
        /// A list of flexible parameters, held apart from the single fixed ParametrosEmpresaFijos
        /// object.
        /// </summary>
        List<Merlin_parametrosEmpresa_Flex> _ParametrosEmpresaFlex;
        public List<Merlin_parametrosEmpresa_Flex> ParametrosEmpresaFlex { get => _ParametrosEmpresaFlex; set => SetProperty(ref _ParametrosEmpresaFlex, value); }

        Merlin_ParametrosEmpresa _ParametrosEmpresaFijos;
        public Merlin_ParametrosEmpresa ParametrosEmpresaFijos { get => _ParametrosEmpresaFijos; set => SetProperty(ref _ParametrosEmpresaFijos, value); }

    }
}
