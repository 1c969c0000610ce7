/*
 * Holds one ticker's data as a mutable record: symbol, company name, price and price change,
 * ratios, rank, buy and sell prices, and watch and alert flags. It has no logic of its own. Values
 * come in through either constructor or the setters and go out through matching properties.
 */
namespace WebQueryApp
{
	/// <summary>
	/// Unlike symCo, it does not override Equals, so two instances with the same symbol are
	/// different objects to list lookups.
	/// </summary>
	public class TickerInfo 
	{
		private bool myBuyOnWeak = false;
		private bool myMostActive = false;

		private string myCoName;
		private string mytSymbol; 
		private double mySharePrice;
		private double myPrcChng; 
		private double mynMargin;
		private double myretOnAssets;
		private double myPE;
		private double mypToBook;
		private double mydividends;
		private double myqRatio;
		/// <summary>
		/// Set independently of myqRatio, and the class never links the two, so a QuickRatio of 0
		/// says nothing about this flag.
		/// </summary>
		private bool myqRatioNA;
		private double myrank;
		private double myBuyPrice;
		private double mySellPrice;
		private bool myWatchFlag;
		private bool myBuyAlert;
		private bool mySellAlert;

		/// <summary>
		/// Sets only the symbol, and every other field keeps its default of null, 0 or false until
		/// a setter fills it.
		/// </summary>
		public TickerInfo(string symbol) {
			mytSymbol = symbol;
		}

		/// <summary>
		/// Copies all nineteen arguments straight into fields. Many doubles sit in a row, so
		/// swapped arguments still compile and positions must be matched with care.
		/// </summary>
		public TickerInfo(bool buyWeak, bool mostActive, string coName, string tSymbol, double sharePrice,
			double priceChange, double nMargin, double retOnAssets, double PE,
	      	    double pToBook, double dividends, double qRatio, bool qRatioNA, double rank,
			double buyPrice, double sellPrice, bool watchFlag, bool buyAlert,
		  	bool sellAlert) {
		  myBuyOnWeak = buyWeak;
		  myMostActive = mostActive;
		  myCoName = coName;
		  mytSymbol = tSymbol;
		  mySharePrice = sharePrice;
		  myPrcChng = priceChange;
		  mynMargin = nMargin;
		  myretOnAssets= retOnAssets;
		  myPE = PE;
		  mypToBook = pToBook;
		  mydividends = dividends;
		  myqRatio = qRatio;
		  myqRatioNA = qRatioNA;
		  myrank = rank;
		  myBuyPrice = buyPrice;
		  mySellPrice = sellPrice;
		  myWatchFlag = watchFlag;
		  myBuyAlert = buyAlert;
		  mySellAlert = sellAlert;
		}

		public bool BuyOnWeak {get{return myBuyOnWeak;} set{myBuyOnWeak = value;}}
		public bool MostActive {get{return myMostActive;} set{myMostActive = value;}}

		public string CoName {get{return myCoName;} set{myCoName=value;}}
		public string TickerSymbol {get{return mytSymbol;} set{mytSymbol=value;}}
		public double SharePrice {get{return mySharePrice;} set{mySharePrice=value;}}
		public double PriceChange {get{return myPrcChng;} set{myPrcChng=value;}}
		public double ReturnOnAssets {get {return myretOnAssets;} set{myretOnAssets=value;}}
		/// <summary>
		/// Property names do not always match their fields: PEProForma reads myPE and NetMargin
		/// reads mynMargin.
		/// </summary>
		public double PEProForma {get{return myPE;} set{myPE=value;}}
		public double PriceToBook {get{return mypToBook;} set{mypToBook=value;}}
		public double Dividends{get{return mydividends;} set{mydividends=value;}}
		public double QuickRatio{get{return myqRatio;} set{myqRatio=value;}}
		public bool qRatioNA{get{return myqRatioNA;} set{myqRatioNA=value;}}
		public double NetMargin{get{return mynMargin;} set{mynMargin=value;}}
		public double Rank{get{return myrank;} set{myrank=value;}}
		public double BuyPrice{get{return myBuyPrice;} set{myBuyPrice=value;}}
		public double SellPrice{get{return mySellPrice;} set{mySellPrice=value;}}
		public bool WatchFlag{get{return myWatchFlag;} set{myWatchFlag=value;}}
		public bool BuyAlert{get{return myBuyAlert;} set{myBuyAlert=value;}}
		public bool SellAlert{get{return mySellAlert;} set{mySellAlert=value;}}
	}
}
