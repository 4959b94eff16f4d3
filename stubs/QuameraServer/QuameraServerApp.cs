// Stand-in for the QUAMERA archive's web API: the routes the client stub (stubs/QUAMERA.AVP8.WebApiCore.Client) calls,
// answered from the in-memory ArchiveState. Every route but the login needs "Authorization: Bearer <token>".
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using QUAMERA.AVP8.WebApiCore.Client;
using QUAMERA.AVP8.WebApiCore.Client.Contracts;

namespace Backend.Stubs.QuameraServer
{
    public static class QuameraServerApp
    {
        /// <summary>Builds the server from the command line: --urls (loopback address) and --seed (JSON file of the state).</summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var state = ArchiveState.Load(builder.Configuration["seed"]);
            var app = builder.Build();

            app.MapPost("/api/users/authenticate", async (HttpRequest request) =>
            {
                var model = await ReadJsonAsync<AuthenticateModel>(request);
                string token = model == null ? null : state.Login(model.Username, model.Password);
                return token == null ? Results.Unauthorized() : Json(new User { Token = token });
            });

            app.MapPost("/api/documents", async (HttpRequest request) =>
            {
                if (!IsAuthorized(request, state)) return Results.Unauthorized();
                if (!request.HasFormContentType) return Results.BadRequest("multipart form expected");
                var form = await request.ReadFormAsync();
                var file = form.Files.GetFile("file");
                if (file == null) return Results.BadRequest("field 'file' missing");
                using var buffer = new MemoryStream();
                await file.CopyToAsync(buffer);
                return Json(state.Store(file.FileName, file.ContentType, buffer.ToArray(), form["DokIdFremdsystem"].ToString()));
            });

            app.MapPost("/api/documents/metadata", async (HttpRequest request) =>
            {
                if (!IsAuthorized(request, state)) return Results.Unauthorized();
                var metadata = await ReadJsonAsync<DocumentMetadataModel>(request);
                if (metadata == null) return Results.BadRequest("metadata incomplete");
                return state.SetMetadata(metadata) ? Results.Ok() : Results.NotFound($"NLFD {metadata.NLFD} unknown");
            });

            app.MapGet("/api/documents/{nlfd}/pdf", (HttpRequest request, string nlfd) =>
            {
                if (!IsAuthorized(request, state)) return Results.Unauthorized();
                var document = state.Find(nlfd);
                return document == null
                    ? Results.NotFound($"NLFD {nlfd} unknown")
                    : Results.File(document.Content, document.ContentType, document.FileName);
            });

            app.MapPost("/api/views/data", async (HttpRequest request) =>
            {
                if (!IsAuthorized(request, state)) return Results.Unauthorized();
                var model = await ReadJsonAsync<ViewDataRequestModel>(request);
                var rows = model == null ? null : state.ViewRows(model.ViewName);
                return rows == null ? Results.NotFound($"view {model?.ViewName} unknown") : Json(rows);
            });

            return app;
        }

        private static bool IsAuthorized(HttpRequest request, ArchiveState state)
        {
            string header = request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.Ordinal) && state.IsToken(header.Substring("Bearer ".Length));
        }

        /// <summary>Reads the body as the archive's models declare it (Newtonsoft attributes); an incomplete body gives null.</summary>
        private static async Task<T> ReadJsonAsync<T>(HttpRequest request)
            where T : class
        {
            using var reader = new StreamReader(request.Body);
            try
            {
                return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static IResult Json(object value) => Results.Content(JsonConvert.SerializeObject(value), "application/json");
    }
}
