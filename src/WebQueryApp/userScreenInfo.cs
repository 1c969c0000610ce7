namespace WebQueryApp
{
	/// <summary>
	/// The five screening limits as the user entered them on the main form; Screen-> copies them
	/// into StockQuery and Dispose writes them to Fundamental.txt.
	/// </summary>
	public class userScreenInfo
	{
		private float myReturnOnAsstLmt;
		private float myPELmt;
		private float myPriceToBkLmt;
		private float myQuickRatioLmt;
		private float myNetMarginLmt;

		public float ReturnOnAsstLmt {get{return myReturnOnAsstLmt;} set{myReturnOnAsstLmt=value;}}
		public float PELmt {get{return myPELmt;} set{myPELmt=value;}}
		public float PriceToBkLmt {get{return myPriceToBkLmt;} set{myPriceToBkLmt=value;}}
		public float QuickRatioLmt {get{return myQuickRatioLmt;} set{myQuickRatioLmt=value;}}
		public float NetMarginLmt {get{return myNetMarginLmt;} set{myNetMarginLmt=value;}}
	}
}
