using System;
using System.Windows.Forms;

namespace WebQueryApp
{
	/// <summary>
	/// Shown at each start of the trial: tells how many starts are left (sq.totalTries, already
	/// counted down by Main). Closing it lets Main go on. ExceedTrailFrm shows its own message in
	/// the same window.
	/// </summary>
	public class Reminder : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label msgLabel;
		private System.Windows.Forms.Button okButton;

		public Reminder(StockQuery stq)
			: this("This is a trial version of StockScreener. You have " + stq.totalTries +
				" starts left.")
		{
		}

		protected Reminder(string message)
		{
			InitializeComponent(message);
		}

		private void InitializeComponent(string message)
		{
			this.msgLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// msgLabel
			// 
			this.msgLabel.Location = new System.Drawing.Point(12, 12);
			this.msgLabel.Name = "msgLabel";
			this.msgLabel.Size = new System.Drawing.Size(296, 48);
			this.msgLabel.Text = message;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(122, 68);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// Reminder
			// 
			this.AcceptButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(320, 103);
			this.Controls.Add(this.msgLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Reminder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StockScreener Trial";
			this.ResumeLayout(false);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
