// The ad service's stand-in, not the real service: it answers each request, a proxy's form of
// request too, with the file at the same path under this folder, or 404, and prints each request
// with its query string, so the impressions and clicks are seen.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create (args);
app.Run (async context => {
	var request = context.Request;
	Console.WriteLine (request.Method + " " + request.Path + request.QueryString);
	var file = Path.Combine (AppContext.BaseDirectory, request.Path.Value.TrimStart ('/'));
	if (File.Exists (file))
		await context.Response.SendFileAsync (file);
	else
		context.Response.StatusCode = 404;
});
app.Run ();
