using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Torrador.FileTransfer.Service.Worker.Mvc.Models
{
    /// <summary>
    /// The login form: the tenant (one of the IXROVO connections), user name and password.
    /// </summary>
    public class LoginViewModel
    {
        [Required]
        public string Tenant { get; set; }

        [Required]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        public bool RememberMe { get; set; }

        [ValidateNever]
        public List<SelectListItem> Tenants { get; set; } = new();
    }
}
