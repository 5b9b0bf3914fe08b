/*
 * Contract for looking up a customer profile by phone and country.
 */
using Clients.AlroTra.Models;
using RestSharp;

namespace Clients.AlroTra.Interfaces;

public interface IAlroTraClient
{
    RestResponse<QrVerifyResponse> VerifyQr(string phone,string country);
}
