// Stand-in for the maker's web services (config, events, high scores, promos, credits servers).
// `dotnet run --project stubs/server -- PORT [FOLDER]` listens on 127.0.0.1:PORT; the engine stand-in's
// UNITY_WWW_BASE=http://127.0.0.1:PORT sends every URL's path and query here, whatever its host.
// GET of a path whose last part names a file of FOLDER (default: www beside the program) answers that file;
// POST /logevent prints the event; POST /logscore keeps the entry; GET /getbestx?gameid=ID answers the best
// kept entry of ID in GlobalHighScoreEntry's wire form (empty when none); GET /getallum lists all entries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

string folder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "www");
var scores = new List<(string gameid, string wire)>();
var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
listener.Start();
Console.WriteLine("server: listening on http://127.0.0.1:" + args[0] + "/, files from " + folder);

// The score of a wire entry, "Score:N | Time:T | Wave:W | Extra:E | Comment:C", read as the game reads it.
int Score(string wire) {
	foreach (string kvp in wire.Split(new[] { " | " }, StringSplitOptions.RemoveEmptyEntries)) {
		string[] kv = kvp.Split(':');
		if (kv.Length == 2 && kv[0] == "Score" && int.TryParse(kv[1], out int score)) {
			return score;
		}
	}
	return 0;
}

while (true) {
	HttpListenerContext ctx = listener.GetContext();
	HttpListenerRequest req = ctx.Request;
	string name = req.Url.AbsolutePath.Split('/').Last();
	var form = HttpUtility.ParseQueryString(req.HasEntityBody ? new StreamReader(req.InputStream).ReadToEnd() : "");
	int status = 200;
	byte[] body;
	if (req.HttpMethod == "POST" && name == "logevent") {
		Console.WriteLine("event: " + string.Join(" ", form.AllKeys.Select(k => k + "=" + form[k])));
		body = Encoding.UTF8.GetBytes("OK");
	} else if (req.HttpMethod == "POST" && name == "logscore") {
		scores.Add((form["gameid"], form["appevent"]));
		Console.WriteLine("score: " + string.Join(" ", form.AllKeys.Select(k => k + "=" + form[k])));
		body = Encoding.UTF8.GetBytes("OK");
	} else if (name == "getbestx") {
		string gameid = req.QueryString["gameid"];
		var best = scores.Where(s => s.gameid == gameid).OrderByDescending(s => Score(s.wire)).FirstOrDefault();
		body = Encoding.UTF8.GetBytes(best.wire ?? "");
	} else if (name == "getallum") {
		body = Encoding.UTF8.GetBytes(string.Concat(scores.Select(s => s.gameid + "\t" + s.wire + "\n")));
	} else if (name != "" && File.Exists(Path.Combine(folder, name))) {
		body = File.ReadAllBytes(Path.Combine(folder, name));
	} else {
		status = 404;
		body = Encoding.UTF8.GetBytes("not found");
	}
	Console.WriteLine(string.Format("{0} {1} -> {2}", req.HttpMethod, req.Url.PathAndQuery, status));
	ctx.Response.StatusCode = status;
	ctx.Response.ContentLength64 = body.Length;
	ctx.Response.OutputStream.Write(body, 0, body.Length);
	ctx.Response.Close();
}
