/*
 * Each call forwards to the matching EvvaRexWebApiCustomerCareExtensions operation with this
 * client as the target. Calls that take a model zip the whole object as the body. Calls that take
 * strings first wrap them in an ApiGenericModel whose keys are ApiParm names, and then zip that.
 * No state is kept between calls, so they can be made in any order.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// The licence (customer care) service client in the form the desktop's activation calls it
    /// (ServicesFactory.GetCustCareService): each call packs its arguments into the one zipped JSON body that
    /// the service's operations take, as 004's Funcs does for the same operations.
    /// </summary>
    public class CustCareClient : EvvaRexWebApiCustomerCare
    {
        public CustCareClient(Uri baseUri) : base(baseUri)
        {
        }

        public Task<string> CheckSuscriptionStateAsync(object licencingModel)
            => EvvaRexWebApiCustomerCareExtensions.CheckSuscriptionStateAsync(this, licencingModel.ToZJson());

        /// <summary>
        /// The token goes under HASH and the info under Model. This is the only call here that
        /// passes false to ToZJson.
        /// </summary>
        public Task<string> ChangeEndPointNameAsync(string endPointToken, string endPointInfo)
            => EvvaRexWebApiCustomerCareExtensions.ChangeEndPointNameAsync(this,
                new ApiGenericModel(string.Empty).Add(ApiParm.HASH, endPointToken).Add(ApiParm.Model, endPointInfo).ToZJson(false));

        /// <summary>
        /// The same pair of strings goes under VarAppModeId and VarAppInfo here.
        /// </summary>
        public Task<string> ReleaseLicenceAsync(string endPointToken, string endPointInfo)
            => EvvaRexWebApiCustomerCareExtensions.ReleaseLicenceAsync(this,
                new ApiGenericModel(string.Empty).Add(ApiParm.VarAppModeId, endPointToken).Add(ApiParm.VarAppInfo, endPointInfo).ToZJson());

        public Task<bool?> GetActivationCodeAsync(object licencingModel)
            => EvvaRexWebApiCustomerCareExtensions.GetActivationCodeAsync(this, licencingModel.ToZJson());

        /// <summary>
        /// Sends the same body as GetCustomerAsync, but to the GetCustomerByIdentification
        /// operation.
        /// </summary>
        public Task<string> GetCustinfoAsync(string identificacion)
            => EvvaRexWebApiCustomerCareExtensions.GetCustomerByIdentificationAsync(this,
                new ApiGenericModel(string.Empty).Add(ApiParm.Identificacion, identificacion).ToZJson());

        public Task<string> GetCustomerAsync(string identificacion)
            => EvvaRexWebApiCustomerCareExtensions.GetCustomerAsync(this,
                new ApiGenericModel(string.Empty).Add(ApiParm.Identificacion, identificacion).ToZJson());

        public Task<string> SaveCustomerAsync(object licencingModel)
            => EvvaRexWebApiCustomerCareExtensions.SaveCustomerAsync(this, licencingModel.ToZJson());
    }
}
