using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using WebQueryApp;
using Xunit;

// The forms share one display and the current folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebQueryApp.Tests
{
	/// <summary>
	/// A temporary working folder, made current, with the stand-in market server serving a copy
	/// of stubs/market.csv behind the proxy setting, so that no test reaches the real hosts.
	/// </summary>
	public sealed class Workplace : IDisposable
	{
		public static readonly string Stubs = FindStubs();
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "wqa-" + Guid.NewGuid().ToString("N"));
		private readonly string csv;
		private readonly string oldDir = Environment.CurrentDirectory;
		private readonly MarketServer.MarketServer server;

		public Workplace()
		{
			Directory.CreateDirectory(Dir);
			csv = Path.Combine(Dir, "market.csv");
			File.Copy(Path.Combine(Stubs, "market.csv"), csv);
			server = new MarketServer.MarketServer(csv, 0);
			server.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
			Environment.CurrentDirectory = Dir;
		}

		/// <summary>Changes a stock's last price in the market data.</summary>
		public void SetPrice(string ticker, string price)
		{
			File.WriteAllLines(csv, File.ReadAllLines(csv).Select(l =>
			{
				string[] f = l.Split(',');
				if (f[0] != ticker)
					return l;
				f[3] = price;
				return string.Join(",", f);
			}));
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = oldDir;
			server.Stop();
			Directory.Delete(Dir, true);
		}

		private static string FindStubs()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
			{
				if (File.Exists(Path.Combine(d.FullName, "stubs", "market.csv")))
					return Path.Combine(d.FullName, "stubs");
			}
			throw new DirectoryNotFoundException("stubs/");
		}
	}

	/// <summary>
	/// Answers the dialogs and message boxes that the program opens modally, in order: each step
	/// waits for an open form of its type, then acts on it through its own controls. An action
	/// records what it reads; the test asserts after the dialog has closed.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		public readonly List<string> Messages = new List<string>();
		private readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
		private readonly Timer timer = new Timer();

		public Dialogs()
		{
			// Mono starts a timer only on a thread that has its message queue already.
			Application.DoEvents();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (steps.Count == 0)
					return;
				Form form = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f =>
					f.Visible && f.GetType().Name == steps.Peek().Key);
				// Acting from the message loop, not from the tick, lets the next tick answer a
				// message box that the action opens.
				if (form != null)
				{
					Action<Form> act = steps.Dequeue().Value;
					form.BeginInvoke((MethodInvoker)delegate { act(form); });
				}
			};
			timer.Start();
		}

		public Dialogs Then(string formType, Action<Form> act)
		{
			steps.Enqueue(new KeyValuePair<string, Action<Form>>(formType, act));
			return this;
		}

		/// <summary>Reads the text of the next message box and presses its button.</summary>
		public Dialogs Message()
		{
			return Then("MessageBoxForm", f =>
			{
				// Mono's message box draws its text itself and keeps it in this field.
				Messages.Add((string)f.GetType().GetField("msgbox_text",
					BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
				f.Close();
			});
		}

		public bool Done { get { return steps.Count == 0; } }

		public void Dispose()
		{
			timer.Dispose();
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		public static void Click(Control parent, string button)
		{
			Find<Button>(parent, button).PerformClick();
		}

		/// <summary>Fills the named text boxes of a dialog, then presses its button.</summary>
		public static Action<Form> Fill(string button, params string[] nameValues)
		{
			return f =>
			{
				for (int i = 0; i < nameValues.Length; i += 2)
					Find<TextBox>(f, nameValues[i]).Text = nameValues[i + 1];
				Click(f, button);
			};
		}
	}

	public static class Market
	{
		/// <summary>A stock with its figures as moneyQuery would have filled them.</summary>
		public static Stock Stock(string ticker, string name, double price, double change,
			double netMargin, double roa, double pe, double pb, double yield, double quick)
		{
			Stock s = new Stock(ticker, name);
			s.SharePrice = price;
			s.PriceChange = change;
			s.NetMargin = netMargin;
			s.ReturnOnAssets = roa;
			s.PEProForma = pe;
			s.PriceToBook = pb;
			s.Dividends = yield;
			s.QuickRatio = quick;
			s.QRatioNA = double.IsNaN(quick);
			return s;
		}

		/// <summary>
		/// A StockQuery as GetSymbols leaves it, with stocks that pass the default limits (IRON,
		/// BOLT, CRSP, ABC in rank order) and one that fails (DYNA); CRSP has no quick ratio.
		/// The refresh thread is kept from querying while a test runs.
		/// </summary>
		public static StockQuery Prepared()
		{
			StockQuery sq = new StockQuery();
			Stock abc = Stock("ABC", "Abacus Brands Corp", 40, 1.25, 12, 15, 10, 2, 2.1, 1.5);
			Stock bolt = Stock("BOLT", "Bolt Industries", 25, -0.8, 8, 10, 10, 2, 0, 1.2);
			Stock crsp = Stock("CRSP", "Crisp Foods & Co", 30, 0.5, 9, 12, 10, 2, 1, double.NaN);
			Stock dyna = Stock("DYNA", "Dynamo Tech", 60, 2.1, 20, 25, 40, 6, 0, 2);
			Stock iron = Stock("IRON", "Ironclad Steel", 33, 1.7, 10, 13, 15, 3, 1.2, 1.4);
			abc.mostActive = dyna.mostActive = iron.mostActive = crsp.mostActive = true;
			bolt.buyOnWeak = crsp.buyOnWeak = true;
			sq.symbolArr.AddRange(new Stock[] {abc, bolt, crsp, dyna, iron});
			sq.totSymbols = sq.symbolArr.Count;
			sq.blackListArr = new ArrayList();
			sq.watchListArr = new ArrayList();
			sq.blackLstThread = new ArrayList();
			sq.watchStream = File.CreateText("WatchList.txt");
			sq.refreshInterval = 3600;
			return sq;
		}

		public static Stock Find(StockQuery sq, string ticker)
		{
			return (Stock)sq.symbolArr[sq.symbolArr.IndexOf(new Stock(ticker, ""))];
		}

		public static string[] Tickers(IEnumerable items)
		{
			return items.Cast<object>().Select(o => o is TickerInfo ? ((TickerInfo)o).TickerSymbol : (string)o).ToArray();
		}
	}
}
