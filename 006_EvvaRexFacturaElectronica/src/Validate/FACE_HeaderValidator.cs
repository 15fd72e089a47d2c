/*
 * Declares an empty header validator class in the validation namespace. It has no fields or
 * methods, so it holds no state and makes no checks, although it imports serialization and cache
 * namespaces.
 */
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Api.AppClient;
using Newtonsoft.Json;

namespace EvvaRex.FacturaElectronica.Validate
{
	public class FACE_HeaderValidator
	{

	}
}
