/*
 * Customer contact details read from the profile lookup response.
 */
using Newtonsoft.Json;

namespace Clients.AlroTra.Models;

public class CustomerData
{
    [JsonProperty("phone")] public string Phone { get; set; }
    [JsonProperty("email")] public string Email { get; set; }
}
