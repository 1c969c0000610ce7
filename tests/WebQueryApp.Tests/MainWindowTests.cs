using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WebQueryApp;
using Xunit;

namespace WebQueryApp.Tests
{
	public class MainWindowTests
	{
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return Dialogs.Find<T>(parent, name);
		}

		private static void ClickMenu(ContextMenuStrip menu, string text)
		{
			foreach (ToolStripItem item in menu.Items)
			{
				if (item.Text == text)
					item.PerformClick();
			}
		}

		/// <summary>
		/// OnDoubleClick is protected, so reflection raises the DoubleClick event that the window
		/// handles.
		/// </summary>
		private static void DoubleClick(Control control)
		{
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] {EventArgs.Empty});
		}

		/// <summary>
		/// Shows the main window, loaded with a prepared StockQuery, in a working folder, and
		/// closes it after the test unless the test did.
		/// </summary>
		private static void WithMainWindow(Action<StockQuery, stockScreenForm, Dialogs> test)
		{
			using (new Workplace())
			using (Dialogs dialogs = new Dialogs())
			{
				StockQuery sq = Market.Prepared();
				stockScreenForm form = new stockScreenForm(sq);
				form.Show();
				try
				{
					test(sq, form, dialogs);
				}
				finally
				{
					// The form closes before Dialogs and Workplace are disposed, so the files it
					// writes on closing land in the temporary folder before that folder is
					// deleted.
					if (!form.IsDisposed)
						form.Close();
				}
			}
		}

		[Fact]
		public void ListsFiltersScreensAndBlacklists()
		{
			WithMainWindow((sq, form, dialogs) =>
			{
				// Queued ahead for the message box that the invalid P/E limit opens further down.
				dialogs.Message();
				Assert.Equal(new[] {"IRON", "BOLT", "CRSP", "ABC"}, Market.Tickers(form.listBox1.Items));

				// Index 2 is CRSP. Its NaN quick ratio shows as an empty box, and its positive
				// change gets a leading space and a green background; BOLT's negative change,
				// checked below, turns red.
				form.listBox1.SelectedIndex = 2;
				Assert.Equal("Crisp Foods & Co", Find<TextBox>(form, "CoNameBox").Text);
				Assert.Equal("30", Find<TextBox>(form, "SharePriceBox").Text);
				Assert.Equal(" 0.5%", Find<TextBox>(form, "PriceChngBox").Text);
				Assert.Equal(Color.ForestGreen, Find<TextBox>(form, "PriceChngBox").BackColor);
				Assert.Equal("12", Find<TextBox>(form, "ROABox").Text);
				Assert.Equal("10", Find<TextBox>(form, "PEBox").Text);
				Assert.Equal("2", Find<TextBox>(form, "PBBox").Text);
				Assert.Equal("", Find<TextBox>(form, "QuickRatioBox").Text);
				Assert.Equal("1", Find<TextBox>(form, "YieldBox").Text);
				Assert.Equal("0", Find<TextBox>(form, "buyPriceBox").Text);
				form.listBox1.SelectedIndex = 1;
				Assert.Equal(Color.Red, Find<TextBox>(form, "PriceChngBox").BackColor);
				Assert.Equal("1.2", Find<TextBox>(form, "QuickRatioBox").Text);

				CheckBox active = Find<CheckBox>(form, "activeTradeCBox");
				CheckBox weak = Find<CheckBox>(form, "buyOnWeakCBox");
				// The two boxes combine as an intersection: active alone keeps IRON, CRSP and ABC,
				// both keep only CRSP, and weak alone keeps BOLT and CRSP.
				active.Checked = true;
				Assert.Equal(new[] {"IRON", "CRSP", "ABC"}, Market.Tickers(form.listBox1.Items));
				weak.Checked = true;
				Assert.Equal(new[] {"CRSP"}, Market.Tickers(form.listBox1.Items));
				active.Checked = false;
				Assert.Equal(new[] {"BOLT", "CRSP"}, Market.Tickers(form.listBox1.Items));
				weak.Checked = false;

				// A new P/E limit takes IRON (P/E 15) out; an invalid one keeps the limit.
				Find<TextBox>(form, "peLmt").Text = "12";
				// ValidateChildren runs the limit box's validation, which stores 12; the invalid
				// text then raises the queued message and leaves PELmt at 12.
				form.ValidateChildren();
				Find<TextBox>(form, "peLmt").Text = "twelve";
				form.ValidateChildren();
				Assert.Equal(new[] {"Invalid data. Enter a numerical value."}, dialogs.Messages.ToArray());
				Assert.Equal(12f, form.userScreenInfo.PELmt);
				Find<TextBox>(form, "peLmt").Text = "12";
				Find<Button>(form, "Screen").PerformClick();
				Assert.Equal(new[] {"BOLT", "CRSP", "ABC"}, Market.Tickers(form.listBox1.Items));

				// Index 2 is now ABC, and once blacklisted it stays out even after screening
				// again.
				form.listBox1.SelectedIndex = 2;
				ClickMenu(form.listBox1.ContextMenuStrip, "Blacklist");
				Assert.Equal(new[] {"BOLT", "CRSP"}, Market.Tickers(form.listBox1.Items));
				Find<Button>(form, "Screen").PerformClick();
				Assert.Equal(new[] {"BOLT", "CRSP"}, Market.Tickers(form.listBox1.Items));

				form.Close();
				// Closing writes the limits, the blacklist and the watchlist; nothing was watched,
				// so WatchList.txt is empty.
				Assert.Equal("5,12,3.5,1,5", File.ReadAllText("Fundamental.txt").Trim());
				Assert.Equal("ABC", File.ReadAllText("BlackList.txt").Trim());
				Assert.Equal("", File.ReadAllText("WatchList.txt"));
			});
		}

		[Fact]
		public void WatchlistAddsRemovesAndAlerts()
		{
			WithMainWindow((sq, form, dialogs) =>
			{
				// The fill runs against the modal dialog while Click waits, so the step must be
				// queued first.
				dialogs.Then("AddToWatchFrm", Dialogs.Fill("okButton", "tickerBox", "NEWT", "buyPriceBox", "5", "sellPriceBox", "9"));
				Dialogs.Click(form, "AddToWatchlist");
				Stock newt = Market.Find(sq, "NEWT");
				Assert.Equal("", newt.CoName);
				Assert.Equal(new object[] {5.0, 9.0, true, true, true},
					new object[] {newt.BuyPrice, newt.SellPrice, newt.WatchFlag, newt.BuyAlert, newt.SellAlert});

				// A listed ticker comes fixed into the dialog from the ticker's context menu.
				form.listBox1.SelectedIndex = 3;
				string shown = null;
				dialogs.Then("AddToWatchFrm", f =>
				{
					TextBox ticker = Find<TextBox>(f, "tickerBox");
					shown = ticker.Text + (ticker.ReadOnly ? " fixed" : "");
					Dialogs.Fill("okButton", "buyPriceBox", "45", "sellPriceBox", "100")(f);
				});
				ClickMenu(form.listBox1.ContextMenuStrip, "Add to Watchlist");
				Assert.Equal("ABC fixed", shown);
				// The menu again on ABC, and on BOLT, each cancelled, shows no ticker more.
				dialogs.Then("AddToWatchFrm", f => Dialogs.Click(f, "cancelButton"));
				ClickMenu(form.listBox1.ContextMenuStrip, "Add to Watchlist");
				form.listBox1.SelectedIndex = 1;
				dialogs.Then("AddToWatchFrm", f => Dialogs.Click(f, "cancelButton"));
				ClickMenu(form.listBox1.ContextMenuStrip, "Add to Watchlist");

				// An empty ticker adds nothing; a bad price keeps the dialog open until Cancel.
				dialogs.Then("AddToWatchFrm", Dialogs.Fill("okButton", "tickerBox", ""));
				Dialogs.Click(form, "AddToWatchlist");
				Assert.True(sq.noAdd);
				// The bad price opens a message box and keeps the dialog open, so three steps are
				// queued: fill, answer the message, cancel.
				dialogs.Then("AddToWatchFrm", Dialogs.Fill("okButton", "tickerBox", "XX", "buyPriceBox", "cheap"))
					.Message().Then("AddToWatchFrm", f => Dialogs.Click(f, "cancelButton"));
				Dialogs.Click(form, "AddToWatchlist");
				Assert.True(dialogs.Done);
				Assert.Equal(new[] {"NEWT", "ABC"}, Market.Tickers(sq.watchListArr));
				// The box lists the watched tickers in a different order from watchListArr, which
				// keeps the order they were added.
				Assert.Equal(new[] {"ABC", "NEWT"}, Market.Tickers(form.watchListBox.Items));

				// ABC trades at 40, under its buy price of 45.
				dialogs.Message();
				Find<Button>(form, "Screen").PerformClick();
				// Messages[0] holds the earlier bad-price message. After the buy alert fires, it
				// is off in both the TickerInfo and the Stock, while the sell alerts stay on.
				Assert.Equal("Abacus Brands Corp has reached the buy price of 45", dialogs.Messages[1]);
				TickerInfo abc = (TickerInfo)sq.TickerInfoArray[3];
				Assert.Equal(new[] {false, true, false, true},
					new[] {abc.BuyAlert, abc.SellAlert, Market.Find(sq, "ABC").BuyAlert, Market.Find(sq, "ABC").SellAlert});

				// Removing NEWT clears its watch flag and resets its buy price to zero.
				form.watchListBox.SelectedItem = "NEWT";
				ClickMenu(form.watchListBox.ContextMenuStrip, "Remove from Watchlist");
				Assert.Equal(new[] {"ABC"}, Market.Tickers(form.watchListBox.Items));
				Assert.False(newt.WatchFlag);
				Assert.Equal(0, newt.BuyPrice);
				// A double-click with no watched ticker selected opens nothing.
				form.watchListBox.ClearSelected();
				// No step is queued here, so any dialog that opened would be left unanswered.
				DoubleClick(form.watchListBox);
				Assert.True(dialogs.Done);

				form.Close();
				Assert.Equal("ABC,Abacus Brands Corp,45,100", File.ReadAllText("WatchList.txt").Trim());
			});
		}

		[Fact]
		public void SettingsChangeTheRefreshInterval()
		{
			WithMainWindow((sq, form, dialogs) =>
			{
				ToolStripItem settings = form.MainMenuStrip.Items[1];
				// Zero passes validation but is not above zero, so the interval stays at 3600.
				dialogs.Then("SettingsFrm", Dialogs.Fill("okButton", "refreshIntervalBox", "0"));
				settings.PerformClick();
				Assert.Equal(3600, sq.refreshInterval);

				// The invalid text keeps the dialog open, so the same dialog is answered again,
				// this time with 10.
				dialogs.Then("SettingsFrm", Dialogs.Fill("okButton", "refreshIntervalBox", "soon")).Message()
					.Then("SettingsFrm", Dialogs.Fill("okButton", "refreshIntervalBox", "10"));
				settings.PerformClick();
				Assert.Equal(new[] {"Invalid data. Enter a numerical value."}, dialogs.Messages.ToArray());
				Assert.Equal(10, sq.refreshInterval);
			});
		}

		[Fact]
		public void DoubleClickOpensTheTickersPageInTheBrowser()
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			// With the stubs folder first on PATH, a program the double-click starts by name is
			// found there. The test expects it to leave iexplore.log, holding the page address, in
			// the working folder.
			Environment.SetEnvironmentVariable("PATH", Workplace.Stubs + Path.PathSeparator + path);
			try
			{
				WithMainWindow((sq, form, dialogs) =>
				{
					form.listBox1.SelectedIndex = 1;
					DoubleClick(form.listBox1);
					// The started program runs as a separate process, so the test polls for up to
					// about ten seconds for the log, then waits briefly so the writing can finish.
					for (int i = 0; i < 100 && !File.Exists("iexplore.log"); i++)
						Thread.Sleep(100);
					Thread.Sleep(200);
					Assert.Equal("http://www.smartmoney.com/quote/BOLT/?story=keyStatistics",
						File.ReadAllText("iexplore.log").Trim());
				});
			}
			finally
			{
				// PATH is process-wide, so it is restored even when the test fails.
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}
	}
}
