using System;
using System.Globalization;
using System.Windows.Forms;

namespace WebQueryApp
{
	/// <summary>
	/// Settings dialog: edits sq.refreshInterval, the seconds between quote refreshes. The entry
	/// follows the rule of the five limit boxes of the main form.
	/// </summary>
	public class SettingsFrm : System.Windows.Forms.Form
	{
		private StockQuery sq;
		private System.Windows.Forms.Label refreshLabel;
		private System.Windows.Forms.TextBox refreshIntervalBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		public SettingsFrm(StockQuery stq)
		{
			sq = stq;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.refreshLabel = new System.Windows.Forms.Label();
			this.refreshIntervalBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// refreshLabel
			// 
			this.refreshLabel.Location = new System.Drawing.Point(12, 15);
			this.refreshLabel.Name = "refreshLabel";
			this.refreshLabel.Size = new System.Drawing.Size(200, 20);
			this.refreshLabel.Text = "Quote refresh interval (seconds):";
			// 
			// refreshIntervalBox
			// 
			this.refreshIntervalBox.Location = new System.Drawing.Point(218, 12);
			this.refreshIntervalBox.Name = "refreshIntervalBox";
			this.refreshIntervalBox.Size = new System.Drawing.Size(64, 20);
			this.refreshIntervalBox.Text = Convert.ToString(sq.refreshInterval);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(71, 48);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(152, 48);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			// 
			// SettingsFrm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(298, 83);
			this.Controls.Add(this.refreshLabel);
			this.Controls.Add(this.refreshIntervalBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SettingsFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// As the limit boxes: the trimmed text must pass sq.validateData and is parsed with
		/// invariant culture; only a value above zero replaces the interval. Invalid text shows the
		/// message and keeps the dialog open.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			string str = refreshIntervalBox.Text.Trim();
			if (sq.validateData(ref str) == true)
			{
				int secs = (int)Convert.ToDouble(str, CultureInfo.InvariantCulture.NumberFormat);
				if (secs > 0)
					sq.refreshInterval = secs;
				Close();
			}
			else
				MessageBox.Show("Invalid data. Enter a numerical value.");
		}
	}
}
