/*
 * Builds a ranked list of stocks by merging symbols from local text files with two fetched market
 * lists, then screening each one against fundamental limits scraped from web pages. Main first
 * enforces a registry-backed trial count, then GetSymbols loads limits, blacklist, watch list and
 * the symbol file, merges the fetched lists through processWSJList, and starts a worker thread
 * before showing a progress form. Process reopens screened-out stocks, calls screenFundamentals,
 * sorts symbolArr and rebuilds TickerInfoArray from the survivors. moneyQuery fetches a page
 * through captureUrl and hands it to captureFundamentals, which parses the values in a fixed
 * chain, and recaptureFunds loops forever refreshing prices and raising buy and sell alerts. The
 * threads and forms share state through the public fields of a single StockQuery instance.
 */
#region Using Directives

using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;

#endregion

#region WebQueryApp

namespace WebQueryApp
{
	/// <summary>
	/// Example of how to query a URL
	/// and disply its results
	/// </summary>
	public class StockQuery
	{
		public volatile bool updated;
		/// <summary>
		/// The five limits are the thresholds screenFundamentals tests and ranks against; these
		/// defaults hold unless Fundamental.txt overrides them, and volatile makes writes to them
		/// visible to the other threads.
		/// </summary>
		public volatile float returnOnAsstLmt = 5.0f;
		public volatile float peLmt = 18;
		public volatile float priceToBkLmt = 3.5f;
		public volatile float quickRatioLmt = 1.0f;
		public volatile float netMarginLmt = 5.0f;
		/// <summary>
		/// Master list of Stock objects: watch-list entries first, then StockSymbols.txt, then
		/// newly fetched symbols; Process sorts it in place, so an index is not stable across
		/// screening passes.
		/// </summary>
		public ArrayList symbolArr = new ArrayList();
		/// <summary>
		/// Rebuilt by Process from the stocks still Interested; recaptureFunds updates its entries
		/// in place.
		/// </summary>
		public ArrayList TickerInfoArray = new ArrayList();
		/// <summary>
		/// Filled by GetSymbols with the later half of symbolArr: for 9 symbols, indexes 4 through
		/// 8.
		/// </summary>
		public ArrayList secondHalfLst = new ArrayList();
		/// <summary>
		/// Symbol strings read from BlackList.txt; GetSymbols always assigns a list, empty when the
		/// file is missing.
		/// </summary>
		public ArrayList blackListArr;
		public ArrayList watchListArr;
		/// <summary>
		/// Receives symbols that captureFundamentals rejects when it is given no writer; it is
		/// created in GetSymbols between the two list merges.
		/// </summary>
		public ArrayList blackLstThread;
		/// <summary>
		/// Chooses the screenFundamentals branch; Process clears it after its first pass.
		/// </summary>
		public bool firstTime = true;
		public int totSymbols;
		public ProgressbarFrm prgbar;
		/// <summary>
		/// Seconds between refresh rounds in recaptureFunds.
		/// </summary>
		public int refreshInterval = 3;
		public bool canceled;
		public bool purchased = false;
		/// <summary>
		/// Remaining unlicensed launches, kept in the registry value NumberOfTries.
		/// </summary>
		public int totalTries;
		public RegistryKey MyReg;
		public string keyName;
		public string urlStr;
		public System.Threading.Thread worker;
		/// <summary>
		/// Created in Main, which truncates WatchList.txt before the main window opens.
		/// </summary>
		public StreamWriter watchStream;
		public bool noAdd;


		/// <summary>
		/// With no registry values on the first run, NumberOfTries is set to 15; each unlicensed
		/// launch then spends one try, so the first run shows the Reminder and stores 14. When the
		/// count reaches 0, ExceedTrailFrm is shown instead, and Main returns unless the license
		/// value exists once that form closes.
		/// </summary>
		[STAThreadAttribute()]
		public static void Main()
		{
			// AutoFlush puts each Console.WriteLine from every method in dbug.out at once, so the
			// log is complete even if the process ends abruptly.
			StreamWriter dbug = new StreamWriter("dbug.out");
			dbug.AutoFlush = true;
			Console.SetOut(dbug);
			
			StockQuery stkQry = new StockQuery();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			stkQry.keyName = @"HKEY_CURRENT_USER\SOFTWARE\GarviRen\StockScreener\1";
			Object oregValue = null;
			// CreateSubKey opens the key or creates it empty, so a ValueCount of 0 marks a first
			// run.
			stkQry.MyReg = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GarviRen\StockScreener\1");
			if (stkQry.MyReg != null)
			{
				if (stkQry.MyReg.ValueCount == 0)
				{
					stkQry.MyReg.SetValue("NumberOfTries", 15);
					stkQry.totalTries = 15;
				}
				else
				{
					// A missing count reads as -1, which fails the greater-than-zero test below
					// and leads to the expired path.
					stkQry.totalTries = (int)stkQry.MyReg.GetValue(@"NumberOfTries", -1);
					oregValue = stkQry.MyReg.GetValue(@"303licensekey951");
					if (oregValue != null)
					{
						stkQry.purchased = true;
					}
				}
				if (!stkQry.purchased)
				{
					// The decremented count is written back only after the Reminder form's message
					// loop ends.
					if (stkQry.totalTries > 0)
					{
						stkQry.totalTries--;
						Application.Run(new Reminder(stkQry));
						stkQry.MyReg.SetValue("NumberOfTries",stkQry.totalTries);
					}
					else
					{
						// The registry is read again after this form closes, so a license value
						// stored while it was open lets startup continue.
						Application.Run(new ExceedTrailFrm(stkQry));
						oregValue = stkQry.MyReg.GetValue(@"303licensekey951");
						if (oregValue == null)
						{
							return;
						}
					}
				}
			}
			stkQry.MyReg.Close();
			// GetSymbols runs its own message loop for the progress form and sets canceled when
			// any step throws, which keeps the main window from opening.
			GetSymbols(stkQry);
			if (!stkQry.canceled)
			{
				// WatchList.txt is emptied only here: the main window writes it again as it closes.
				stkQry.watchStream = File.CreateText("WatchList.txt");
				Application.Run(new stockScreenForm(stkQry));
			}
		}

