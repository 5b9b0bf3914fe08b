/*
 * JSON body of the lookup POST, with snake_case names set by the JsonProperty attributes.
 */
using Newtonsoft.Json;

namespace Clients.AlroTra.Models;

public class QrVerifyRequest
{
    [JsonProperty("phone")] public string Phone { get; set; }
    [JsonProperty("country_phone")] public string CountryPhone { get; set; }
    [JsonProperty("silently")] public bool Silently { get; set; }
}
