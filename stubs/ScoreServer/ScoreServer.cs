// Stand-in for the game's high-score server (not the real one): stores submitted scores in memory and lists them best first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

public class ScoreServer
{
	class Entry { public int Id; public string PartnerId, GameId, Name; public long Score; }

	const int PageSize = 10;
	readonly HttpListener listener = new HttpListener();
	readonly List<Entry> entries = new List<Entry>();
	Thread thread;

	public ScoreServer(string prefix)
	{
		listener.Prefixes.Add(prefix);
	}

	public void Start()
	{
		listener.Start();
		thread = new Thread(Serve) { IsBackground = true };
		thread.Start();
	}

	public void Stop()
	{
		listener.Close();
		thread?.Join();
	}

	void Serve()
	{
		while (true) {
			HttpListenerContext context;
			try {
				context = listener.GetContext();
			} catch (Exception) {
				return; // listener was stopped
			}
			try {
				Handle(context.Request, context.Response);
			} catch (ObjectDisposedException) {
				// HttpListener already answered this one itself (e.g. 411 for a POST without a body)
			} catch (Exception e) {
				Console.Error.WriteLine("Score server error: " + e.Message);
				context.Response.Abort();
			}
		}
	}

	void Handle(HttpListenerRequest request, HttpListenerResponse response)
	{
		string path = request.Url.AbsolutePath, method = request.HttpMethod;
		if (path == "/sc/GetDC" && method == "GET")
			Reply(response, 200, "text/xml", List(request.QueryString["game_id"] ?? "", request.QueryString["page"]));
		else if (path == "/sc/score.jsp" && (method == "GET" || method == "POST")) {
			bool stored = Submit(request);
			Reply(response, stored ? 200 : 400, "text/plain", stored ? "OK" : "Bad score");
		}
		else
			Reply(response, 404, "text/plain", "Not found");
	}

	bool Submit(HttpListenerRequest request)
	{
		long score;
		if (!long.TryParse(request.QueryString["score"], out score))
			return false;
		string name = new string((request.QueryString["name"] ?? "").Where(c => XmlConvert.IsXmlChar(c) || char.IsSurrogate(c)).ToArray());
		lock (entries) {
			entries.Add(new Entry { Id = entries.Count + 1, PartnerId = request.QueryString["partner_id"] ?? "",
				GameId = request.QueryString["game_id"] ?? "", Name = name, Score = score });
		}
		return true;
	}

	string List(string gameId, string pageText)
	{
		int page;
		if (!int.TryParse(pageText, out page) || page < 1)
			page = 1;
		List<Entry> shown;
		lock (entries) {
			shown = entries.Where(e => e.GameId == gameId).OrderByDescending(e => e.Score)
				.Skip((page - 1) * PageSize).Take(PageSize).ToList();
		}
		XElement root = new XElement("scores", shown.Select(e => new XElement("x",
			new XElement("id", e.Id), new XElement("name", e.Name), new XElement("score", e.Score))));
		return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + root.ToString(SaveOptions.DisableFormatting);
	}

	static void Reply(HttpListenerResponse response, int status, string contentType, string body)
	{
		response.StatusCode = status;
		response.ContentType = contentType + "; charset=utf-8";
		response.Close(Encoding.UTF8.GetBytes(body), false);
	}
}