		/// <summary>
		/// Loads files in an order that matters: limits, then the blacklist that filters the symbol
		/// file, then the watch list, whose tickers go into symbolArrCpy so the symbol file and
		/// fetched lists cannot add them twice. It then fetches and merges two market lists, writes
		/// new tickers back to StockSymbols.txt, and runs the progress form.
		/// </summary>
		public static void GetSymbols(StockQuery sq)
		{
			string wsjMoneyFlow = "http://online.wsj.com/mdc/public/page/2_3022-mfgppl-moneyflow.html";
			string wsjMostActive = "http://online.wsj.com/mdc/public/page/2_3021-activcomp-actives.html";
			string blacklistPath = "BlackList.txt";
			string watchListPath = "WatchList.txt";
			string fundamentalPath = "Fundamental.txt";

			// Each line holds five comma-separated numbers in the order return on assets, P/E,
			// price to book, quick ratio, net margin; a line like 6,15,3,1.2,4 sets all five, and
			// when there are several lines the last one wins.
			if (File.Exists(fundamentalPath))
			{
				using (StreamReader sr = File.OpenText(fundamentalPath)) 
				{
					while (sr.Peek() >= 0) 
					{
						String inpLine = sr.ReadLine();
						String[] inpFields = inpLine.Split(',');
						sq.returnOnAsstLmt = Convert.ToSingle(inpFields[0]);
						sq.peLmt = Convert.ToSingle(inpFields[1]);
						sq.priceToBkLmt = Convert.ToSingle(inpFields[2]);
						sq.quickRatioLmt = Convert.ToSingle(inpFields[3]);
                        sq.netMarginLmt = Convert.ToSingle(inpFields[4]);
					}
					sr.Close();
				}
			}
			if (File.Exists(blacklistPath)) 
			{
				using (StreamReader sr = File.OpenText(blacklistPath)) 
				{
					sq.blackListArr = new ArrayList();
					while (sr.Peek() >= 0) 
					{
						String inpLine = sr.ReadLine();
						sq.blackListArr.Add(inpLine);
					}
					sq.blackListArr.Sort();
					sr.Close();
				}
			}
			else
			{
				sq.blackListArr = new ArrayList();
			}

			// Plain ticker strings mirroring symbolArr; every add below checks it with IndexOf so
			// each ticker enters symbolArr once.
			ArrayList symbolArrCpy = new ArrayList();
			if (File.Exists(watchListPath)) 
			{
				using (StreamReader sr = File.OpenText(watchListPath)) 
				{
					sq.watchListArr = new ArrayList();
					while (sr.Peek() >= 0) 
					{
						String inpLine = sr.ReadLine();
						// A watch-list line has a ticker, a name and two numbers that go to the
						// Stock constructor with three true flags; a short line throws and is not
						// caught here.
						String[] watchFields = inpLine.Split(',');
						sq.symbolArr.Add(new Stock(watchFields[0],watchFields[1], 
							(float)Convert.ToDouble(watchFields[2]), 
							(float)Convert.ToDouble(watchFields[3]),
							true,true,true));
						symbolArrCpy.Add(watchFields[0]);
						sq.watchListArr.Add(watchFields[0]);

					}
					sq.watchListArr.Sort();
					sr.Close();
				}
			}
			else
			{
				sq.watchListArr = new ArrayList();
			}


			string inputPath = "StockSymbols.txt";
			StreamWriter sw = null;

			try
			{
				if (File.Exists(inputPath)) 
				{
					using (StreamReader sr = File.OpenText(inputPath)) 
					{
						int cnt = 0;
						while (sr.Peek() >= 0) 
						{
							String inpLine = sr.ReadLine();
							String[] stockFields = inpLine.Split(',');
							cnt++;
							// A line needs at least two fields, both non-empty; a line holding
							// only a ticker has upper bound 0 and is logged with its 1-based line
							// number.
							if (stockFields.GetUpperBound(0) > 0
								&& stockFields[0].Length > 0
								&& stockFields[1].Length > 0) 
							{
								// Either way a ticker is added only if it is new, and blacklisted
								// tickers never enter symbolArr from this file.
								if (sq.blackListArr == null)
								{
									if (symbolArrCpy.IndexOf(stockFields[0]) < 0)
									{
										sq.symbolArr.Add(new Stock(stockFields[0],stockFields[1]));
										symbolArrCpy.Add(stockFields[0]);
									}
								}
								else if(sq.blackListArr.IndexOf(stockFields[0]) < 0)
								{
									if (symbolArrCpy.IndexOf(stockFields[0]) < 0)
									{
										sq.symbolArr.Add(new Stock(stockFields[0],stockFields[1]));
										symbolArrCpy.Add(stockFields[0]);
									}
								}
							}
							else 
							{
								Console.WriteLine("Invalid line, #{0}, in {1}\n", cnt, inputPath);
							}
						}
						symbolArrCpy.Sort();
					}
					// Append mode keeps the existing lines; processWSJList writes only tickers not
					// already known, so the file grows across runs.
					sw = File.AppendText(inputPath);
				}
				else 
				{
					sw = File.CreateText(inputPath);
				}


			// GetWJList fills the list with symCo entries, and processWSJList merges them with
			// mostActive true.
			ArrayList sqmostActive = new ArrayList();
			GetWJList wjmostActive = new GetWJList(sqmostActive,wsjMostActive, sq);
			wjmostActive.WSSymbolList();
			sq.processWSJList(sq.symbolArr, true, sqmostActive, sq, symbolArrCpy, sw);
			// Created only now, so a captureFundamentals call with a null writer must not happen
			// before this point.
			sq.blackLstThread = new ArrayList();
			// The same list object is cleared and reused for the second fetch, whose merge sets
			// buyOnWeak instead of mostActive.
			sqmostActive.Clear();
			symbolArrCpy.Sort();
			GetWJList wjmoneyFlow = new GetWJList(sqmostActive,wsjMoneyFlow, sq);
			wjmoneyFlow.WSSymbolList();
			sq.processWSJList(sq.symbolArr, false, sqmostActive, sq, symbolArrCpy, sw);
			// Fixed here; the first screening pass walks exactly this many entries.
			sq.totSymbols = sq.symbolArr.Count;
			sw.Close();
			int tmp;
			// Integer division puts the middle element in the second half: for 7 symbols the
			// copied indexes are 3 through 6.
			for (tmp = (sq.symbolArr.Count/2); tmp < sq.symbolArr.Count; tmp++)
			{
				sq.secondHalfLst.Add(sq.symbolArr[tmp]);
			}
			// The worker starts before the progress form, whose message loop holds this thread
			// until the form closes.
			sq.worker = new System.Threading.Thread( new System.Threading.ThreadStart(wjmostActive.processSecondHalf) );
			sq.worker.Start();
			Application.Run(new ProgressbarFrm(sq));
			}
			catch (Exception e) 
			{
				// Any failure in loading, fetching or merging lands here and cancels startup.
				Console.WriteLine("The process failed: {0}", e.ToString());
				MessageBox.Show("The process failed: " + e.Message);
				sq.canceled = true;
			}
		}

