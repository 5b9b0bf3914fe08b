// Stand-in for the AlroTra partner API: POST /v1/profile/by-qr answers from customers.json.
using System.Text.Json;
using System.Text.Json.Serialization;

var app = WebApplication.Create(args);
var token = "Bearer " + (app.Configuration["AuthToken"] ?? "auth");
var customers = JsonSerializer.Deserialize<Customer[]>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "customers.json")), JsonSerializerOptions.Web);

app.MapPost("/v1/profile/by-qr", (HttpRequest request, Customer body) =>
{
    if (request.Headers.Authorization != token) return Results.Unauthorized();
    var customer = customers.FirstOrDefault(c => c.Phone == body.Phone && c.CountryPhone == body.CountryPhone);
    return customer == null ? Results.NotFound() : Results.Ok(new { customer = new { customer.Phone, customer.Email } });
});

app.Run();

record Customer(string Phone, [property: JsonPropertyName("country_phone")] string CountryPhone, string Email);
