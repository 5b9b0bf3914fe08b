/*
 * Integration tests that host the API app on a real Kestrel server, call it through AlroTraClient
 * over HTTP, and check status, data and the error events logged. One server is shared by the
 * class, while each test gets a fresh list of log events.
 */
using System.Collections.Generic;
using System.Net;
using Clients.AlroTra.Clients;
using Clients.AlroTra.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using RestSharp;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Xunit;

namespace Clients.Tests;

public class AlroTraApi : WebApplicationFactory<Program>
{
    public AlroTraApi()
    {
        // Port 0 lets the OS choose a free port; a real socket is needed because RestClient sends
        // genuine HTTP rather than using the in-memory test client.
        UseKestrel(0);
        StartServer();
    }
}

public class AlroTraClientTests : IClassFixture<AlroTraApi>
{
    private class Events : List<LogEvent>, ILogEventSink
    {
        public void Emit(LogEvent logEvent) => Add(logEvent);
    }

    private readonly AlroTraApi _api;
    /// <summary>
    /// xUnit creates a new class instance per test, so this list starts empty in every test.
    /// </summary>
    private readonly Events _events = new();

    public AlroTraClientTests(AlroTraApi api) => _api = api;

    private AlroTraClient Client(string baseUrl, string token = "auth") =>
        new(new AlroTraConfig { AlroTraApiBaseUrl = baseUrl, AuthToken = token },
            new LoggerConfiguration().WriteTo.Sink(_events).CreateLogger());

    [Fact]
    public void VerifyQr_ReturnsTheCustomer()
    {
        var response = Client(_api.ClientOptions.BaseAddress.ToString()).VerifyQr("5551234", "1");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("ann@example.com", response.Data.Customer.Email);
        // A successful call must log nothing.
        Assert.Empty(_events);
    }

    /// <summary>
    /// A wrong token yields 401 and an unknown phone yields 404; each should give null Data and
    /// exactly one logged error.
    /// </summary>
    [Theory]
    [InlineData("wrong", "5551234", HttpStatusCode.Unauthorized)]
    [InlineData("auth", "0000000", HttpStatusCode.NotFound)]
    public void VerifyQr_FailedRequest_IsReturnedAndLogged(string token, string phone, HttpStatusCode status)
    {
        var response = Client(_api.ClientOptions.BaseAddress.ToString(), token).VerifyQr(phone, "1");

        Assert.Equal(status, response.StatusCode);
        Assert.Null(response.Data);
        Assert.Single(_events);
    }

    [Fact]
    public void VerifyQr_WithoutConfig_MakesNoCall()
    {
        // With a null config the test expects no request to be sent, so ResponseStatus stays None.
        var response = new AlroTraClient(null, Log.Logger).VerifyQr("5551234", "1");

        Assert.Equal(ResponseStatus.None, response.ResponseStatus);
        Assert.Null(response.Data);
    }

    [Fact]
    public void VerifyQr_BadBaseUrl_ReturnsTheException()
    {
        // An unparsable base URL is expected to come back as the response's exception rather than
        // be thrown, and to be logged once.
        var response = Client("not a uri").VerifyQr("5551234", "1");

        Assert.IsType<System.UriFormatException>(response.ErrorException);
        Assert.Single(_events);
    }
}