		/// <summary>
		/// Each fetched entry with an unknown ticker is appended with its flag set and written to
		/// sw as ticker,name so later launches read it from StockSymbols.txt. A known ticker only
		/// gains the flag on its existing Stock. A stock can carry both flags after the two merges
		/// in GetSymbols.
		/// </summary>
		public void processWSJList( ArrayList symList, bool mostActive, ArrayList buySellLst,
			StockQuery sq, ArrayList symbolArrCpy, StreamWriter sw)
		{
			symCo sCo;
			Stock tmp;
			int iptr, jptr;
			
			for(iptr = 0; iptr < buySellLst.Count; iptr++)
			{
				sCo = (symCo)buySellLst[iptr];
				// symbolArrCpy is the membership test; the new ticker is added to it as well so a
				// repeat inside the same fetched list is not appended twice.
				if (symbolArrCpy.IndexOf(sCo.TickerSymbol) < 0)
				{
					jptr = symList.Add(new Stock(sCo.TickerSymbol,sCo.CoName));
					tmp = (Stock)symList[jptr];
					if (mostActive)
						tmp.mostActive = true;
					else
						tmp.buyOnWeak = true;
					symbolArrCpy.Add(sCo.TickerSymbol);
					sw.WriteLine(sCo.TickerSymbol + "," + sCo.CoName);
				}
				else
				{
					// ArrayList.IndexOf compares with Stock.Equals, so finding the existing entry
					// from this fresh instance depends on how Stock compares; when no match is
					// found the flag is simply not set.
					Stock tmp1 = new Stock(sCo.TickerSymbol,sCo.CoName);
					int idex = symList.IndexOf(tmp1);
					if (idex >= 0)
					{
						tmp = (Stock)symList[idex];
						if (mostActive)
							tmp.mostActive = true;
						else
							tmp.buyOnWeak = true;
					}
				}
			}
		}
		/// <summary>
		/// Takes an Object holding the shared StockQuery. Every exception, including one from an
		/// empty symbolArr at index 0, is logged and swallowed, leaving TickerInfoArray as far as
		/// it got.
		/// </summary>
		public static void Process(Object sqObj)
		{
			StockQuery sq = (StockQuery)sqObj;
			int totalInterested=0;
			int symbolCnt, skippedSymbols=0;

			symbolCnt = sq.symbolArr.Count;
			try 
			{
				// On later passes every stock that has fundamentals is made Interested again with
				// Rank 0, so stocks dropped earlier are screened again on current data; stocks
				// marked noFundamentals stay out.
				if (sq.firstTime == false)
				{
					Stock tmpStock = (Stock)sq.symbolArr[0];
					for (int ctr = 0; ctr < symbolCnt && tmpStock != null; ctr++)
					{
						tmpStock = (Stock)sq.symbolArr[ctr];
						if (tmpStock.noFundamentals == false)
						{
							tmpStock.Interested = true;
							tmpStock.Rank = 0.0;
						}
					}
				}
				// With 40 symbols and 32 skipped, totalInterested is 8.
				skippedSymbols = sq.screenFundamentals(sq.symbolArr, sq.totSymbols, sq.firstTime);
				totalInterested = sq.totSymbols - skippedSymbols;
				// Sorting uses Stock's own comparison, and TickerInfoArray is then filled in that
				// order.
				sq.symbolArr.Sort();
				sq.firstTime = false;
				string lookStk = totalInterested + "Stocks to Look At:\r\n"; 
				Stock tmpStk = (Stock)sq.symbolArr[0];
				sq.TickerInfoArray.Clear();
				// Walks the whole list, stopping early only at a null entry.
				for (int ir=0; ir<symbolCnt && tmpStk!=null; ir++)
				{
					tmpStk = (Stock)sq.symbolArr[ir];
					if (tmpStk.Interested == true)
					{
						sq.TickerInfoArray.Add(new TickerInfo(tmpStk.buyOnWeak, tmpStk.mostActive,
							tmpStk.CoName,tmpStk.TickerSymbol,tmpStk.SharePrice,tmpStk.PriceChange,
							tmpStk.NetMargin,tmpStk.ReturnOnAssets,tmpStk.PEProForma,tmpStk.PriceToBook,
							tmpStk.Dividends,tmpStk.QuickRatio,tmpStk.QRatioNA, tmpStk.Rank, 
							tmpStk.BuyPrice,tmpStk.SellPrice,tmpStk.WatchFlag,tmpStk.BuyAlert,tmpStk.SellAlert));
						lookStk += (tmpStk.TickerSymbol + "\t" + tmpStk.Rank + "\n");
					}
				}
			}
			catch (Exception e) 
			{
				Console.WriteLine("The process failed: {0}", e.ToString());
			}
		}

