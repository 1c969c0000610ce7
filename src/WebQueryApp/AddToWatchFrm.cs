/*
 * Dialog code whose OK handler checks the ticker and both price texts, then updates the shared
 * StockQuery lists in place. The caller reads sq.noAdd and those lists after the modal dialog
 * closes. The two-argument constructor runs the one-argument one first, so the text boxes exist
 * before it fills them.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace WebQueryApp
{
	/// <summary>
	/// Puts a ticker on the watchlist with its buy and sell prices. Given a stock, its ticker is
	/// fixed and its prices are shown. OK marks the Stock in sq.symbolArr (a new ticker is added
	/// there with an empty name, which the refresh thread fills) as a line of WatchList.txt does,
	/// and appends the ticker to sq.watchListArr. Cancel, or an empty ticker, sets sq.noAdd.
	/// </summary>
	public class AddToWatchFrm : System.Windows.Forms.Form
	{
		private StockQuery sq;
		private System.Windows.Forms.Label tickerLabel;
		private System.Windows.Forms.Label buyLabel;
		private System.Windows.Forms.Label sellLabel;
		private System.Windows.Forms.TextBox tickerBox;
		private System.Windows.Forms.TextBox buyPriceBox;
		private System.Windows.Forms.TextBox sellPriceBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		public AddToWatchFrm(StockQuery stq)
		{
			sq = stq;
			InitializeComponent();
		}

		public AddToWatchFrm(Stock stock, StockQuery stq) : this(stq)
		{
			tickerBox.Text = stock.TickerSymbol;
			tickerBox.ReadOnly = true;
			buyPriceBox.Text = stock.BuyPrice.ToString();
			sellPriceBox.Text = stock.SellPrice.ToString();
		}

		private void InitializeComponent()
		{
			this.tickerLabel = new System.Windows.Forms.Label();
			this.buyLabel = new System.Windows.Forms.Label();
			this.sellLabel = new System.Windows.Forms.Label();
			this.tickerBox = new System.Windows.Forms.TextBox();
			this.buyPriceBox = new System.Windows.Forms.TextBox();
			this.sellPriceBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tickerLabel
			// 
			this.tickerLabel.Location = new System.Drawing.Point(12, 15);
			this.tickerLabel.Name = "tickerLabel";
			this.tickerLabel.Size = new System.Drawing.Size(80, 20);
			this.tickerLabel.Text = "Ticker:";
			// 
			// buyLabel
			// 
			this.buyLabel.Location = new System.Drawing.Point(12, 45);
			this.buyLabel.Name = "buyLabel";
			this.buyLabel.Size = new System.Drawing.Size(80, 20);
			this.buyLabel.Text = "Buy Price:";
			// 
			// sellLabel
			// 
			this.sellLabel.Location = new System.Drawing.Point(12, 75);
			this.sellLabel.Name = "sellLabel";
			this.sellLabel.Size = new System.Drawing.Size(80, 20);
			this.sellLabel.Text = "Sell Price:";
			// 
			// tickerBox
			// 
			this.tickerBox.Location = new System.Drawing.Point(98, 12);
			this.tickerBox.Name = "tickerBox";
			this.tickerBox.Size = new System.Drawing.Size(80, 20);
			// 
			// buyPriceBox
			// 
			this.buyPriceBox.Location = new System.Drawing.Point(98, 42);
			this.buyPriceBox.Name = "buyPriceBox";
			this.buyPriceBox.Size = new System.Drawing.Size(80, 20);
			// 
			// sellPriceBox
			// 
			this.sellPriceBox.Location = new System.Drawing.Point(98, 72);
			this.sellPriceBox.Name = "sellPriceBox";
			this.sellPriceBox.Size = new System.Drawing.Size(80, 20);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(12, 106);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(103, 106);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// AddToWatchFrm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(192, 141);
			this.Controls.Add(this.tickerLabel);
			this.Controls.Add(this.buyLabel);
			this.Controls.Add(this.sellLabel);
			this.Controls.Add(this.tickerBox);
			this.Controls.Add(this.buyPriceBox);
			this.Controls.Add(this.sellPriceBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AddToWatchFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add to Watchlist";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			string ticker = tickerBox.Text.Trim();
			if (ticker.Length == 0)
			{
				cancelButton_Click(sender, e);
				return;
			}
			string buyStr = buyPriceBox.Text.Trim();
			string sellStr = sellPriceBox.Text.Trim();
			// Both prices are checked before symbolArr is touched, so invalid text changes
			// nothing, and returning without Close keeps the dialog open for correction.
			// validateData takes the strings by ref, so the text parsed below is whatever it
			// leaves.
			if (sq.validateData(ref buyStr) == false || sq.validateData(ref sellStr) == false)
			{
				MessageBox.Show("Invalid data. Enter a numerical value.");
				return;
			}

			Stock stock = new Stock(ticker, "");
			// The probe Stock serves only the lookup: an existing entry is reused so its name and
			// figures stay, and only a missing ticker is added with the empty name.
			int i = sq.symbolArr.IndexOf(stock);
			if (i >= 0)
				stock = (Stock)sq.symbolArr[i];
			else
				sq.symbolArr.Add(stock);
			stock.BuyPrice = Convert.ToDouble(buyStr, CultureInfo.InvariantCulture.NumberFormat);
			stock.SellPrice = Convert.ToDouble(sellStr, CultureInfo.InvariantCulture.NumberFormat);
			stock.WatchFlag = true;
			stock.BuyAlert = true;
			stock.SellAlert = true;
			// watchListArr holds ticker strings, and this check keeps a re-added ticker from
			// appearing twice.
			if (sq.watchListArr.IndexOf(ticker) < 0)
				sq.watchListArr.Add(ticker);
			Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			sq.noAdd = true;
			Close();
		}
	}
}
