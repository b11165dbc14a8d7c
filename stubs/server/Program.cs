// Stands in for the vendor's web service: answers a POST of op=<method> and its fields (byte[] in base64) for
// any host and path, from the state it keeps; its first users, sub-users, groups and devices come from data.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class server
{
	public class user { public string id, username, password, fullname, status, expiry; }
	public class subuser { public string mainuserid, name, password, id; }
	public class group { public string mainuserid, name, visiblescenes, caneditor, candeviceeditor; }
	// A locked device refuses uploads; a device with a path is kept in that path's store only.
	public class device { public int id; public string name = "", desc = "", owner = "", category = "", preview = "", blob = "", path = ""; public bool shared, locked; }
	public class state { public List<user> users = new(); public List<subuser> subusers = new(); public List<group> groups = new(); public List<device> devices = new(); }
	// The request's fields; a missing one reads "".
	public class fields : Dictionary<string, string>
	{
		public new string this[string k] { get => TryGetValue(k, out string v) ? v : ""; set => base[k] = value; }
	}

	// One store per request path, each filled from data.json (read at the start) on its first request; data is the
	// store of the request being answered.
	public static state data;
	public static Dictionary<string, state> stores = new();
	static string json;
	// Login sessions: cookie "sid" -> start; the first request without a known cookie opens one.
	public static Dictionary<string, DateTime> logins = new();

	static device find(string id) => data.devices.FirstOrDefault(d => d.id.ToString() == id);

	// One handler per op: a text answer, bytes, or null (404).
	public static Dictionary<string, Func<fields, object>> ops = new()
	{
		["checksubuser"] = f => data.subusers.FirstOrDefault(s => s.mainuserid == f["mainuserid"] && s.name == f["name"] && s.password == f["password"]) is subuser s ? "*OKI*" + s.id : "*NOK*",
		["getgrpprops"] = f => data.groups.FirstOrDefault(g => g.mainuserid == f["mainuserid"] && g.name == f["group"]) is group g ? "*OKI*$" + g.visiblescenes + "$" + g.caneditor + "$" + g.candeviceeditor : "*NOK*",
		// name % desc % owner % id % category % preview, the user's own devices and, with shared=1, the shared ones
		["getdeviceslistwithsharingread"] = f => "*OKI*" + string.Join(";", data.devices.Where(d => d.owner == f["user"] || (f["shared"] == "1" && d.shared))
			.Select(d => string.Join("%", d.name, d.desc, d.owner, d.id, d.category, d.preview))),
		// by id, or by name when id < 0
		["loaddevice"] = f => (f["id"].StartsWith("-") ? data.devices.FirstOrDefault(d => d.name == f["name"]) : find(f["id"])) is device d ? Convert.FromBase64String(d.blob) : null,
		["savedevicebin"] = f =>
		{
			if (!int.TryParse(f["id"], out int id)) return "*NOK*";
			device d = find(f["id"]);
			if (d == null) data.devices.Add(d = new device { id = id, name = f["id"] });
			if (d.locked) return "*NO1*";
			d.blob = f["data"];
			return "*OKI1*";
		},
		["sessiondisconnect"] = f => { logins.Remove(f["sid"]); return "*OKI*"; },
	};

	public static WebApplication start(string url)
	{
		json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json"));
		stores.Clear();
		logins.Clear();
		sessions.add(ops);
		WebApplicationBuilder b = WebApplication.CreateBuilder();
		b.Logging.SetMinimumLevel(LogLevel.Warning);
		b.WebHost.UseUrls(url);
		WebApplication app = b.Build();
		app.Run(answer);
		app.Start();
		return app;
	}

	public static state store(string path)
	{
		if (stores.TryGetValue(path, out state s))
			return s;
		s = stores[path] = JsonSerializer.Deserialize<state>(json, new JsonSerializerOptions { IncludeFields = true });
		s.devices.RemoveAll(d => d.path != "" && d.path != path);
		// a preview stored as "#RRGGBB" is a plain 100x100 image of that colour
		foreach (device d in s.devices)
			if (d.preview.StartsWith("#")) d.preview = CompressString.StringCompressor.CompressString(string.Concat(Enumerable.Repeat(d.preview.Substring(1), 10000)));
		return s;
	}

	static async Task answer(HttpContext c)
	{
		fields f = new fields();
		if (c.Request.HasFormContentType)
			foreach (var kv in await c.Request.ReadFormAsync()) f[kv.Key] = kv.Value;
		object a;
		lock (logins)
		{
			string sid = c.Request.Cookies["sid"];
			if (sid == null || !logins.ContainsKey(sid))
			{
				logins[sid = Guid.NewGuid().ToString("N")] = DateTime.Now;
				c.Response.Cookies.Append("sid", sid);
			}
			f["sid"] = sid;
			data = store(c.Request.Path);
			a = ops.TryGetValue(f["op"], out var h) ? h(f) : "*NOK*unknown op";
		}
		Console.WriteLine(f["op"] + " " + f["id"] + f["name"] + f["user"] + ": " + (a is string t ? t[..Math.Min(t.Length, 60)] : a is byte[] d ? d.Length + " bytes" : "404"));
		if (a is string s) { c.Response.ContentType = "text/plain; charset=utf-8"; await c.Response.WriteAsync(s); }
		else if (a is byte[] bb) { c.Response.ContentType = "application/octet-stream"; await c.Response.Body.WriteAsync(bb); }
		else c.Response.StatusCode = 404;
	}

	static void Main(string[] args)
	{
		string url = new ConfigurationBuilder().AddCommandLine(args).Build()["urls"] ?? "http://127.0.0.1:8080";
		WebApplication app = start(url);
		Console.WriteLine("web service stand-in on " + url);
		relay.start();
		app.WaitForShutdown();
	}
}