		/// <summary>
		/// Tries the request up to three times with a 5-second pause between tries, reusing one
		/// WebClient and its headers. A thread abort is passed on at once instead of being retried.
		/// Trace: the first failure logs Wake up:1, the second logs Wake up:2, and the third throws
		/// to the caller.
		/// </summary>
		public string captureUrl(string urlPath)
		{
			WebClient wClient = new WebClient();
			wClient.Headers.Add("user-agent", 
                "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
			wClient.Headers.Add("Accept-Language", "en-US");
			// Counts attempts from 1 and rises only after a failed try.
			int trycnt=1;
			while(true)
			{
			try 
				{
				// Open the stream using a StreamReader for easy access.
				using (Stream monPage = wClient.OpenRead(urlPath))
				{
				StreamReader readPage = new StreamReader(monPage);
				string strResponse = readPage.ReadToEnd();

				monPage.Close();
				readPage.Close();
				return strResponse;
				}
			}
			catch (System.Threading.ThreadAbortException e)
			{
				throw e;
			}
			catch(System.Exception e)
			{
				Console.WriteLine("An error occurred: '{0}'", e);
				// The third failure goes to the caller.
				if (trycnt == 3)
					throw;
				System.Threading.Thread.Sleep(5000);
				Console.WriteLine("Wake up:{0}",trycnt++);
			}
		}
		}
		/// <summary>
		/// Runs forever on its own thread. Each round sleeps refreshInterval seconds (3 gives 3000
		/// ms), re-queries every displayed stock and copies the fresh values into its TickerInfo,
		/// then re-queries each watch-list stock. Failures inside moneyQuery go to blackLstThread
		/// because no writer is passed.
		/// </summary>
		public void recaptureFunds(Object riObj)
		{
			 recaptureInfo ri =(recaptureInfo)riObj;
			while (true)
			{
				// Each MessageBox below is modal, so a round stays paused until the user dismisses
				// it.
				System.Threading.Thread.Sleep(ri.sq.refreshInterval*1000);
				for(int ctr = 0;ctr < ri.sq.TickerInfoArray.Count;ctr++)
				{
					TickerInfo ti = (TickerInfo)ri.sq.TickerInfoArray[ctr];
					Stock sk = new Stock(ti.TickerSymbol, ti.CoName);
					int idex = ri.sq.symbolArr.IndexOf(sk);
					Stock tmp = (Stock)ri.sq.symbolArr[idex];
					this.moneyQuery(tmp, null);
					ti.SharePrice = tmp.SharePrice;
					ti.PriceChange = tmp.PriceChange;
					ti.NetMargin = tmp.NetMargin;
					ti.ReturnOnAssets = tmp.ReturnOnAssets;
					ti.PEProForma = tmp.PEProForma;
					ti.PriceToBook = tmp.PriceToBook;
					ti.Dividends = tmp.Dividends;
					ti.QuickRatio = tmp.QuickRatio;
					ti.BuyPrice = tmp.BuyPrice;
					ti.SellPrice = tmp.SellPrice;
					ti.WatchFlag = tmp.WatchFlag;
					ti.BuyAlert = tmp.BuyAlert;
					ti.SellAlert = tmp.SellAlert;
					// Buy and sell alerts alternate: with BuyPrice 10 and SellPrice 12, a price of
					// 9.5 shows the buy message and arms the sell alert, and a later price of 12.3
					// shows the sell message and arms the buy alert again. A share price of 0
					// never triggers a buy.
					if (ti.WatchFlag == true)
					{
						if (ti.SharePrice <= ti.BuyPrice && ti.SharePrice != 0 && ti.BuyAlert == true)
						{
							String strm = ti.CoName + " has reached the buy price of " + ti.BuyPrice;
							System.Windows.Forms.MessageBox.Show(strm);
							ti.BuyAlert = false;
							tmp.BuyAlert = false;
							ti.SellAlert = true;
							tmp.SellAlert = true;
						}
						// This runs right after the buy check, so if a price satisfies both limits
						// in one round, both messages appear.
						if (ti.SharePrice >= ti.SellPrice && ti.SellAlert == true)
						{
							String strm = ti.CoName + " has reached the sell price of " + ti.SellPrice;
							System.Windows.Forms.MessageBox.Show(strm);
							ti.SellAlert = false;
							tmp.SellAlert = false;
							ti.BuyAlert = true;
							tmp.BuyAlert = true;
						}
					}

				}
				// Watch-list stocks are refreshed and alerted on their Stock directly even when
				// they are not in TickerInfoArray; a ticker in both lists is queried twice per
				// round.
				for(int ctr = 0;ctr < ri.sq.watchListArr.Count;ctr++)
				{
					String ti = (String)ri.sq.watchListArr[ctr];
					Stock sk = new Stock(ti, "");
					int idex = ri.sq.symbolArr.IndexOf(sk);
					Stock tmp = (Stock)ri.sq.symbolArr[idex];
					this.moneyQuery(tmp, null);
					if (tmp.WatchFlag == true)
					{
						if (tmp.SharePrice <= tmp.BuyPrice && tmp.SharePrice != 0 && tmp.BuyAlert == true)
						{
							String strm = tmp.CoName + " has reached the buy price of " + tmp.BuyPrice;
							System.Windows.Forms.MessageBox.Show(strm);
							tmp.BuyAlert = false;
							tmp.SellAlert = true;
						}
						if (tmp.SharePrice >= tmp.SellPrice && tmp.SellAlert == true)
						{
							String strm = tmp.CoName + " has reached the sell price of " + tmp.SellPrice;
							System.Windows.Forms.MessageBox.Show(strm);
							tmp.SellAlert = false;
							tmp.BuyAlert = true;
						}
						
					}
				}
			}
		}
		/// <summary>
		/// Fetches the ticker's financial-results page, fills in a missing company name, then
		/// parses the fundamentals. A negative result from captureFundamentals marks the stock
		/// noFundamentals and clears all its flags, which keeps Process from re-enabling it. Other
		/// errors are logged and leave the stock's fields unchanged.
		/// </summary>
		public void moneyQuery(Stock symbolObject, StreamWriter blw)
		{
			String Query = null;
			string url = "http://investing.money.msn.com/investments/financial-results/?symbol=";
			int foundToken = 0;

			try
			{
				Query = url + symbolObject.TickerSymbol;
				String resString = captureUrl(Query);
				if(resString != null) 
				{
					// The name is the text between the title marker and the next
					// quote-and-angle-bracket pair; a marker at index 0 or a missing marker leaves
					// CoName empty.
					if (symbolObject.CoName == "")
					{
						string coNm = "class=\"cn\" title=\"";
						int cnBndLen = coNm.Length;
						string cntoken = "\">";
						int cnLen = 0;
						int cnidx = 0, endidx = 0;
						cnidx = resString.IndexOf(coNm, 0);
						if (cnidx > 0)
						{
							endidx = resString.IndexOf(cntoken, cnidx);
							cnLen = endidx - (cnidx + cnBndLen);
							symbolObject.CoName = resString.Substring(cnidx + cnBndLen, cnLen);
						}
					}
					// Passes through the writer, which decides where rejected tickers are
					// recorded.
					foundToken = captureFundamentals(resString, symbolObject, blw);
					if(foundToken < 0)
					{
						symbolObject.noFundamentals = true;
						symbolObject.Interested = false;
						symbolObject.WatchFlag = false;
						symbolObject.BuyAlert = false;
						symbolObject.SellAlert = false;
					}
				}
				else 
					Console.WriteLine("Query is empty!!!!");
			}
			catch (System.Threading.ThreadAbortException e)
			{
				throw e;
			}
			catch (Exception e) 
			{
				Console.WriteLine("The process failed: {0}", e.ToString());
			}
		}

		/// <summary>
		/// A stock passes when net margin and return on assets reach their limits, P/E and price to
		/// book lie in [0, limit), and, unless QRatioNA is set, the quick ratio reaches its limit.
		/// Failing stocks lose Interested and are counted as skipped. Stocks already not Interested
		/// or blacklisted are counted too. The returned count is subtracted from totSymbols by
		/// Process.
		/// </summary>
		private int screenFundamentals(ArrayList symbolArr, int totSymbols, bool firstTime)
		{
			int skipped = 0;

			if (firstTime == false)
			{
				int symLen = symbolArr.Count;
				Stock obj = (Stock)symbolArr[0];
				for (int ir=0; ir<symLen && obj!=null; ir++)
				{
					obj = (Stock)symbolArr[ir];
					if (obj.Interested == true && obj.BlackList == false)
					{
						if (obj.QRatioNA == false)
						{
							// Rank adds how far each value beats its limit, with price to book
							// weighted by 8. With default limits, ROA 9, P/E 12, P/B 2, dividends
							// 1.5, quick ratio 1.4 and margin 8 give 4 + 6 + 12 + 1.5 + 0.4 + 3 =
							// 26.9.
							if ( obj.NetMargin < netMarginLmt || obj.ReturnOnAssets < this.returnOnAsstLmt ||
								obj.PEProForma >= this.peLmt || obj.PEProForma < 0 ||
								obj.PriceToBook >= this.priceToBkLmt || obj.PriceToBook < 0 || 
								obj.QuickRatio < this.quickRatioLmt )
							{
								obj.Interested = false;
								skipped++;
								Console.WriteLine("Symbol did not pass screening: {0}",
									obj.TickerSymbol);
								Console.WriteLine("Return on Assets: {0}",
									obj.ReturnOnAssets);
								Console.WriteLine("P/E (Pro Forma) : {0}",
									obj.PEProForma);
								Console.WriteLine("Price To Book : {0}",
									obj.PriceToBook);
								Console.WriteLine("Quick Ratio: {0}",
									obj.QuickRatio);
								Console.WriteLine("Net Margin: {0}",
									obj.NetMargin);
							}
							else
								obj.Rank = (obj.ReturnOnAssets - this.returnOnAsstLmt) + 
									((this.peLmt - obj.PEProForma)) + 
									((this.priceToBkLmt - obj.PriceToBook)*8) +
									obj.Dividends + 
									(obj.QuickRatio - this.quickRatioLmt) +
									(obj.NetMargin - this.netMarginLmt);
						}
						else
						{
							// With QRatioNA the quick ratio is neither tested nor added to Rank.
							if ( obj.NetMargin < netMarginLmt || obj.ReturnOnAssets < this.returnOnAsstLmt ||
								obj.PEProForma >= this.peLmt || obj.PEProForma < 0 ||
								obj.PriceToBook >= this.priceToBkLmt || obj.PriceToBook < 0)
							{
								obj.Interested = false;
								skipped++;
								Console.WriteLine("Symbol did not pass screening: {0}",
									obj.TickerSymbol);
								Console.WriteLine("Return on Assets: {0}",
									obj.ReturnOnAssets);
								Console.WriteLine("P/E (Pro Forma) : {0}",
									obj.PEProForma);
								Console.WriteLine("Price To Book : {0}",
									obj.PriceToBook);
								Console.WriteLine("Net Margin: {0}",
									obj.NetMargin);
							}
							else
								obj.Rank = (obj.ReturnOnAssets - this.returnOnAsstLmt) + 
									((this.peLmt - obj.PEProForma)) + 
									((this.priceToBkLmt - obj.PriceToBook)*8) +
									obj.Dividends + 
									(obj.NetMargin - this.netMarginLmt);
						}
					}
					else
					{
						// On later passes a stock skipped here is also set not Interested, which
						// also covers blacklisted stocks that Process re-enabled.
						skipped++;
						Console.WriteLine("Symbol did not pass screening: {0}",
							obj.TickerSymbol);
						Console.WriteLine("Interested: {0}",
							obj.Interested);
						Console.WriteLine("Black List: {0}",
							obj.BlackList);
						obj.Interested = false;
					}
				}
			}
			else
			{
				// The first pass walks totSymbols entries and applies the same rules; its skip
				// branch leaves Interested untouched.
				for (int i = 0; i < totSymbols; i++)
				{
					Stock symObj = (Stock)symbolArr[i];
					if (symObj.Interested == true && symObj.BlackList == false)
					{
						if (symObj.QRatioNA == false)
						{
							if ( symObj.NetMargin < netMarginLmt || symObj.ReturnOnAssets < this.returnOnAsstLmt ||
								symObj.PEProForma >= this.peLmt || symObj.PEProForma < 0 ||
								symObj.PriceToBook >= this.priceToBkLmt || symObj.PriceToBook < 0 || 
								symObj.QuickRatio < this.quickRatioLmt )
							{
								symObj.Interested = false;
								skipped++;
								Console.WriteLine("Symbol did not pass screening: {0}",
									symObj.TickerSymbol);
								Console.WriteLine("Return on Assets: {0}",
									symObj.ReturnOnAssets);
								Console.WriteLine("P/E (Pro Forma) : {0}",
									symObj.PEProForma);
								Console.WriteLine("Price To Book : {0}",
									symObj.PriceToBook);
								Console.WriteLine("Quick Ratio: {0}",
									symObj.QuickRatio);
								Console.WriteLine("Net Margin: {0}",
									symObj.NetMargin);
							}
							else
								symObj.Rank = (symObj.ReturnOnAssets - this.returnOnAsstLmt) + 
									((this.peLmt - symObj.PEProForma)) + 
									((this.priceToBkLmt - symObj.PriceToBook)*8) +
									symObj.Dividends + 
									(symObj.QuickRatio - this.quickRatioLmt) +
									(symObj.NetMargin - this.netMarginLmt);
						}
						else
						{
							if ( symObj.NetMargin < netMarginLmt || symObj.ReturnOnAssets < this.returnOnAsstLmt ||
								symObj.PEProForma >= this.peLmt || symObj.PEProForma < 0 ||
								symObj.PriceToBook >= this.priceToBkLmt || symObj.PriceToBook < 0)
							{
								symObj.Interested = false;
								skipped++;
								Console.WriteLine("Symbol did not pass screening: {0}",
									symObj.TickerSymbol);
								Console.WriteLine("Return on Assets: {0}",
									symObj.ReturnOnAssets);
								Console.WriteLine("P/E (Pro Forma) : {0}",
									symObj.PEProForma);
								Console.WriteLine("Price To Book : {0}",
									symObj.PriceToBook);
								Console.WriteLine("Net Margin: {0}",
									symObj.NetMargin);
							}
							else
								symObj.Rank = (symObj.ReturnOnAssets - this.returnOnAsstLmt) + 
									((this.peLmt - symObj.PEProForma)) + 
									((this.priceToBkLmt - symObj.PriceToBook)*8) +
									symObj.Dividends + 
									(symObj.NetMargin - this.netMarginLmt);
						}
					}
					else
					{
						skipped++;
						Console.WriteLine("Symbol did not pass screening: {0}",
							symObj.TickerSymbol);
						Console.WriteLine("Interested: {0}",
							symObj.Interested);
						Console.WriteLine("Black List: {0}",
							symObj.BlackList);
					}
				}
			}
			return skipped;
		}

		/// <summary>
		/// Parses a fixed chain of values, each search starting where the previous one was found:
		/// share price, percent change, net margin, return on equity, EPS, book value, dividend
		/// yield, then a quick ratio from a second page. A missing marker records the ticker in blw
		/// or, when blw is null, in blackLstThread, and usually returns -1 from IndexOf. An
		/// unparsable value returns -1 without recording it. A missing or bad dividend yield
		/// returns 0, which moneyQuery does not treat as failure. On success the position of the
		/// dividend marker is returned.
		/// </summary>
		private int captureFundamentals(string qString, Stock symbolObject, StreamWriter blw)
		{
			string tmpStr;
			int foundToken = 0;

			string sharePrice = "class=\"lp\"";
			// A marker at index 0 also counts as not found, and in that case 0 is returned.
			foundToken = qString.IndexOf(sharePrice,foundToken);
			if(foundToken > 0)
			{
				tmpStr = getSharePrice(qString,foundToken);
				if(tmpStr != null)
					if(validateData(ref tmpStr))
						symbolObject.SharePrice = Convert.ToDouble(tmpStr,
							System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
			}
			else
			{
				// Rejected tickers go to the writer when the caller passes one, otherwise to the
				// shared blackLstThread list.
				if(blw != null)
				{
					blw.WriteLine(symbolObject.TickerSymbol);
				}
				else
				{
					this.blackLstThread.Add(symbolObject.TickerSymbol);
				}
				
				return foundToken;
			}

			// The percent change is the text between the first '>' after this marker and the next
			// '%<'.
			string percentChg = "'PercentChange')\"><span class=";
			int bndLen = 31;
			int charCount = 0;
			int pcIdx, gtIdx;
			pcIdx = qString.IndexOf(percentChg,foundToken);
			gtIdx = qString.IndexOf('>', (pcIdx+bndLen));
			foundToken = gtIdx;
			if(gtIdx > 0)
			{
				int ltIdx = qString.IndexOf("%<",gtIdx);
				if(ltIdx > 0)
				{
					charCount = ltIdx - gtIdx - 1;
					tmpStr = qString.Substring(gtIdx+1,charCount);
				}
				if(ltIdx > 0)
					if(validateData(ref tmpStr))
						symbolObject.PriceChange = Convert.ToDouble(tmpStr,
							System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
			}
			else
			{
				if(blw != null)
				{
					blw.WriteLine(symbolObject.TickerSymbol);
				}
				else
				{
					this.blackLstThread.Add(symbolObject.TickerSymbol);
				}
				
				return foundToken;
			}

			
			// From here each value is parsed only if the previous one was valid, which is why the
			// checks nest.
			string netMargin = "Net Profit Margin";
			foundToken = qString.IndexOf(netMargin,foundToken);
			if(foundToken > 0)
			{
				tmpStr = getFundmtlData(qString,foundToken);
				{
					if(tmpStr != null)
					{
						if(validateData(ref tmpStr))
						{
							symbolObject.NetMargin = Convert.ToDouble(tmpStr,
								System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
							string returnOnAsst = "Return on Equity";
							// The Return on Equity value is searched from the start of the page
							// and stored in ReturnOnAssets.
							foundToken = qString.IndexOf(returnOnAsst,0);
							if(foundToken > 0)
							{
								tmpStr = getFundmtlData(qString,foundToken);
								if(tmpStr != null)
								{
									if(validateData(ref tmpStr))
									{
										symbolObject.ReturnOnAssets = Convert.ToDouble(tmpStr,
											System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
										string peRatio = "Earnings/Share";
										foundToken = qString.IndexOf(peRatio,foundToken);
										if(foundToken > 0)
										{
											string sTmp = getFundmtlData(qString,foundToken);
											if (sTmp != null)
												tmpStr = sTmp;
											// P/E is derived as price over EPS: price 30 and EPS
											// 2.5 give 12. An EPS of 0 gives infinity, which fails
											// the P/E limit in screenFundamentals.
											if(sTmp != null && validateData(ref tmpStr))
											{
												symbolObject.PEProForma = symbolObject.SharePrice / 
													Convert.ToDouble(tmpStr,
													System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
												string bookValue = "Book Value/Share";
												foundToken = qString.IndexOf(bookValue,foundToken);
												if(foundToken > 0)
												{
													tmpStr = getFundmtlData(qString,foundToken);
													if(tmpStr != null)
													{
														if(validateData(ref tmpStr))
														{
															// Price to book is price over book value per share:
															// 30 over 10 gives 3.
															symbolObject.PriceToBook = symbolObject.SharePrice /
																Convert.ToDouble(tmpStr,
																System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
															string dividends = "Dividend Yield";
															foundToken = qString.IndexOf(dividends,foundToken);
															if(foundToken > 0)
															{
																tmpStr = getFundmtlData(qString,foundToken);
																if(tmpStr != null)
																{
																	// A dividend yield of NA counts as 0.
																	if (tmpStr == "NA")
																		tmpStr = "0.0";
																	if(validateData(ref tmpStr))
																	{
																		symbolObject.Dividends = 
																			Convert.ToDouble(tmpStr,
																			System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
																		// The quick ratio requires a second request; NA
																		// there sets QRatioNA so screening skips that test,
																		// while no value at all rejects the stock.
																		tmpStr = this.extractKeyRatio(symbolObject,"Quick Ratio");
																		if(tmpStr != null)
																		{
																			if (tmpStr == "NA")
																			{
																				symbolObject.QRatioNA = true;
																			}
																			else
																			{
																				symbolObject.QRatioNA = false;
																				if(validateData(ref tmpStr))
																				{
																					symbolObject.QuickRatio = 
																						Convert.ToDouble(tmpStr,
																						System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
																				}
																				else
																				{
																					Console.WriteLine("QuickRatio ({0}) for symbol ({1}) was invalid!", 
																						symbolObject.QuickRatio,symbolObject.TickerSymbol);
																					foundToken = -1;
																				}
																			}
																		}
																		else
																		{
																			foundToken = -1;
																			if(blw != null)
																			{
																				blw.WriteLine(symbolObject.TickerSymbol);
																			}
																			else
																			{
																				this.blackLstThread.Add(symbolObject.TickerSymbol);
																			}
																			Console.WriteLine("symbol ({0}), Quick Ratio was not found! ", symbolObject.TickerSymbol);
																		}
																	}
																	else
																	{
																		foundToken = 0;
																	}
																}
															}
															else
															{
																foundToken = 0;
															}
														}
														else
														{
															foundToken = -1;
															Console.WriteLine("Price-to-Book ({0}) for symbol ({1}) was invalid!", 
																symbolObject.PriceToBook,symbolObject.TickerSymbol);
														}
													}
												}
												else
												{
													if(blw != null)
													{
														blw.WriteLine(symbolObject.TickerSymbol);
													}
													else
													{
														this.blackLstThread.Add(symbolObject.TickerSymbol);
													}
													Console.WriteLine("symbol ({0}), Price-to-Book was not found! ", symbolObject.TickerSymbol);
												}
											}
											else
											{
												foundToken = -1;
												Console.WriteLine("PE Pro Forma ({0}) for symbol ({1}) was invalid!", 
													symbolObject.PEProForma,symbolObject.TickerSymbol);
											}
										}
										else
										{
											if(blw != null)
											{
												blw.WriteLine(symbolObject.TickerSymbol);
											}
											else
											{
												this.blackLstThread.Add(symbolObject.TickerSymbol);
											}
											Console.WriteLine("symbol ({0}), PE Pro Forma was not found! ", symbolObject.TickerSymbol);
										}
									}
									else
									{
										foundToken = -1;
										Console.WriteLine("Return on Asset ({0}) for symbol ({1}) was invalid!", 
											symbolObject.ReturnOnAssets,symbolObject.TickerSymbol);
									}
								}
							}
							else
							{
								if(blw != null)
								{
									blw.WriteLine(symbolObject.TickerSymbol);
								}
								else
								{
									this.blackLstThread.Add(symbolObject.TickerSymbol);
								}
								Console.WriteLine("symbol ({0}), Return on Asset was not found! ", symbolObject.TickerSymbol);
							}
						}
						else
						{
							foundToken = -1;
							Console.WriteLine("Net Margin ({0}) for symbol ({1}) was invalid!", 
								symbolObject.NetMargin,symbolObject.TickerSymbol);
						}
					}
				}
			}
			else
			{

				if(blw != null)
				{
					blw.WriteLine(symbolObject.TickerSymbol);
				}
				else
				{
					this.blackLstThread.Add(symbolObject.TickerSymbol);
				}
				Console.WriteLine("symbol ({0}), Net margin was not found! ", symbolObject.TickerSymbol);
			}
			return foundToken;
		}

		/// <summary>
		/// Returns the text between the nearest '&gt;' before the first '&lt;/span&gt;' after
		/// foundT and that '&lt;/span&gt;'; for class="lp"&gt;&lt;span&gt;23.45&lt;/span&gt; it
		/// returns 23.45.
		/// </summary>
		private string getSharePrice(string qString, int foundT)
		{
			int charCount = 0;
			char gtoken = '>';
			string ltstr = "</span>";
			int gtIdx, ltIdx = 0;
			// Returns null when no closing span follows the marker.
			ltIdx = qString.IndexOf(ltstr,foundT);
			if(ltIdx > 0)
			{
				gtIdx = (ltIdx - 1);
				while((gtIdx >= 0) && (qString[gtIdx] != gtoken))
				{
					gtIdx--;
				}
				if(qString[gtIdx] == gtoken)
				{
					charCount = ltIdx - gtIdx - 1;
					return qString.Substring(gtIdx+1,charCount);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the trimmed text of the first span after foundT with one trailing '%' removed;
		/// for a span holding 12.5% it gives 12.5.
		/// </summary>
		private string getFundmtlData(string qString, int foundT)
		{
			int charCount = 0;
			int spIdx;
			string sptoken = "<span >";
			int sptokenLen = sptoken.Length;
			string spstr = "<span>";
			string ltstr = "</span>";
			int spIdx1, ltIdx = 0;
			// A '<span >' anywhere after foundT is used before a nearer '<span>', which is
			// searched only when the spaced form is absent.
			spIdx1 = qString.IndexOf(sptoken,foundT);
			if(spIdx1 < 0)
			{
				spIdx1 = qString.IndexOf(spstr,foundT);
				if(spIdx1 > 0)
					sptokenLen = spstr.Length;
			}
			spIdx = spIdx1;
			if(spIdx > 0)
			{
				ltIdx = qString.IndexOf(ltstr,spIdx);
				if(ltIdx > 0)
				{
					spIdx1 = spIdx+sptokenLen;
					charCount = ltIdx - spIdx1;
					String ck = qString.Substring(spIdx1,charCount);
					ck = ck.Trim();
					// Only a final '%' is stripped; a value such as NA is returned as is for the
					// caller to handle.
					if (ck[ck.Length-1] == '%')
					{
						return ck.TrimEnd(new char[] {'%'});
					}
					return ck;
				}
			}
			return null;
		}

		/// <summary>
		/// Fetches the key-ratios page for the ticker and returns the span text after the first
		/// literal Quick Ratio label. It returns null when the label is missing at an index above 0
		/// or the request fails; a thread abort still propagates.
		/// </summary>
		public string extractKeyRatio(Stock symbolObject, string keyRatio)
		{
			String Query = null;
			string url = "http://investing.money.msn.com/investments/key-ratios?symbol=";
			string addon = "&page=FinancialCondition";
			int foundToken = 0;

			try
			{
				Query = url + symbolObject.TickerSymbol + addon;
				String resString = captureUrl(Query);
				if(resString != null) 
				{
					// The search uses the literal label, so the keyRatio argument does not affect
					// which value is read.
					foundToken = resString.IndexOf("Quick Ratio", foundToken);
					if(foundToken > 0)
					{
						return this.getFundmtlData(resString,foundToken);
					}
				}
				else 
					Console.WriteLine("Query is empty!!!!");
			}
			catch (System.Threading.ThreadAbortException e)
			{
				throw e;
			}
			catch (Exception e) 
			{
				Console.WriteLine("The process failed: {0}", e.ToString());
			}
			return null;
		}

		/// <summary>
		/// Accepts a string only if every character is a digit, a sign, a period or a comma. An
		/// empty string stays false, and NA fails at its first letter.
		/// </summary>
		public bool validateData(ref string fString)
		{
			bool valid = false;
			for (int ir=0; ir<fString.Length; ir++)
			{
				switch (fString[ir])
				{
					case '-':
						valid = true;
						break;
					case '+':
						valid = true;
						break;
					case '.':
						valid = true;
						break;
					case ',':
						valid = true;
						break;
					case '0':
						valid = true;
						break;
					case '1':
						valid = true;
						break;
					case '2':
						valid = true;
						break;
					case '3':
						valid = true;
						break;
					case '4':
						valid = true;
						break;
					case '5':
						valid = true;
						break;
					case '6':
						valid = true;
						break;
					case '7':
						valid = true;
						break;
					case '8':
						valid = true;
						break;
					case '9':
						valid = true;
						break;
					default :
						valid = false;
						break;
				}
				if (valid == false)
					break;
			}
			// A comma third from the end marks decimal-comma notation, so commas and periods are
			// swapped: 1.234,56 becomes 1,234.56, which the invariant parse reads as 1234.56.
			if (valid == true && fString.Length > 3)
			{
				if (fString[fString.Length-3] == ',')
				{
					fString = fString.Replace(',','*');
					fString = fString.Replace('.',',');
					fString = fString.Replace('*','.');
				}
			}
			return valid;
		}
		
		/// <summary>
		/// Marks every Stock with this ticker as BlackList without removing it, so the next
		/// screening pass counts it as skipped; the walk stops at the first null entry.
		/// </summary>
		public void RemoveSymbol(ArrayList SymbolArr, string Symbol)
		{
			int symLen = SymbolArr.Count;
			Stock obj = (Stock)SymbolArr[0];
			for (int ir=0; ir<symLen && obj!=null; ir++)
			{
				obj = (Stock)SymbolArr[ir];
				if (obj.TickerSymbol == Symbol)
				{
					obj.BlackList = true;
				}
				
			}
		}
		
	}
}
#endregion
