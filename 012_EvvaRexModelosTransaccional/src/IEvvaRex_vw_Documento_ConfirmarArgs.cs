/*
 * Arguments for confirming a document: module and document ids, description, number, validation
 * state, an optional EsDummie flag and a withholding-calculation switch.
 */
namespace EvvaRex.Modelos.Transaccional
{
    using EvvaRex.Modelos.Shared.Base;

    public interface IEvvaRex_vw_Documento_ConfirmarArgs
    {
        bool BitDocMgr_CalcRetenciones { get; set; }

        int? IntIdDocumentoModulo { get; set; }

        int IntIdModulo { get; set; }

        string StrDescripcion { get; set; }

        string StrIdDocumento { get; set; }

        EstadoProceso EstadoValidar { get; set; }

        decimal NumDocumentonumero { get; set; }

        bool? EsDummie { get; set; }

        int IntIdDocumento { get; set; }
    }
}
