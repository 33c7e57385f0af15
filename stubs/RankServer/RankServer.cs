// Stand-in for the ranking server (rank.php, not here) that WebConnect posts its forms to: a small HTTP program
// on this machine. It listens at GAME_RANK_URL, keeps one row per GUID in rank.json in GAME_DATA_DIR, stores what
// cmd=updatescore sends and answers cmd=getscore from what it stored, best score first, in the JSON WebConnect reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public class RankServer
{
	static readonly string[] Fields = { "wstrGUID", "wstrNickName", "slScore", "slWeapon", "slCrystal", "slArmor" };
	readonly HttpListener listener = new HttpListener();
	readonly string file;

	public static void Main()
	{
		string url = Environment.GetEnvironmentVariable("GAME_RANK_URL") ?? "http://127.0.0.1:8080/rank.php";
		string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
		RankServer server = Start(url, string.IsNullOrEmpty(dir) ? "data" : dir);
		Console.WriteLine("ranking server at " + url + ", rows in " + server.file);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Listens at the URL's host and port (any path), keeping the rows in rank.json in the folder.</summary>
	public static RankServer Start(string url, string dataDir)
	{
		var server = new RankServer(url, dataDir);
		new Thread(server.Serve) { IsBackground = true }.Start();
		return server;
	}

	RankServer(string url, string dataDir)
	{
		Directory.CreateDirectory(dataDir);
		file = Path.Combine(Path.GetFullPath(dataDir), "rank.json");
		listener.Prefixes.Add(new Uri(url).GetLeftPart(UriPartial.Authority) + "/");
		listener.Start();
	}

	public void Stop() { listener.Close(); }

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext c;
			try { c = listener.GetContext(); }
			catch (Exception) { return; }
			string form = new StreamReader(c.Request.InputStream).ReadToEnd();
			var f = form.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
				.ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
			byte[] answer;
			lock (this) answer = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(Answer(f)));
			c.Response.ContentType = "application/json";
			c.Response.OutputStream.Write(answer, 0, answer.Length);
			c.Response.Close();
		}
	}

	object Answer(Dictionary<string, string> f)
	{
		List<Dictionary<string, object>> rows = File.Exists(file) ? JsonSerializer.Deserialize<List<Dictionary<string, object>>>(File.ReadAllText(file)) : new List<Dictionary<string, object>>();
		rows = rows.Select(r => r.ToDictionary(p => p.Key, p => p.Value is JsonElement e && e.ValueKind == JsonValueKind.Number ? (object)e.GetInt64() : p.Value.ToString())).ToList();
		string cmd;
		f.TryGetValue("cmd", out cmd);
		if (cmd == "updatescore")
		{
			var row = new Dictionary<string, object>();
			foreach (string k in Fields)
				row[k] = k.StartsWith("sl") ? (object)Number(f, k) : f.GetValueOrDefault(k, "");
			row["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			rows.RemoveAll(r => (string)r["wstrGUID"] == (string)row["wstrGUID"]);
			rows.Add(row);
			File.WriteAllText(file, JsonSerializer.Serialize(rows));
			var answer = new Dictionary<string, object> { { "success", 1 }, { "slToralRank", Best(rows).IndexOf(row) + 1 } };
			foreach (string k in Fields) answer[k] = row[k];
			return answer;
		}
		if (cmd == "getscore")
		{
			// 0 all, 1 this week, 2 this month: the rows updated since then
			long type = Number(f, "slScoreType"), since = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - (type == 1 ? 7 : 30) * 86400L;
			List<Dictionary<string, object>> best = Best(rows.Where(r => type == 0 || (long)r["time"] >= since));
			long start = Number(f, "slStartRank");
			var rank = best.Skip((int)start).Take((int)Number(f, "slRankCount")).Select((r, i) =>
			{
				var o = new Dictionary<string, object> { { "rownum", start + i + 1 } };
				foreach (string k in Fields) o[k] = r[k];
				return o;
			});
			return new Dictionary<string, object> { { "rank", rank.ToList() } };
		}
		return new Dictionary<string, object> { { "success", 0 } };
	}

	static List<Dictionary<string, object>> Best(IEnumerable<Dictionary<string, object>> rows) { return rows.OrderByDescending(r => (long)r["slScore"]).ToList(); }
	static long Number(Dictionary<string, string> f, string key) { long n; return f.ContainsKey(key) && long.TryParse(f[key], out n) ? n : 0; }
}
