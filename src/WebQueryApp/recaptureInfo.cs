namespace WebQueryApp
{
	/// <summary>
	/// Hands the StockQuery to the quote refresh thread (StockQuery.recaptureFunds).
	/// </summary>
	public class recaptureInfo
	{
		public StockQuery sq;

		public recaptureInfo(ref StockQuery stq) {
			sq = stq;
		}
	}
}
