namespace WebQueryApp
{
	/// <summary>
	/// Shown when no trial starts are left. It only tells the user; after it closes Main finds no
	/// licence value and returns without starting the program.
	/// </summary>
	public class ExceedTrailFrm : Reminder
	{
		public ExceedTrailFrm(StockQuery stq)
			: base("The trial period of StockScreener has ended.")
		{
		}
	}
}
