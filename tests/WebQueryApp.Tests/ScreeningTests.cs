/*
 * Screens stocks built in memory, with no network. WithStocks loads them into a StockQuery, and
 * Process leaves the passing ones in TickerInfoArray. The tests also screen again after the limits
 * or symbolArr change, and check number parsing in validateData.
 */
using System.Collections;
using WebQueryApp;
using Xunit;

namespace WebQueryApp.Tests
{
	public class ScreeningTests
	{
		/// <summary>
		/// Sets totSymbols together with symbolArr so the count matches the stocks added.
		/// </summary>
		private static StockQuery WithStocks(params Stock[] stocks)
		{
			StockQuery sq = new StockQuery();
			sq.symbolArr.AddRange(stocks);
			sq.totSymbols = stocks.Length;
			return sq;
		}

		[Fact]
		public void ProcessListsThePassingStocksInRankOrder()
		{
			// Each failing stock breaks one default limit (ROA 5, P/E 18, P/B 3.5, quick 1, margin 5).
			StockQuery sq = WithStocks(
				Market.Stock("ABC", "Abacus", 40, 1, 12, 15, 10, 2, 2.1, 1.5),
				Market.Stock("LOWROA", "x", 10, 0, 12, 4.9, 10, 2, 0, 1.5),
				Market.Stock("HIGHPE", "x", 10, 0, 12, 15, 18, 2, 0, 1.5),
				Market.Stock("NEGPE", "x", 10, 0, 12, 15, -3, 2, 0, 1.5),
				Market.Stock("HIGHPB", "x", 10, 0, 12, 15, 10, 3.5, 0, 1.5),
				Market.Stock("LOWQR", "x", 10, 0, 12, 15, 10, 2, 0, 0.9),
				Market.Stock("LOWNM", "x", 10, 0, 4, 15, 10, 2, 0, 1.5),
				Market.Stock("NAQR", "x", 10, 0, 9, 12, 10, 2, 1, double.NaN),
				Market.Stock("NAQRPE", "x", 10, 0, 9, 12, 20, 2, 1, double.NaN),
				Market.Stock("BOLT", "Bolt", 25, -1, 8, 10, 10, 2, 0, 1.2));

			// HIGHPE and HIGHPB sit exactly on their limits and still fail, so those limits are
			// strict; NEGPE shows that a negative P/E fails too.
			StockQuery.Process(sq);

			// Rank: (ROA-5) + (18-P/E) + 8*(3.5-P/B) + yield + (quick-1, unless NA) + (margin-5).
			Assert.Equal(new[] {"BOLT", "NAQR", "ABC"}, Market.Tickers(sq.TickerInfoArray));
			// ABC: (15-5) + (18-10) + 8*(3.5-2) + 2.1 + (1.5-1) + (12-5) = 39.6. BOLT scores 28.2,
			// so the list runs from the lowest rank up.
			Assert.Equal(39.6, ((TickerInfo)sq.TickerInfoArray[2]).Rank, 6);
			// NAQR: 7 + 8 + 12 + 1 + 4 = 32; its missing quick ratio adds nothing rather than
			// failing the screen.
			Assert.Equal(32.0, ((TickerInfo)sq.TickerInfoArray[1]).Rank, 6);

			// A second screen starts again from every stock that has figures, under new limits.
			sq.quickRatioLmt = 1.3f;
			// BOLT's quick ratio of 1.2 now falls under 1.3 and drops out, while the stocks with a
			// P/E of 18 and 20 now pass.
			sq.peLmt = 25;
			StockQuery.Process(sq);
			Assert.Equal(new[] {"NAQRPE", "HIGHPE", "NAQR", "ABC"}, Market.Tickers(sq.TickerInfoArray));
		}

		[Fact]
		public void BlacklistedAndFigurelessStocksAreNotListed()
		{
			Stock gone = Market.Stock("GONE", "x", 0, 0, 0, 0, 0, 0, 0, 0);
			gone.noFundamentals = true;
			gone.Interested = false;
			StockQuery sq = WithStocks(Market.Stock("ABC", "Abacus", 40, 1, 12, 15, 10, 2, 2.1, 1.5),
				gone, Market.Stock("BOLT", "Bolt", 25, -1, 8, 10, 10, 2, 0, 1.2));
			StockQuery.Process(sq);

			// The second Process rebuilds its list from symbolArr, so removing ABC there drops it
			// from the result.
			sq.RemoveSymbol(sq.symbolArr, "ABC");
			StockQuery.Process(sq);

			Assert.Equal(new[] {"BOLT"}, Market.Tickers(sq.TickerInfoArray));
		}

		[Fact]
		public void ValidateDataTakesNumbersAndSwapsADecimalComma()
		{
			// validateData may rewrite its ref argument: in a European number the dot and comma
			// trade places, while letters or an empty string are refused.
			StockQuery sq = new StockQuery();
			string european = "1.234,56", plain = "-12.5", word = "12a", empty = "";
			Assert.True(sq.validateData(ref european));
			Assert.Equal("1,234.56", european);
			Assert.True(sq.validateData(ref plain));
			Assert.Equal("-12.5", plain);
			Assert.False(sq.validateData(ref word));
			Assert.False(sq.validateData(ref empty));
		}
	}
}
