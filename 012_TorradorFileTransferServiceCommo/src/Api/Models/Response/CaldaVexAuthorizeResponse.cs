/*
 * Reports the result of an authorization check as a list of per-tenant entries keyed by Ik, each
 * with its own flag and error text. The response can start empty, hold only a response-level
 * error, or be built with one tenant and extended through AddTenant.
 */
using System.Collections.Generic;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class CaldaVexAuthorizeResponse : BaseResponse
    {
        /// <summary>
        /// A public field initialized inline, so every constructor starts with an empty list, not
        /// null.
        /// </summary>
        public IList<CaldaVexAuthorizeTenant> Tenants = new List<CaldaVexAuthorizeTenant>();

        public CaldaVexAuthorizeResponse()
        {
        }

        public CaldaVexAuthorizeResponse(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// The errorMessage here goes onto the tenant, not onto the response-level ErrorMessage.
        /// </summary>
        public CaldaVexAuthorizeResponse(string ik, bool isAuthorize, string errorMessage = null)
        {
            AddTenant(CaldaVexAuthorizeTenant.Create(ik, isAuthorize, errorMessage));
        }

        public void AddTenant(CaldaVexAuthorizeTenant tenant)
        {
            Tenants.Add(tenant);
        }
    }

    public class CaldaVexAuthorizeTenant
    {
        public string Ik { get; set; }

        public bool IsAuthorize { get; set; }

        public string ErrorMessage { get; set; }

        public static CaldaVexAuthorizeTenant Create(string ik, bool isAuthorize, string errorMessage = null)
        {
            return new CaldaVexAuthorizeTenant
            {
                Ik = ik,
                IsAuthorize = isAuthorize,
                ErrorMessage = errorMessage
            };
        }
    }
}
