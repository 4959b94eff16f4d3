// Stand-in for the QUAMERA archive's web API (the document archive the QUAMERA worker logs in to, uploads to
// and fetches PDFs from). Start: dotnet run --project stubs/QuameraServer -- --urls http://127.0.0.1:5080 --seed seed.json
Backend.Stubs.QuameraServer.QuameraServerApp.Build(args).Run();
