/*
 * Builds a list of ticker symbol and company name pairs by scanning a fetched page, and runs a
 * money query for each stock in a second list. Both jobs go through a StockQuery shared with the
 * caller. WSSymbolList uses it to fetch the page and read the blacklist, then appends new symCo
 * pairs to the caller's ArrayList. symCo compares by ticker alone, which lets that append skip
 * repeats.
 */
using System;
using System.Collections;

namespace WebQueryApp
{
	public class symCo
	{
		string mySymbol; 
		string myCoName;

		public symCo(string  coName,  string symbol)
		{
			myCoName = coName;
			mySymbol = symbol;
		}

		public string CoName
		{
			get{return myCoName;}
			set{myCoName = value;}
		}

		public string TickerSymbol
		{
			get{return mySymbol;}
			set{mySymbol = value;}
		}

		// Two pairs with the same ticker are the same stock, as with Stock.
		public override bool Equals(object obj)
		{
			symCo s2 = obj as symCo;
			return s2 != null && mySymbol == s2.mySymbol;
		}

		/// <summary>
		/// Hashes the ticker alone so that it agrees with Equals; the company name plays no part.
		/// </summary>
		public override int GetHashCode()
		{
			return mySymbol.GetHashCode();
		}
	}

	public class GetWJList
	{
		private String myUrl;
		private StockQuery sq;
		/// <summary>
		/// This holds a reference to the caller's list, so pairs added here appear in the list that
		/// was passed in.
		/// </summary>
		private ArrayList myHlList;
		
		public GetWJList(ArrayList HlList, String Url, StockQuery stq) {
			myHlList = HlList;
			myUrl = Url;
			sq = stq;
		}
	
		public String Url {get{return myUrl;} set{myUrl = value;}}
		public ArrayList hlList {get{return myHlList;} set{myHlList = value;}}
	
		/// <summary>
		/// Calls moneyQuery with null as its second argument on each entry of the second-half list,
		/// in index order.
		/// </summary>
		public void processSecondHalf() {
			for (int i=0; i < sq.secondHalfLst.Count; i++) {
				Stock stk = (Stock) sq.secondHalfLst[i];
				sq.moneyQuery(stk, null);
			}
		}

		public void WSSymbolList() {
			
			string sURLContent;
			sURLContent = this.sq.captureUrl(myUrl);

			string searchSkey = "symbol=";
			// The symbol starts right after the key.
			int skeyLength = searchSkey.Length;
			string myCoName, mySymbol;
			int charCount = 0, sIndex = 0;
			char quote = '"', gtkar = '>', ltkar = '<';
			string pattern = "&amp;";
			int pattLength = pattern.Length;
			int lastEnd = 0;
			int nextIndex,endIndex,gtPos;

			// After the body sets endIndex one past the closing quote, the iterator adds one more,
			// so the next search starts two characters past it. No key, a key at index 0, or a key
			// with no closing quote ends the scan.
			for (int j=0; j < sURLContent.Length; j=endIndex, j++) {
				nextIndex = sURLContent.IndexOf(searchSkey, j);

				if (nextIndex <= 0)
					break;

				endIndex = sURLContent.IndexOf(quote, nextIndex);
				if (endIndex < 0)
					break;

				sIndex = nextIndex + skeyLength;
				charCount = endIndex - sIndex;
				mySymbol= sURLContent.Substring(sIndex, charCount);

				if (mySymbol != null){ 
					if (sq.blackListArr == null || 0 > sq.blackListArr.IndexOf(mySymbol)) {
						gtPos = sURLContent.IndexOf(gtkar, endIndex);
						lastEnd = sURLContent.IndexOf(ltkar, endIndex);
						// The name is the text between the first '>' and the first '<' after the
						// quote. For example, XYZ">Acme Corp</a> gives symbol XYZ and name Acme
						// Corp.
						myCoName = sURLContent.Substring(gtPos+1, lastEnd-gtPos-1);

						int rn = myCoName.IndexOf('\n');
						if (rn > 0) {
							myCoName = myCoName.Substring(0,rn);
						} else if (rn == 0){
							myCoName = mySymbol;
						} 
						// Only the first "&amp;" is turned into '&', and only when it is not at
						// position 0. For example, "AT&amp;T" becomes "AT&T".
						int ndx = myCoName.IndexOf(pattern); 
						if (ndx > 0){ 
							int st = ndx+pattLength;
							int end = myCoName.Length;  
							myCoName = myCoName.Substring(0,ndx) + '&' +  myCoName.Substring(st, end-st);
						}
					
						symCo sCo = new symCo (myCoName, mySymbol);

						// IndexOf uses symCo.Equals, so when a symbol is already listed, its first
						// name stays and the new pair is dropped.
						if (myHlList.IndexOf(sCo) < 0) {
							myHlList.Add (sCo);
						}
					}
				}
				endIndex = endIndex+1;
			}
		}
	}
}
