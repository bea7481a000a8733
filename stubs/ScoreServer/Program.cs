// Entry point of the stand-in high-score server: listens on the prefix from the first argument,
// else SCORE_SERVER_PREFIX, else http://127.0.0.1:8089/, and runs until killed or Ctrl+C.
using System;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		string prefix = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SCORE_SERVER_PREFIX");
		if (string.IsNullOrEmpty(prefix))
			prefix = "http://127.0.0.1:8089/";
		if (!prefix.EndsWith("/"))
			prefix += "/";
		ScoreServer server = new ScoreServer(prefix);
		server.Start();
		Console.WriteLine("Score server listening on " + prefix);
		ManualResetEvent quit = new ManualResetEvent(false);
		Console.CancelKeyPress += (sender, e) => { e.Cancel = true; quit.Set(); };
		quit.WaitOne();
		server.Stop();
	}
}
