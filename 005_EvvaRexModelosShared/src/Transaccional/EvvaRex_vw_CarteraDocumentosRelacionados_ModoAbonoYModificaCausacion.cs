/*
 * Holds a principal document id, a related document id and a few settings, each behind a property
 * whose setter passes its field to SetProperty from BaseModel. Its fields and types match
 * EvvaRex_vw_CarteraDocumentosRelacionados_ModoCausacion and its _Anticipos counterpart member for
 * member. The classes share no base besides BaseModel, so an instance of one cannot be assigned to
 * another. A field added here has to be added to the others by hand if they are to stay alike.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_CarteraDocumentosRelacionados_ModoAbonoYModificaCausacion : BaseModel
    {
        #region Variables
        private string _StrIdDocumentoPrincipal;
        private string _StrIdDocumentoRelacionado;
        /// <summary>
        /// A raw int; the class gives its values no names and accepts any number.
        /// </summary>
        private int _ModoAplicarDocACartera;
        private DateTime? _DatFechaDocumento;
        private bool _BitLegalizarAnticipos;
        private int _CompatibilidadCarteraDocRel;
        #endregion

        #region Propiedades
        public string StrIdDocumentoPrincipal
        {
            get { return _StrIdDocumentoPrincipal; }
            set { SetProperty(ref _StrIdDocumentoPrincipal, value); }
        }
        public string StrIdDocumentoRelacionado
        {
            get { return _StrIdDocumentoRelacionado; }
            set { SetProperty(ref _StrIdDocumentoRelacionado, value); }
        }
        public int ModoAplicarDocACartera
        {
            get { return _ModoAplicarDocACartera; }
            set { SetProperty(ref _ModoAplicarDocACartera, value); }
        }
        public DateTime? DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { SetProperty(ref _DatFechaDocumento, value); }
        }
        public bool BitLegalizarAnticipos
        {
            get { return _BitLegalizarAnticipos; }
            set { SetProperty(ref _BitLegalizarAnticipos, value); }
        }
        public int CompatibilidadCarteraDocRel
        {
            get { return _CompatibilidadCarteraDocRel; }
            set { SetProperty(ref _CompatibilidadCarteraDocRel, value); }
        }
        #endregion
    }
}
