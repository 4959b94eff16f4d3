// Stand-in for the LE portal's HTTP API (an outside service that cannot be had here). It serves the
// REST layout the client uses, the same for every API version v6, v7 and v9 under
// "/api/{version}/", behind the OAuth2 client-credentials token endpoint "/auth/token":
//   GET  system/health | system/ping | system/version
//   GET  process?vorgangsTyp=&status=&...&limit=&offset=          process search with paging
//   GET  process/{vorgangsId}?externeVorgangsNummer=              one case
//   GET  process/{vorgangsId}/aggregate/{anforderung|information|vdp|emit|ubl|vbt|epg|strpruefung}
//   PUT  process/{vorgangsId}/checkout    PUT process/checkin      PUT antwort    PUT begehungsfall
//   GET  process/{vorgangsId}/gutachter
//   POST document (multipart)   GET|DELETE document/{documentId}   POST document/{documentId}/acknowledge
// Every answer is computed from the in-memory state (PortalState) and the request.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;

namespace Backend.Stubs.ElveriaServer;

public static class PortalServer
{
    private static readonly string[] AggregateTypes =
        { "anforderung", "information", "vdp", "emit", "ubl", "vbt", "epg", "strpruefung" };

    /// <summary>
    /// Builds the portal from its command line: --urls http://127.0.0.1:PORT (port 0 picks a free
    /// one, see app.Urls after start) and --seed FILE.json.
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var seed = builder.Configuration["seed"] ?? throw new ArgumentException("--seed FILE.json is required");
        var state = new PortalState(JsonNode.Parse(File.ReadAllText(seed)).AsObject());
        var app = builder.Build();
        Map(app, state);
        return app;
    }

    private static void Map(WebApplication app, PortalState state)
    {
        app.MapPost("/auth/token", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (form["grant_type"] != "client_credentials")
            {
                return Results.Json(new { error = "unsupported_grant_type" }, statusCode: 400);
            }

            var token = state.IssueToken(form["client_id"], form["client_secret"]);
            return token == null
                ? Results.Json(new { error = "invalid_client" }, statusCode: 401)
                : Results.Json(new
                {
                    access_token = token, token_type = "Bearer", expires_in = (int)state.TokenLifetime.TotalSeconds
                });
        });

        var api = app.MapGroup("/api/{version:regex(^v(6|7|9)$)}").AddEndpointFilter(async (context, next) =>
        {
            var header = context.HttpContext.Request.Headers.Authorization.ToString();
            var client = header.StartsWith("Bearer ", StringComparison.Ordinal) ? state.ClientOf(header[7..]) : null;
            if (client == null)
            {
                return Results.Unauthorized();
            }

            context.HttpContext.Items["client"] = client;
            return await next(context);
        });

        api.MapGet("/system/health", () => Results.Json(new JsonObject
        {
            ["date"] = DateTimeOffset.Now.ToString("O"), ["responseStatus"] = "SUCCESS"
        }));
        api.MapGet("/system/ping", (HttpContext http) => Results.Text((string)http.Items["client"]));
        api.MapGet("/system/version", () => Results.Text(state.Version));

        api.MapGet("/process", (HttpRequest request) => Results.Json(state.Search(name => request.Query[name])));
        api.MapGet("/process/{vorgangsId}", (string vorgangsId, string? externeVorgangsNummer) =>
            Answer(state.GetProcess(vorgangsId, externeVorgangsNummer), null));
        api.MapGet("/process/{vorgangsId}/aggregate/{type}", (string vorgangsId, string type, string? externeVorgangsNummer) =>
        {
            if (!AggregateTypes.Contains(type))
            {
                return Results.NotFound();
            }

            var (aggregate, error) = state.GetAggregate(vorgangsId, externeVorgangsNummer, type);
            return Answer(aggregate, error);
        });
        api.MapPut("/process/{vorgangsId}/checkout", (HttpContext http, string vorgangsId, string? externeVorgangsNummer) =>
        {
            var (process, error) = state.CheckOut((string)http.Items["client"], vorgangsId, externeVorgangsNummer);
            return Answer(process, error);
        });
        api.MapPut("/process/checkin", (HttpContext http, [FromBody] JsonObject body) =>
        {
            var (process, error) = state.CheckIn((string)http.Items["client"], body);
            return Answer(process, error);
        });
        api.MapPut("/antwort", (HttpContext http, [FromBody] JsonObject body) =>
        {
            var (antwort, error) = state.UpdateAntwort((string)http.Items["client"], body);
            return Answer(antwort, error);
        });
        api.MapPut("/begehungsfall", (HttpContext http, [FromBody] JsonObject body) =>
        {
            var (fall, error) = state.UpdateBegehungsfall((string)http.Items["client"], body);
            return Answer(fall, error);
        });
        api.MapGet("/process/{vorgangsId}/gutachter", (string vorgangsId) => Answer(state.Gutachter(vorgangsId), null));

        api.MapPost("/document", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            var file = form.Files["file"];
            if (file == null)
            {
                return Error("Es wurde keine Datei übergeben", "file");
            }

            using var content = new MemoryStream();
            await file.CopyToAsync(content);
            return Answer(state.AddDocument(form["vorgangsId"], form["externeVorgangsNummer"], content.ToArray(),
                file.FileName, file.ContentType, name => form[name]), null);
        });
        api.MapGet("/document/{documentId}", (string documentId, string? vorgangsId) =>
        {
            var (document, error) = state.GetDocument(documentId, vorgangsId);
            return error != null ? Error(error, "documentId")
                : document == null ? Results.NotFound()
                : Results.File(document.Content, (string)document.Meta["mimetype"] ?? "application/octet-stream",
                    (string)document.Meta["name"]);
        });
        api.MapDelete("/document/{documentId}", (string documentId, string? vorgangsId) =>
        {
            var (found, error) = state.DeleteDocument(documentId, vorgangsId);
            return error != null ? Error(error, "documentId") : found ? Results.NoContent() : Results.NotFound();
        });
        api.MapPost("/document/{documentId}/acknowledge", (string documentId, string? context, string? referenceId) =>
            context is not ("FILE-ACKNOWLEDGEMENT" or "JIT-PROCESS-ACKNOWLEDGEMENT") ? Error("Unbekannter Kontext", "context")
            : state.Acknowledge(documentId, referenceId) ? Results.NoContent()
            : Results.NotFound());
    }

    private static IResult Answer(JsonObject body, string error) =>
        error != null ? Error(error, "vorgangsId") : body == null ? Results.NotFound() : Results.Json(body);

    /// <summary>
    /// The portal's 400 answer: error code 60001 with the message as validation error.
    /// </summary>
    private static IResult Error(string message, string field) => Results.Json(new JsonObject
    {
        ["id"] = Guid.NewGuid().ToString(),
        ["businessMessage"] = message,
        ["timeIndex"] = DateTimeOffset.Now.ToString("O"),
        ["errorName"] = "VALIDATION_ERROR",
        ["errorCode"] = 60001,
        ["validationErrors"] = new JsonArray(new JsonObject
        {
            ["id"] = Guid.NewGuid().ToString(), ["defaultMessage"] = message, ["field"] = field, ["code"] = "60001"
        })
    }, statusCode: 400);
}
