/*
 * Command-line example that builds a client from the base URL and token in args, calls VerifyQr
 * once with the next two args, and prints the results.
 */
#:project ../src/Clients.C_/Clients.csproj
#:package Serilog.Sinks.Console@6.1.1
using System;
using Clients.AlroTra.Clients;
using Clients.AlroTra.Models;
using Serilog;

var config = new AlroTraConfig { AlroTraApiBaseUrl = args[0], AuthToken = args[1] };
var logger = new LoggerConfiguration().WriteTo.Console().CreateLogger();
var response = new AlroTraClient(config, logger).VerifyQr(args[2], args[3]);
// Null-conditional access prints blanks instead of throwing when a failed call leaves Data null.
Console.WriteLine($"{(int)response.StatusCode} {response.Data?.Customer?.Phone} {response.Data?.Customer?.Email}");
