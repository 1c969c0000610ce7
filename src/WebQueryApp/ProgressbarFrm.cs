/*
 * Splits the fundamentals query between this window's BackgroundWorker and sq.worker: Load starts
 * the worker, each of its progress reports moves the bar, and its completion closes the window
 * unless Cancel already has.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WebQueryApp
{
	/// <summary>
	/// Shown by GetSymbols while the fundamentals are fetched. It queries the first half of
	/// sq.symbolArr itself, off the window's thread, while sq.worker queries the second half; when
	/// its half is done it waits for sq.worker and closes. Cancel stops both and sets sq.canceled,
	/// so Main ends without the main window.
	/// </summary>
	public class ProgressbarFrm : System.Windows.Forms.Form
	{
		private StockQuery sq;
		private BackgroundWorker firstHalfWorker;
		private System.Windows.Forms.Label msgLabel;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button cancelButton;

		public ProgressbarFrm(StockQuery stq)
		{
			sq = stq;
			// Publishes this window on the shared StockQuery before any control exists.
			sq.prgbar = this;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.firstHalfWorker = new System.ComponentModel.BackgroundWorker();
			this.msgLabel = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// firstHalfWorker
			// 
			this.firstHalfWorker.WorkerReportsProgress = true;
			this.firstHalfWorker.WorkerSupportsCancellation = true;
			this.firstHalfWorker.DoWork += new DoWorkEventHandler(this.firstHalfWorker_DoWork);
			this.firstHalfWorker.ProgressChanged += new ProgressChangedEventHandler(this.firstHalfWorker_ProgressChanged);
			this.firstHalfWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.firstHalfWorker_RunWorkerCompleted);
			// 
			// msgLabel
			// 
			this.msgLabel.Location = new System.Drawing.Point(12, 12);
			this.msgLabel.Name = "msgLabel";
			this.msgLabel.Size = new System.Drawing.Size(296, 20);
			this.msgLabel.Text = "Querying the fundamentals of " + sq.symbolArr.Count + " stocks...";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 38);
			this.progressBar1.Maximum = sq.symbolArr.Count / 2;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(296, 23);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(122, 70);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// ProgressbarFrm
			// 
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(320, 105);
			this.Controls.Add(this.msgLabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressbarFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StockScreener";
			this.Load += new System.EventHandler(this.ProgressbarFrm_Load);
			this.ResumeLayout(false);
		}

		private void ProgressbarFrm_Load(object sender, System.EventArgs e)
		{
			firstHalfWorker.RunWorkerAsync();
		}

		private void firstHalfWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Count / 2 rounds down, so with 5 stocks this half takes indexes 0 and 1 and the
			// bar's Maximum is 2; cancellation is checked only between stocks.
			for (int i = 0; i < sq.symbolArr.Count / 2 && !firstHalfWorker.CancellationPending; i++)
			{
				sq.moneyQuery((Stock)sq.symbolArr[i], null);
				// Reports a count of stocks done, not a percentage, matching the bar's Maximum.
				firstHalfWorker.ReportProgress(i + 1);
			}
			// The first half is done; the window closes once sq.worker has the second half too.
			sq.worker.Join();
		}

		private void firstHalfWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBar1.Value = e.ProgressPercentage;
		}

		private void firstHalfWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (!sq.canceled)
				Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Set before closing, so that RunWorkerCompleted does not close the window again.
			sq.canceled = true;
			firstHalfWorker.CancelAsync();
			sq.worker.Abort();
			Close();
		}
	}
}
