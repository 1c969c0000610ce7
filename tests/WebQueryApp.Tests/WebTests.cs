/*
 * Tests the fetching side of StockQuery inside a Workplace, whose market.csv and SetPrice change
 * what the quote and list pages hold. GetWJList reads ticker lists, and moneyQuery and captureUrl
 * fetch one stock's figures. GetSymbols merges those lists with the working files and fetches
 * every stock. recaptureFunds keeps prices current from its own thread.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using WebQueryApp;
using Xunit;

namespace WebQueryApp.Tests
{
	public class WebTests
	{
		private const string MostActive = "http://online.wsj.com/mdc/public/page/2_3021-activcomp-actives.html";
		private const string BuyingOnWeakness = "http://online.wsj.com/mdc/public/page/2_3022-mfgppl-moneyflow.html";

		/// <summary>
		/// Runs GetWJList on one list page and returns its entries as "TICKER=Company" in the order
		/// they were added.
		/// </summary>
		private static string[] Listed(StockQuery sq, string url)
		{
			ArrayList list = new ArrayList();
			new GetWJList(list, url, sq).WSSymbolList();
			return list.Cast<symCo>().Select(s => s.TickerSymbol + "=" + s.CoName).ToArray();
		}

		[Fact]
		public void WSSymbolListReadsBothListsAndSkipsTheBlacklist()
		{
			using (Workplace market = new Workplace())
			{
				// A page that links to a ticker twice lists it once.
				File.AppendAllText(Path.Combine(market.Dir, "market.csv"), "IRON,Ironclad Steel,active,33.00,1.70,10.0,13.0,2.20,11.00,1.2,1.4\n");
				StockQuery sq = new StockQuery();
				// DYNA is blacklisted and so missing from the most-active list; GONE is not
				// blacklisted and still appears.
				sq.blackListArr = new ArrayList {"DYNA"};
				Assert.Equal(new[] {"ABC=Abacus Brands Corp", "CRSP=Crisp Foods & Co", "FRGL=Frugal Stores",
					"HRBR=Harbor Shipping", "IRON=Ironclad Steel"}, Listed(sq, MostActive));
				Assert.Equal(new[] {"BOLT=Bolt Industries", "CRSP=Crisp Foods & Co", "EXPN=Expanse Retail",
					"GLDN=Golden Mining", "HRBR=Harbor Shipping", "GONE=Gone Holdings"}, Listed(sq, BuyingOnWeakness));
			}
		}

		[Fact]
		public void MoneyQueryFillsTheFigures()
		{
			using (new Workplace())
			{
				StockQuery sq = new StockQuery();
				// moneyQuery adds each stock that lacks fundamentals to blackLstThread, so the
				// list must exist first.
				sq.blackLstThread = new ArrayList();
				Stock abc = new Stock("ABC", "Abacus"), bolt = new Stock("BOLT", "Bolt"),
					crsp = new Stock("CRSP", ""), gone = new Stock("GONE", "Gone Holdings");
				foreach (Stock s in new[] {abc, bolt, crsp, gone})
					sq.moneyQuery(s, null);

				Assert.Equal(new double[] {40, 1.25, 12, 15, 10, 2, 2.1, 1.5}, new[] {abc.SharePrice, abc.PriceChange,
					abc.NetMargin, abc.ReturnOnAssets, abc.PEProForma, abc.PriceToBook, abc.Dividends, abc.QuickRatio});
				Assert.Equal("Abacus", abc.CoName);
				Assert.False(abc.QRatioNA);
				Assert.Equal(-0.8, bolt.PriceChange);
				Assert.Equal(0, bolt.Dividends);
				// CRSP starts with an empty name and takes it from its page; QRatioNA records that
				// its quick ratio is unavailable.
				Assert.Equal("Crisp Foods & Co", crsp.CoName);
				Assert.True(crsp.QRatioNA);
				Assert.True(gone.noFundamentals);
				Assert.False(gone.Interested);
				Assert.Equal(new[] {"GONE"}, Market.Tickers(sq.blackLstThread));

				// A page that keeps failing is given up after the third try, and its error is thrown.
				WebException error = null;
				// The fetch runs on its own thread with a 30-second wait, so a retry loop that
				// never ends fails the test instead of hanging it.
				Thread fetch = new Thread(() =>
				{
					try { sq.captureUrl("http://online.wsj.com/mdc/public/page/gone.html"); }
					catch (WebException e) { error = e; }
				});
				fetch.Start();
				bool ended = fetch.Join(30000);
				if (!ended)
					fetch.Abort();
				Assert.True(ended);
				Assert.NotNull(error);
			}
		}

		[Fact]
		public void GetSymbolsMergesTheListsWithTheFilesAndFetchesEveryStock()
		{
			using (new Workplace())
			{
				// StockSymbols holds a ticker and name, BlackList a ticker, WatchList a ticker,
				// name, buy and sell price, and Fundamental the ROA, P/E, P/B, quick ratio and net
				// margin limits.
				File.WriteAllLines("StockSymbols.txt", new[] {"ABC,Abacus Brands Corp", "OLD,Old Company"});
				File.WriteAllLines("BlackList.txt", new[] {"HRBR"});
				File.WriteAllLines("WatchList.txt", new[] {"IRON,Ironclad Steel,30,50"});
				File.WriteAllLines("Fundamental.txt", new[] {"6,20,4,1.2,7"});
				StockQuery sq = new StockQuery();

				StockQuery.GetSymbols(sq);

				Assert.False(sq.canceled);
				Assert.Equal(new[] {"IRON,Ironclad Steel,30,50"}, File.ReadAllLines("WatchList.txt"));
				// Watched tickers come first, then StockSymbols.txt, then new tickers from the
				// most-active and buying-on-weakness lists, skipping duplicates and the
				// blacklisted HRBR.
				Assert.Equal(new[] {"IRON", "ABC", "OLD", "CRSP", "DYNA", "FRGL", "BOLT", "EXPN", "GLDN", "GONE"},
					sq.symbolArr.Cast<Stock>().Select(s => s.TickerSymbol).ToArray());
				// The rewritten StockSymbols.txt keeps known and newly listed tickers but leaves
				// out the watched IRON.
				Assert.Equal(new[] {"ABC,Abacus Brands Corp", "OLD,Old Company", "CRSP,Crisp Foods & Co",
					"DYNA,Dynamo Tech", "FRGL,Frugal Stores", "BOLT,Bolt Industries", "EXPN,Expanse Retail",
					"GLDN,Golden Mining", "GONE,Gone Holdings"}, File.ReadAllLines("StockSymbols.txt"));
				Stock crsp = Market.Find(sq, "CRSP"), iron = Market.Find(sq, "IRON");
				Assert.True(crsp.mostActive && crsp.buyOnWeak);
				Assert.True(Market.Find(sq, "ABC").mostActive && !Market.Find(sq, "ABC").buyOnWeak);
				Assert.True(Market.Find(sq, "BOLT").buyOnWeak);
				Assert.Equal(new object[] {30.0, 50.0, true}, new object[] {iron.BuyPrice, iron.SellPrice, iron.WatchFlag});
				Assert.Equal(new[] {6f, 20f, 4f, 1.2f, 7f},
					new[] {sq.returnOnAsstLmt, sq.peLmt, sq.priceToBkLmt, sq.quickRatioLmt, sq.netMarginLmt});
				// Both halves were fetched: every stock with a quote page has its figures.
				Assert.Equal(new[] {"OLD", "GONE"},
					sq.symbolArr.Cast<Stock>().Where(s => s.noFundamentals).Select(s => s.TickerSymbol).ToArray());
				Assert.DoesNotContain(sq.symbolArr.Cast<Stock>(), s => !s.noFundamentals && s.SharePrice == 0);

				// With no StockSymbols.txt, watched tickers out of order are still known when listed.
				File.Delete("StockSymbols.txt");
				File.WriteAllLines("WatchList.txt", new[] {"IRON,Ironclad Steel,30,50", "ABC,Abacus Brands Corp,45,100"});
				// ABC appears once, in its watch-list place, not again when a list names it.
				sq = new StockQuery();
				StockQuery.GetSymbols(sq);
				Assert.Equal(new[] {"IRON", "ABC", "CRSP", "DYNA", "FRGL", "BOLT", "EXPN", "GLDN", "GONE"},
					sq.symbolArr.Cast<Stock>().Select(s => s.TickerSymbol).ToArray());
			}
		}

		[Fact]
		public void TheRefreshThreadBringsNewQuotes()
		{
			using (Workplace market = new Workplace())
			{
				StockQuery sq = new StockQuery();
				sq.blackLstThread = new ArrayList();
				Stock abc = new Stock("ABC", "Abacus Brands Corp");
				Stock expn = new Stock("EXPN", "Expanse Retail", 1, 1000, true, true, true);
				sq.symbolArr.AddRange(new[] {abc, expn});
				sq.totSymbols = 2;
				sq.watchListArr = new ArrayList {"EXPN"};
				sq.refreshInterval = 1;
				sq.moneyQuery(abc, null);
				sq.moneyQuery(expn, null);
				StockQuery.Process(sq);
				// Only ABC passes the screen, and the refresh must update this TickerInfo in
				// place.
				TickerInfo ti = (TickerInfo)sq.TickerInfoArray.Cast<TickerInfo>().Single();

				Thread refresh = new Thread(new ParameterizedThreadStart(sq.recaptureFunds));
				refresh.Start(new recaptureInfo(ref sq));
				try
				{
					market.SetPrice("ABC", "41.50");
					market.SetPrice("EXPN", "44.00");
					// Polls for up to 100 × 100 ms = 10 seconds until both the screened ABC entry
					// and the watched EXPN show the new prices.
					for (int i = 0; i < 100 && (ti.SharePrice != 41.5 || expn.SharePrice != 44); i++)
						Thread.Sleep(100);
					Assert.Equal(41.5, ti.SharePrice);
					Assert.Equal(44, expn.SharePrice);
				}
				finally
				{
					// Aborting in finally stops the refresh thread whether or not the asserts
					// pass.
					refresh.Abort();
				}
			}
		}
	}
}
