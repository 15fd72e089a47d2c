/*
 * Checks whether a contract's third party is registered and, if so, fills the contract's address,
 * city, phone and e-mail from DIAN's acquirer service. The contributor-type object must be found
 * first; then the active identification type, the existence check and the DIAN query run in that
 * order. The result reports only whether the third party exists. A failed DIAN call is logged and
 * leaves the contract as it was. Any other exception, including no matching identification type,
 * logs and gives false.
 */
using NetVips;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common.Extensions;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        public static async Task<bool> GetCredentialsFromDian(Merlin_Contratos tercero, DapperContext context)
        {
            try
            {
                // Set only once the third party is found, so a failed DIAN call still returns
                // true.
                bool flagExists = false;
                DnaObject doContribu = await context.Get(tercero.Tipocontri_Codigo, Modules.TERCEROS);
                if (doContribu != null)
                {
                    // Only a non-voided type row counts. Its internal id feeds the existence check
                    // and its DIAN type code feeds the DIAN request.
                    Merlin_Terceros_Tipos_De_Identificacion tipoIden = await context.QueryFirstOrDefaultAsync<Merlin_Terceros_Tipos_De_Identificacion>(
                        @"SELECT * FROM Merlin_Terceros_Tipos_de_identificacion
                                WHERE MRTTI_IdTipoIdentificacion = @id
                                    AND BitEstadoAnulado = 0",
                        new { id = tercero.Documen_Codigo });

                    EvvaRex_Tags tagContribu = await context.GetEvvaRexTags(doContribu);

                    // Looks up the third party by document number, identification type id and
                    // contract id in the third-party module.
                    SearchResults ter_Existe = await TerceroFuncs.TER_Existe(
                        tercero.NumDocumentotercero,
                        tipoIden.MRTTI_Id,
                        tercero.NumIdContrato,
                        context,
                        Modules.TERCEROS,
                        out _,
                        0,
                        1,
                        false,
                        false);

                    if (ter_Existe.Status)
                    {
                        flagExists = true;
                        // This inner catch keeps a DIAN failure from reaching the outer one, so
                        // the true result stands.
                        try
                        {
                            WcfDianCustomerServicesClient wcfCliente = new WcfDianCustomerServicesClient();
                            AdquirienteResponse response = await wcfCliente.AdquirientesAsync(new getByCompanyRequest()
                            {
                                CompanyIdentification = tercero.NumDocumentotercero,
                                IdentificationTypeIdentificationValue = tipoIden.MRTTI_IdTipoIdentificacion
                            });
                            // A missing or empty error list is DIAN's success; only then are the
                            // contract's fields overwritten.
                            if (response.responseStatus.ErrorMessageList == null || response.responseStatus.ErrorMessageList.Length <= 0)
                            {
                                // Only the first address line is taken; without lines the stored
                                // address stays.
                                tercero.Mater_Direccion = response.companyResponse.company.address.AddressLine != null && response.companyResponse.company.address.AddressLine.Length > 0
                                    ? response.companyResponse.company.address.AddressLine[0].line
                                    : tercero.Mater_Direccion;

                                // City and e-mail are overwritten as DIAN gives them, even when
                                // null.
                                tercero.Municipi_Codigo = response.companyResponse.company.address.cityCode;

                                // A null phone list leaves the phone as it was, while an empty
                                // list clears it.
                                if (response.companyResponse.company.telephoneNumbers != null)
                                    tercero.Mater_Telefono = response.companyResponse.company.telephoneNumbers.Length == 0 ? null : response.companyResponse.company.telephoneNumbers[0].telephone;

                                tercero.Mater_Email = response.companyResponse.company.email;
                            }
                            // Reached only when the call did not throw.
                            wcfCliente.Abort();
                        }
                        catch (Exception ex)
                        {
                            Serilog.Log.Logger.Error(ex, "[GetCredentialsFromDIAN]");
                        }
                    }
                }

                return flagExists;
            }
            catch (Exception ex)
            {
                Serilog.Log.Logger.Error(ex, "[API.GetCredentialsFromDIAN]");
                return false;
            }
        }
    }
}
