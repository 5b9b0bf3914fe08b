/*
 * Sends a phone number and country code as a JSON POST to a profile lookup endpoint and returns
 * the RestSharp response carrying the customer data. VerifyQr builds a fresh client from the
 * injected config on each call and disposes it afterwards. Any exception becomes an error
 * response, so callers inspect the response instead of catching.
 */
using System;
using Clients.AlroTra.Interfaces;
using Clients.AlroTra.Models;
using Clients.General.Extensions;
using RestSharp;
using RestSharp.Serializers.NewtonsoftJson;
using Serilog;

namespace Clients.AlroTra.Clients;

public class AlroTraClient : IAlroTraClient
{
    private const string QrVerifyPath = "/v1/profile/by-qr";
    private readonly AlroTraConfig _alroTraConfig;
    private readonly ILogger _logger;

    public AlroTraClient(AlroTraConfig alroTraConfig, ILogger logger)
    {
        _alroTraConfig = alroTraConfig;
        _logger = logger;
    }

    public RestResponse<QrVerifyResponse> VerifyQr(string phone,string country)
    {
        try
        {
            // Without a config, an empty response comes back and no request is sent.
            if (_alroTraConfig == null) return new RestResponse<QrVerifyResponse>();
            using var client = GetClient();
            var body = new QrVerifyRequest
            {
                Phone = phone,
                CountryPhone = country
            };
            // The request allows 4 seconds while the client options cap at 5; Silently is never
            // set here, so it is sent as false.
            var request = new RestRequest
                {
                    Resource = QrVerifyPath,
                    Method = Method.Post,
                    Timeout = (int)TimeSpan.FromSeconds(4).TotalMilliseconds,
                }
                .AddHeader("Authorization", $"Bearer {_alroTraConfig.AuthToken}")
                .AddJsonBody(body);
            return client.Execute<QrVerifyResponse>(request, _logger);
        }
        catch (Exception exception)
        {
            // Failures in building or sending are logged and returned with the exception attached
            // rather than rethrown.
            _logger.Error(exception,$"An error occurred while verifying QR: {exception.Message}");
            return new RestResponse<QrVerifyResponse>
            {
                ErrorException = exception,
                ErrorMessage = exception.Message
            };
        }
    }

    private RestClient GetClient()
    {
        // With deserialization errors not thrown, a body that fails to parse still yields a
        // response object.
        var client = new RestClient(
            new RestClientOptions
            {
                BaseUrl = new Uri(_alroTraConfig.AlroTraApiBaseUrl),
                MaxTimeout = (int)TimeSpan.FromSeconds(5).TotalMilliseconds,
                FollowRedirects = true,
                MaxRedirects = 2,
                ThrowOnDeserializationError = false,
                Expect100Continue = false,
            });
        // Newtonsoft makes the JsonProperty names on the models apply to both request and
        // response.
        client.UseNewtonsoftJson();
        return client;
    }
}
