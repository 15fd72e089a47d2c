/*
 * Keeps the IFaceDoc given to its constructor in a settable Documento property, and declares no
 * other members.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Tools.Dapper;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using UblSharp;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_DocumentReferenceHelper
    {
        public FACE_DocumentReferenceHelper(IFaceDoc doc) { Documento = doc; }

        public IFaceDoc Documento { get; set; }
    }
}
