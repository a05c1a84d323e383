// Runs the tracking server stand-in; the address comes from --urls (default http://127.0.0.1:5080).
var url = args.SkipWhile(a => a != "--urls").Skip(1).FirstOrDefault() ?? "http://127.0.0.1:5080";
var app = TrackingServer.TrackingServerHost.Create(url);
app.Run();
