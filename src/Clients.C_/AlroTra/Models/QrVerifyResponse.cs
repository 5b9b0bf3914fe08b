/*
 * Lookup response wrapper; Customer stays null when the JSON has no customer field.
 */
using Newtonsoft.Json;

namespace Clients.AlroTra.Models;

public class QrVerifyResponse
{
    [JsonProperty("customer")] public CustomerData Customer { get; set; }
}
