using System;

public class Stock :IComparable
{
	private bool blackLst = false;
	private bool noFunds = false;
	private bool myMActive = false;
	private bool myBuyOnWeak = false;
	private string coName;
	private string tSymbol;
	private double sPrice;
	private double prcChng; 
	private double nMargin;
	private double retOnAssets;
	private double PE;
	private double pToBook;
	private double dividends;
	private double qRatio;
	private bool qRatNA;
	private double rank;
	private double sellPrice;
	private double buyPrice;
	private bool watchFlag;
	private bool buyAlert;
	private bool sellAlert;

	private bool interested = true;

	public Stock(string tSymbol, string coName) {
		this.coName = coName;
		this.tSymbol = tSymbol;
	}

	public Stock(string tSymbol, string coName, double buyPrice, double
	      sellPrice, bool watchFlag, bool buyAlert, bool sellAlert) {
		this.coName = coName;
		this.tSymbol = tSymbol;
		this.buyPrice = buyPrice;
		this.sellPrice = sellPrice;
		this.watchFlag = watchFlag;
		this.buyAlert = buyAlert;
		this.sellAlert = sellAlert;
	}

	int IComparable.CompareTo(Object obj) {
		Stock stk2 = (Stock) obj;
		if (Rank == stk2.Rank)
			return 0; 
		if (Rank < stk2.Rank)
			return -1; 
		return 1;
	}

	public override bool Equals(object obj)
	{
        if (obj == null || GetType() != obj.GetType()) 
        {
			return false;
        }
           
        Stock s2 = (Stock)obj; 
		return (tSymbol == s2.tSymbol);
	}

	public override int GetHashCode()
	{
		return tSymbol[0];
	}

	public bool Interested {
		get {return interested;}
		set {interested = value;}
	}

	public bool BlackList {
		get {return blackLst;}
		set {blackLst = value;}
	}

	public bool noFundamentals {
		get {return noFunds;}
		set {noFunds = value;}
	}

	public bool mostActive {
		get {return myMActive;}
		set {myMActive = value;}
	}

	public bool buyOnWeak {
		get {return myBuyOnWeak;}
		set {myBuyOnWeak = value;}
	}

	public string CoName {
		get {return coName;}
		set {coName = value;}
	}

	public string TickerSymbol {
		get {return tSymbol;}
		set {tSymbol = value;}
	}

	public double SharePrice {
		get {return sPrice;}
		set {sPrice = value;}
	}

	public double PriceChange {
		get {return prcChng;}
		set {prcChng = value;}
	}

	public double ReturnOnAssets {
		get {return retOnAssets;}
		set {retOnAssets = value;}
	}

	public double PEProForma {
		get {return PE;}
		set {PE = value;}
	}

	public double PriceToBook {
		get {return pToBook;}
		set {pToBook = value;}
	}
	
	public double Dividends {
		get {return dividends;}
		set {dividends = value;}
	}

	public double QuickRatio {
		get {return qRatio;}
		set {qRatio = value;}
	}

	public bool QRatioNA {
		get {return qRatNA;}
		set {qRatNA = value;}
	}

	public double NetMargin {
		get {return nMargin;}
		set {nMargin = value;}
	}

	public double Rank {
		get {return rank;}
		set {rank = value;}
	}

	public double SellPrice {
		get {return sellPrice;}
		set {sellPrice = value;}
	}

	public double BuyPrice {
		get {return buyPrice;}
		set {buyPrice = value;}
	}

	public bool WatchFlag {
		get {return watchFlag;}
		set {watchFlag = value;}
	}

	public bool BuyAlert {
		get {return buyAlert;}
		set {buyAlert = value;}
	}

	public bool SellAlert {
		get {return sellAlert;}
		set {sellAlert = value;}
	}
}
