// Stand-in for the LE portal (an outside service that cannot be had here): starts the in-memory
// portal of PortalServer on a loopback address.
//   dotnet run --project stubs/ElveriaServer -- --urls http://127.0.0.1:5090 --seed seed.sample.json
await Backend.Stubs.ElveriaServer.PortalServer.Build(args).RunAsync();
