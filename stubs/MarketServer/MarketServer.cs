// Stand-in for the two market sites that the program read and that are gone: the newspaper's
// two stock list pages and the finance site's per-ticker quote and key-ratio pages. It serves
// them from market.csv (read again on every request) in the forms that the program's parsing
// code reads. The program reaches it through the standard http_proxy setting, so the requests
// arrive with the original site addresses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MarketServer
{
	public class MarketServer
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string csvPath;

		public int Port { get; private set; }

		public MarketServer(string csvPath, int port)
		{
			this.csvPath = csvPath;
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			// Proxy-form requests carry the original host, so the prefix takes any host.
			listener.Prefixes.Add("http://*:" + port + "/");
		}

		public void Start()
		{
			listener.Start();
			Thread loop = new Thread(Serve);
			loop.IsBackground = true;
			loop.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }
				string page = Page(ctx.Request.Url);
				ctx.Response.StatusCode = page == null ? 404 : 200;
				byte[] body = Encoding.UTF8.GetBytes(page ?? "Not found");
				ctx.Response.ContentType = "text/html; charset=utf-8";
				ctx.Response.ContentLength64 = body.Length;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}

		/// <summary>
		/// Rows of market.csv: ticker, name, list, price, change, net margin, return on equity,
		/// earnings/share, book value/share, yield, quick ratio. Lines starting with # are notes.
		/// </summary>
		private List<string[]> Stocks()
		{
			List<string[]> rows = new List<string[]>();
			foreach (string line in File.ReadAllLines(csvPath))
			{
				if (line.Trim().Length > 0 && !line.StartsWith("#"))
					rows.Add(line.Split(','));
			}
			return rows;
		}

		private string Page(Uri url)
		{
			string where = url.Host + url.AbsolutePath;
			string symbol = Query(url, "symbol");
			if (where == "online.wsj.com/mdc/public/page/2_3021-activcomp-actives.html")
				return ListPage("active");
			if (where == "online.wsj.com/mdc/public/page/2_3022-mfgppl-moneyflow.html")
				return ListPage("weak");
			if (where == "investing.money.msn.com/investments/financial-results/" && symbol != null)
				return QuotePage(Find(symbol));
			if (where == "investing.money.msn.com/investments/key-ratios" && symbol != null
				&& Query(url, "page") == "FinancialCondition")
				return KeyRatioPage(Find(symbol));
			return null;
		}

		private static string Query(Uri url, string name)
		{
			foreach (string pair in url.Query.TrimStart('?').Split('&'))
			{
				string[] kv = pair.Split(new char[] {'='}, 2);
				if (kv.Length == 2 && kv[0] == name)
					return Uri.UnescapeDataString(kv[1]);
			}
			return null;
		}

		/// <summary>The row of a ticker that has a quote page, or null.</summary>
		private string[] Find(string symbol)
		{
			foreach (string[] row in Stocks())
			{
				if (row[0] == symbol && row[3].Length > 0)
					return row;
			}
			return null;
		}

		private string ListPage(string list)
		{
			StringBuilder html = new StringBuilder("<html><body><table>\n");
			foreach (string[] row in Stocks())
			{
				if (row[2] == list || row[2] == "both")
					html.Append("<tr><td><a href=\"/public/quotes/main.html?symbol=" + row[0] + "\">"
						+ row[1].Replace("&", "&amp;") + "</a></td></tr>\n");
			}
			return html.Append("</table></body></html>\n").ToString();
		}

		private static string QuotePage(string[] row)
		{
			if (row == null)
				return "<html><body><p>No results were found.</p></body></html>\n";
			return "<html><body>\n"
				+ "<div class=\"cn\" title=\"" + row[1] + "\">" + row[1] + "</div>\n"
				+ "<span class=\"lp\">" + row[3] + "</span>\n"
				+ "<div onclick=\"show('PercentChange')\"><span class=\"chg\">" + row[4] + "%</span></div>\n"
				+ "<table>\n"
				+ Ratio("Net Profit Margin", row[5] + "%")
				+ Ratio("Return on Equity", row[6] + "%")
				+ Ratio("Earnings/Share", row[7])
				+ Ratio("Book Value/Share", row[8])
				+ Ratio("Dividend Yield", row[9] == "NA" ? "NA" : row[9] + "%")
				+ "</table></body></html>\n";
		}

		private static string KeyRatioPage(string[] row)
		{
			if (row == null)
				return "<html><body><p>No results were found.</p></body></html>\n";
			return "<html><body><table>\n" + Ratio("Quick Ratio", row[10]) + "</table></body></html>\n";
		}

		private static string Ratio(string name, string value)
		{
			return "<tr><td>" + name + "</td><td><span>" + value + "</span></td></tr>\n";
		}

		/// <summary>MarketServer [market.csv [port]]: port 0 or none takes a free one.</summary>
		public static void Main(string[] args)
		{
			string csv = args.Length > 0 ? args[0] : "market.csv";
			MarketServer server = new MarketServer(csv, args.Length > 1 ? int.Parse(args[1]) : 0);
			server.Start();
			Console.WriteLine("listening on http://127.0.0.1:" + server.Port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
