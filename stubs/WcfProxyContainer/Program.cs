// Stands in for the WCF proxy container (Torrador.Wcf.Proxy.Container), the process that the Worker's
// WcfProxyManager starts and that passes MBEG/INKA messages on to SAP. It connects to the Worker's hub
// (address as first argument, e.g. https://localhost:6000/hubs/WcfProxy) with the hub's API key, answers
// "OnSendMessage" and, standing in for SAP, writes each request it is sent as JSON to a folder
// (WCF_PROXY_SENT_FOLDER, else "Sent" beside the program). It ends on "OnAppShutdownRequested" or when the
// connection closes.
using System.Net.Security;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Torrador.Wcf.Proxy.Client.Contracts;

string hubUrl = args.Length > 0 ? args[0] : "https://localhost:6000/hubs/WcfProxy";
// The key that the Worker's Startup.ApiKey expects on /hubs.
string apiKey = Environment.GetEnvironmentVariable("WCF_PROXY_API_KEY") ?? "YOUR_API_KEY";
string folder = Environment.GetEnvironmentVariable("WCF_PROXY_SENT_FOLDER") ?? Path.Combine(AppContext.BaseDirectory, "Sent");
// The Worker's certificate is made on this machine, so on loopback it is taken as it is.
bool loopback = new Uri(hubUrl).IsLoopback;
bool Trusted(SslPolicyErrors errors) => loopback || errors == SslPolicyErrors.None;

var stopped = new TaskCompletionSource();
await using var connection = new HubConnectionBuilder()
    .WithUrl($"{hubUrl}?processId={Environment.ProcessId}", options =>
    {
        options.AccessTokenProvider = () => Task.FromResult<string?>(apiKey);
        options.HttpMessageHandlerFactory = handler =>
        {
            if (handler is HttpClientHandler clientHandler)
            {
                clientHandler.ServerCertificateCustomValidationCallback = (_, _, _, errors) => Trusted(errors);
            }

            return handler;
        };
        options.WebSocketConfiguration = socket => socket.RemoteCertificateValidationCallback = (_, _, _, errors) => Trusted(errors);
    })
    .AddNewtonsoftJsonProtocol()
    .Build();

connection.On<SendMessageRequest, SendMessageResponse>("OnSendMessage", request =>
{
    string kind = request.MbegMessage != null ? "MBEG" : "INKA";
    Directory.CreateDirectory(folder);
    string file = Path.Combine(folder, $"{DateTime.Now:yyyyMMddHHmmssfff}_{kind}_{Environment.ProcessId}.json");
    File.WriteAllText(file, JsonConvert.SerializeObject(request, Formatting.Indented));
    Console.WriteLine($"{kind} for {request.SapMbegEndpointUrl ?? request.SapInkaEndpointUrl} written to {file}");
    return new SendMessageResponse { Success = true, Message = $"{kind} written to {file}" };
});
connection.On("OnAppShutdownRequested", () => stopped.TrySetResult());
connection.Closed += _ =>
{
    stopped.TrySetResult();
    return Task.CompletedTask;
};

await connection.StartAsync();
Console.WriteLine($"Connected to {hubUrl} as process {Environment.ProcessId}");
await stopped.Task;
