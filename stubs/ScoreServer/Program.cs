// A stand-in for the game's score server (scores.example/public/unity), which can't be had here. It keeps the
// ranking in memory: m=add&name=..&points=..&aiPoints=.. adds an entry; m=json answers the kept entries, one a line,
// name|playerPoints|aiPoints, highest margin (playerPoints - aiPoints) first. The game reaches it through the setting
// http_proxy=http://127.0.0.1:PORT; start it with --urls http://127.0.0.1:PORT.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var entries = new List<(string name, int points, int aiPoints)>();
var app = WebApplication.Create(args);
app.MapGet("/public/unity", (string m, string name, int? points, int? aiPoints) =>
{
	lock (entries)
	{
		if (m == "add" && name != null && points != null && aiPoints != null)
		{
			entries.Add((name, points.Value, aiPoints.Value));
			return Results.Text("ok");
		}
		if (m == "json")
			return Results.Text(string.Concat(entries.OrderByDescending(e => e.points - e.aiPoints).Select(e => e.name + "|" + e.points + "|" + e.aiPoints + "\n")));
		return Results.BadRequest();
	}
});
app.Run();
