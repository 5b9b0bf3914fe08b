/*
 * Holds the API base address and the bearer token sent with each request.
 */
namespace Clients.AlroTra.Models;

public class AlroTraConfig
{
    public string AlroTraApiBaseUrl { get; set; } = "https://api.partner-shop.example";
    public string AuthToken { get; set; } = "auth";
}
