// Stand-in for the request and answer models of the QUAMERA archive's HTTP client package (the ones 004 lacks).
using Newtonsoft.Json;

namespace QUAMERA.AVP8.WebApiCore.Client
{
    public class AuthenticateModel
    {
        [JsonProperty("Username", Required = Required.Always)]
        public string Username { get; set; }

        [JsonProperty("Password", Required = Required.Always)]
        public string Password { get; set; }
    }

    public class User
    {
        [JsonProperty("Token", Required = Required.Always)]
        public string Token { get; set; }
    }

    public class ViewDataRequestModel
    {
        [JsonProperty("ViewName", Required = Required.Always)]
        public string ViewName { get; set; }
    }
}
