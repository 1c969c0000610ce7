using System;
using System.IO;

namespace WebQueryApp
{
    partial class stockScreenForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
        	  StreamWriter fundWriter = null;
        	  string file = "Fundamental.txt";
        	  string text = null;
        	  
        	  File.Delete(file);
          	fundWriter = File.CreateText(file);
          	
          	text =  Convert.ToString(_usi.ReturnOnAsstLmt) + ',' + Convert.ToString(_usi.PELmt) + ',' + Convert.ToString(_usi.PriceToBkLmt) + ',' + Convert.ToString(_usi.QuickRatioLmt) + ',' + Convert.ToString(_usi.NetMarginLmt);
          	fundWriter.WriteLine(text);
          	fundWriter.Close();
          	
        	if (refreshWorker.IsAlive)
            {
                 refreshWorker.Abort();
            }
        	
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
              
            for(int i =0; i <= (sq.blackListArr.Count-1); i++)   //"blacklist.txt" written out to file
             {
              sw.WriteLine(sq.blackListArr[i]);
             }
             
            for(int i =0; i <= (sq.watchListArr.Count-1); i++)
             {
              string ticker = (string)sq.watchListArr[i];
              Stock stk1 = new Stock(ticker, "");
              int j = sq.symbolArr.IndexOf(stk1);
              Stock stk2 = (Stock)sq.symbolArr[j];
              
              sq.watchStream.WriteLine(stk2.TickerSymbol + ',' + stk2.CoName + ',' + stk2.BuyPrice + ',' + stk2.SellPrice);
             }
             sq.watchStream.Close();
            sw.Close();
          
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(stockScreenForm));
        	this.Screen = new System.Windows.Forms.Button();
        	this.netMarginLable = new System.Windows.Forms.Label();
        	this.quickRatioLable = new System.Windows.Forms.Label();
        	this.priceToBkLable = new System.Windows.Forms.Label();
        	this.PELable = new System.Windows.Forms.Label();
        	this.returnOnAsstLable = new System.Windows.Forms.Label();
        	this.label1 = new System.Windows.Forms.Label();
        	this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        	this.returnOnAsstLmt = new System.Windows.Forms.TextBox();
        	this.peLmt = new System.Windows.Forms.TextBox();
        	this.priceToBkLmt = new System.Windows.Forms.TextBox();
        	this.quickRatioLmt = new System.Windows.Forms.TextBox();
        	this.netMarginLmt = new System.Windows.Forms.TextBox();
        	this.listBox1 = new System.Windows.Forms.ListBox();
        	this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        	this.blackListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.watchlistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.label2 = new System.Windows.Forms.Label();
        	this.label3 = new System.Windows.Forms.Label();
        	this.label4 = new System.Windows.Forms.Label();
        	this.label5 = new System.Windows.Forms.Label();
        	this.label6 = new System.Windows.Forms.Label();
        	this.label7 = new System.Windows.Forms.Label();
        	this.NetMarginBox = new System.Windows.Forms.TextBox();
        	this.ROABox = new System.Windows.Forms.TextBox();
        	this.PEBox = new System.Windows.Forms.TextBox();
        	this.PBBox = new System.Windows.Forms.TextBox();
        	this.QuickRatioBox = new System.Windows.Forms.TextBox();
        	this.label8 = new System.Windows.Forms.Label();
        	this.YieldBox = new System.Windows.Forms.TextBox();
        	this.label9 = new System.Windows.Forms.Label();
        	this.SharePriceBox = new System.Windows.Forms.TextBox();
        	this.label10 = new System.Windows.Forms.Label();
        	this.CoNameBox = new System.Windows.Forms.TextBox();
        	this.PriceChngBox = new System.Windows.Forms.TextBox();
        	this.activeTradeCBox = new System.Windows.Forms.CheckBox();
        	this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        	this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.aboutStockScreenerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        	this.buyOnWeakCBox = new System.Windows.Forms.CheckBox();
        	this.label11 = new System.Windows.Forms.Label();
        	this.watchListBox = new System.Windows.Forms.ListBox();
        	this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
        	this.removeFromWatchlistToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        	this.AddToWatchlist = new System.Windows.Forms.Button();
        	this.sellPriceBox = new System.Windows.Forms.TextBox();
        	this.buyPriceBox = new System.Windows.Forms.TextBox();
        	this.label12 = new System.Windows.Forms.Label();
        	this.label13 = new System.Windows.Forms.Label();
        	this.tableLayoutPanel1.SuspendLayout();
        	this.contextMenuStrip1.SuspendLayout();
        	this.menuStrip1.SuspendLayout();
        	this.contextMenuStrip2.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// Screen
        	// 
        	this.Screen.BackColor = System.Drawing.Color.LightSlateGray;
        	this.Screen.FlatAppearance.BorderColor = System.Drawing.Color.White;
        	this.Screen.FlatAppearance.BorderSize = 3;
        	this.Screen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
        	this.Screen.Font = new System.Drawing.Font("MingLiU-ExtB", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.Screen.Location = new System.Drawing.Point(252, 176);
        	this.Screen.Name = "Screen";
        	this.Screen.Size = new System.Drawing.Size(89, 23);
        	this.Screen.TabIndex = 19;
        	this.Screen.Text = "Screen->";
        	this.Screen.UseVisualStyleBackColor = false;
        	this.Screen.Click += new System.EventHandler(this.Screen_Click);
        	// 
        	// netMarginLable
        	// 
        	this.netMarginLable.AutoSize = true;
        	this.netMarginLable.Font = new System.Drawing.Font("MingLiU-ExtB", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.netMarginLable.Location = new System.Drawing.Point(3, 174);
        	this.netMarginLable.Name = "netMarginLable";
        	this.netMarginLable.Size = new System.Drawing.Size(82, 12);
        	this.netMarginLable.TabIndex = 9;
        	this.netMarginLable.Text = "Net Margin:";
        	// 
        	// quickRatioLable
        	// 
        	this.quickRatioLable.AutoSize = true;
        	this.quickRatioLable.Font = new System.Drawing.Font("MingLiU-ExtB", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.quickRatioLable.Location = new System.Drawing.Point(3, 129);
        	this.quickRatioLable.Name = "quickRatioLable";
        	this.quickRatioLable.Size = new System.Drawing.Size(89, 12);
        	this.quickRatioLable.TabIndex = 8;
        	this.quickRatioLable.Text = "Quick Ratio:";
        	// 
        	// priceToBkLable
        	// 
        	this.priceToBkLable.AutoSize = true;
        	this.priceToBkLable.Font = new System.Drawing.Font("MingLiU-ExtB", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.priceToBkLable.Location = new System.Drawing.Point(3, 83);
        	this.priceToBkLable.Name = "priceToBkLable";
        	this.priceToBkLable.Size = new System.Drawing.Size(103, 12);
        	this.priceToBkLable.TabIndex = 12;
        	this.priceToBkLable.Text = "Price To Book:";
        	// 
        	// PELable
        	// 
        	this.PELable.AutoSize = true;
        	this.PELable.Font = new System.Drawing.Font("MingLiU-ExtB", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.PELable.Location = new System.Drawing.Point(3, 35);
        	this.PELable.Name = "PELable";
        	this.PELable.Size = new System.Drawing.Size(117, 12);
        	this.PELable.TabIndex = 11;
        	this.PELable.Text = "P/E (Pro Forma):";
        	// 
        	// returnOnAsstLable
        	// 
        	this.returnOnAsstLable.AutoSize = true;
        	this.returnOnAsstLable.Font = new System.Drawing.Font("MingLiU-ExtB", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.returnOnAsstLable.Location = new System.Drawing.Point(3, 0);
        	this.returnOnAsstLable.Name = "returnOnAsstLable";
        	this.returnOnAsstLable.Size = new System.Drawing.Size(124, 12);
        	this.returnOnAsstLable.TabIndex = 10;
        	this.returnOnAsstLable.Text = "Return On Assets:";
        	// 
        	// label1
        	// 
        	this.label1.AutoSize = true;
        	this.label1.BackColor = System.Drawing.Color.Goldenrod;
        	this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.label1.Font = new System.Drawing.Font("MingLiU-ExtB", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        	this.label1.Location = new System.Drawing.Point(31, 53);
        	this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(233, 15);
        	this.label1.TabIndex = 15;
        	this.label1.Text = "Set Stock Fundamental Limits";
        	this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        	// 
        	// tableLayoutPanel1
        	// 
        	this.tableLayoutPanel1.ColumnCount = 2;
        	this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.51724F));
        	this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.48276F));
        	this.tableLayoutPanel1.Controls.Add(this.PELable, 0, 1);
        	this.tableLayoutPanel1.Controls.Add(this.priceToBkLable, 0, 2);
        	this.tableLayoutPanel1.Controls.Add(this.quickRatioLable, 0, 3);
        	this.tableLayoutPanel1.Controls.Add(this.returnOnAsstLable, 0, 0);
        	this.tableLayoutPanel1.Controls.Add(this.returnOnAsstLmt, 1, 0);
        	this.tableLayoutPanel1.Controls.Add(this.peLmt, 1, 1);
        	this.tableLayoutPanel1.Controls.Add(this.priceToBkLmt, 1, 2);
        	this.tableLayoutPanel1.Controls.Add(this.quickRatioLmt, 1, 3);
        	this.tableLayoutPanel1.Controls.Add(this.netMarginLmt, 1, 4);
        	this.tableLayoutPanel1.Controls.Add(this.netMarginLable, 0, 4);
        	this.tableLayoutPanel1.Location = new System.Drawing.Point(31, 93);
        	this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        	this.tableLayoutPanel1.RowCount = 5;
        	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.16867F));
        	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.83133F));
        	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
        	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
        	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        	this.tableLayoutPanel1.Size = new System.Drawing.Size(203, 210);
        	this.tableLayoutPanel1.TabIndex = 21;
        	// 
        	// returnOnAsstLmt
        	// 
        	this.returnOnAsstLmt.Location = new System.Drawing.Point(136, 3);
        	this.returnOnAsstLmt.Name = "returnOnAsstLmt";
        	this.returnOnAsstLmt.Size = new System.Drawing.Size(64, 20);
        	this.returnOnAsstLmt.TabIndex = 13;
        	this.returnOnAsstLmt.TextChanged += new System.EventHandler(this.returnOnAsstLmt_TextChanged);
        	// 
        	// peLmt
        	// 
        	this.peLmt.Location = new System.Drawing.Point(136, 38);
        	this.peLmt.Name = "peLmt";
        	this.peLmt.Size = new System.Drawing.Size(64, 20);
        	this.peLmt.TabIndex = 14;
        	// 
        	// priceToBkLmt
        	// 
        	this.priceToBkLmt.Location = new System.Drawing.Point(136, 86);
        	this.priceToBkLmt.Name = "priceToBkLmt";
        	this.priceToBkLmt.Size = new System.Drawing.Size(64, 20);
        	this.priceToBkLmt.TabIndex = 15;
        	// 
        	// quickRatioLmt
        	// 
        	this.quickRatioLmt.Location = new System.Drawing.Point(136, 132);
        	this.quickRatioLmt.Name = "quickRatioLmt";
        	this.quickRatioLmt.Size = new System.Drawing.Size(64, 20);
        	this.quickRatioLmt.TabIndex = 16;
        	// 
        	// netMarginLmt
        	// 
        	this.netMarginLmt.Location = new System.Drawing.Point(136, 177);
        	this.netMarginLmt.Name = "netMarginLmt";
        	this.netMarginLmt.Size = new System.Drawing.Size(64, 20);
        	this.netMarginLmt.TabIndex = 17;
        	// 
        	// listBox1
        	// 
        	this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
        	this.listBox1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.listBox1.FormattingEnabled = true;
        	this.listBox1.ItemHeight = 17;
        	this.listBox1.Location = new System.Drawing.Point(405, 78);
        	this.listBox1.Name = "listBox1";
        	this.listBox1.Size = new System.Drawing.Size(62, 225);
        	this.listBox1.TabIndex = 22;
        	this.listBox1.SelectedValueChanged += new System.EventHandler(this.listBox1_SelectedValueChanged);
        	// 
        	// contextMenuStrip1
        	// 
        	this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blackListToolStripMenuItem,
            this.watchlistToolStripMenuItem});
        	this.contextMenuStrip1.Name = "contextMenuStrip1";
        	this.contextMenuStrip1.Size = new System.Drawing.Size(163, 48);
        	// 
        	// blackListToolStripMenuItem
        	// 
        	this.blackListToolStripMenuItem.Name = "blackListToolStripMenuItem";
        	this.blackListToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
        	this.blackListToolStripMenuItem.Text = "Blacklist";
        	this.blackListToolStripMenuItem.Click += new System.EventHandler(this.blackListToolStripMenuItem_Click_1);
        	// 
        	// watchlistToolStripMenuItem
        	// 
        	this.watchlistToolStripMenuItem.Name = "watchlistToolStripMenuItem";
        	this.watchlistToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
        	this.watchlistToolStripMenuItem.Text = "Add to Watchlist";
        	this.watchlistToolStripMenuItem.Click += new System.EventHandler(this.watchlistToolStripMenuItem_Click);
        	// 
        	// label2
        	// 
        	this.label2.AutoSize = true;
        	this.label2.BackColor = System.Drawing.Color.Goldenrod;
        	this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.label2.Font = new System.Drawing.Font("MingLiU-ExtB", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label2.Location = new System.Drawing.Point(370, 53);
        	this.label2.Name = "label2";
        	this.label2.Size = new System.Drawing.Size(113, 15);
        	this.label2.TabIndex = 23;
        	this.label2.Text = "Tickers Found";
        	// 
        	// label3
        	// 
        	this.label3.AutoSize = true;
        	this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label3.Location = new System.Drawing.Point(326, 369);
        	this.label3.Name = "label3";
        	this.label3.Size = new System.Drawing.Size(69, 13);
        	this.label3.TabIndex = 24;
        	this.label3.Text = "Net Margin";
        	// 
        	// label4
        	// 
        	this.label4.AutoSize = true;
        	this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label4.Location = new System.Drawing.Point(27, 369);
        	this.label4.Name = "label4";
        	this.label4.Size = new System.Drawing.Size(33, 13);
        	this.label4.TabIndex = 25;
        	this.label4.Text = "ROA";
        	// 
        	// label5
        	// 
        	this.label5.AutoSize = true;
        	this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label5.Location = new System.Drawing.Point(108, 369);
        	this.label5.Name = "label5";
        	this.label5.Size = new System.Drawing.Size(29, 13);
        	this.label5.TabIndex = 26;
        	this.label5.Text = "P/E";
        	// 
        	// label6
        	// 
        	this.label6.AutoSize = true;
        	this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label6.Location = new System.Drawing.Point(176, 369);
        	this.label6.Name = "label6";
        	this.label6.Size = new System.Drawing.Size(29, 13);
        	this.label6.TabIndex = 27;
        	this.label6.Text = "P/B";
        	// 
        	// label7
        	// 
        	this.label7.AutoSize = true;
        	this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label7.Location = new System.Drawing.Point(238, 369);
        	this.label7.Name = "label7";
        	this.label7.Size = new System.Drawing.Size(74, 13);
        	this.label7.TabIndex = 28;
        	this.label7.Text = "Quick Ratio";
        	// 
        	// NetMarginBox
        	// 
        	this.NetMarginBox.Location = new System.Drawing.Point(334, 390);
        	this.NetMarginBox.Name = "NetMarginBox";
        	this.NetMarginBox.Size = new System.Drawing.Size(44, 20);
        	this.NetMarginBox.TabIndex = 29;
        	// 
        	// ROABox
        	// 
        	this.ROABox.Location = new System.Drawing.Point(30, 390);
        	this.ROABox.Name = "ROABox";
        	this.ROABox.Size = new System.Drawing.Size(40, 20);
        	this.ROABox.TabIndex = 30;
        	// 
        	// PEBox
        	// 
        	this.PEBox.Location = new System.Drawing.Point(108, 390);
        	this.PEBox.Name = "PEBox";
        	this.PEBox.Size = new System.Drawing.Size(40, 20);
        	this.PEBox.TabIndex = 31;
        	// 
        	// PBBox
        	// 
        	this.PBBox.Location = new System.Drawing.Point(179, 390);
        	this.PBBox.Name = "PBBox";
        	this.PBBox.Size = new System.Drawing.Size(40, 20);
        	this.PBBox.TabIndex = 32;
        	// 
        	// QuickRatioBox
        	// 
        	this.QuickRatioBox.Location = new System.Drawing.Point(252, 390);
        	this.QuickRatioBox.Name = "QuickRatioBox";
        	this.QuickRatioBox.Size = new System.Drawing.Size(40, 20);
        	this.QuickRatioBox.TabIndex = 33;
        	// 
        	// label8
        	// 
        	this.label8.AutoSize = true;
        	this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label8.Location = new System.Drawing.Point(420, 369);
        	this.label8.Name = "label8";
        	this.label8.Size = new System.Drawing.Size(35, 13);
        	this.label8.TabIndex = 34;
        	this.label8.Text = "Yield";
        	// 
        	// YieldBox
        	// 
        	this.YieldBox.Location = new System.Drawing.Point(415, 390);
        	this.YieldBox.Name = "YieldBox";
        	this.YieldBox.Size = new System.Drawing.Size(40, 20);
        	this.YieldBox.TabIndex = 35;
        	// 
        	// label9
        	// 
        	this.label9.AutoSize = true;
        	this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label9.Location = new System.Drawing.Point(297, 328);
        	this.label9.Name = "label9";
        	this.label9.Size = new System.Drawing.Size(67, 15);
        	this.label9.TabIndex = 36;
        	this.label9.Text = "Quote($):";
        	// 
        	// SharePriceBox
        	// 
        	this.SharePriceBox.Location = new System.Drawing.Point(370, 329);
        	this.SharePriceBox.Name = "SharePriceBox";
        	this.SharePriceBox.Size = new System.Drawing.Size(44, 20);
        	this.SharePriceBox.TabIndex = 37;
        	// 
        	// label10
        	// 
        	this.label10.AutoSize = true;
        	this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label10.Location = new System.Drawing.Point(10, 331);
        	this.label10.Name = "label10";
        	this.label10.Size = new System.Drawing.Size(62, 13);
        	this.label10.TabIndex = 38;
        	this.label10.Text = "Company:";
        	// 
        	// CoNameBox
        	// 
        	this.CoNameBox.Location = new System.Drawing.Point(78, 328);
        	this.CoNameBox.Name = "CoNameBox";
        	this.CoNameBox.Size = new System.Drawing.Size(194, 20);
        	this.CoNameBox.TabIndex = 39;
        	// 
        	// PriceChngBox
        	// 
        	this.PriceChngBox.BackColor = System.Drawing.Color.White;
        	this.PriceChngBox.ForeColor = System.Drawing.Color.White;
        	this.PriceChngBox.Location = new System.Drawing.Point(426, 329);
        	this.PriceChngBox.Name = "PriceChngBox";
        	this.PriceChngBox.Size = new System.Drawing.Size(50, 20);
        	this.PriceChngBox.TabIndex = 40;
        	// 
        	// activeTradeCBox
        	// 
        	this.activeTradeCBox.AutoSize = true;
        	this.activeTradeCBox.Location = new System.Drawing.Point(259, 227);
        	this.activeTradeCBox.Name = "activeTradeCBox";
        	this.activeTradeCBox.Size = new System.Drawing.Size(82, 17);
        	this.activeTradeCBox.TabIndex = 42;
        	this.activeTradeCBox.Text = "Most Active";
        	this.activeTradeCBox.UseVisualStyleBackColor = true;
        	this.activeTradeCBox.CheckedChanged += new System.EventHandler(this.activeTradeCBox_CheckedChanged);
        	// 
        	// menuStrip1
        	// 
        	this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        	this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.settingsToolStripMenuItem});
        	this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        	this.menuStrip1.Name = "menuStrip1";
        	this.menuStrip1.Size = new System.Drawing.Size(648, 24);
        	this.menuStrip1.TabIndex = 43;
        	this.menuStrip1.Text = "menuStrip1";
        	// 
        	// helpToolStripMenuItem
        	// 
        	this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        	this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutStockScreenerToolStripMenuItem});
        	this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
        	this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
        	this.helpToolStripMenuItem.Text = "Help";
        	// 
        	// aboutStockScreenerToolStripMenuItem
        	// 
        	this.aboutStockScreenerToolStripMenuItem.ForeColor = System.Drawing.Color.MidnightBlue;
        	this.aboutStockScreenerToolStripMenuItem.Name = "aboutStockScreenerToolStripMenuItem";
        	this.aboutStockScreenerToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
        	this.aboutStockScreenerToolStripMenuItem.Text = "About StockScreener";
        	this.aboutStockScreenerToolStripMenuItem.Click += new System.EventHandler(this.aboutStockScreenerToolStripMenuItem_Click);
        	// 
        	// settingsToolStripMenuItem
        	// 
        	this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
        	this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
        	this.settingsToolStripMenuItem.Text = "Settings";
        	this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
        	// 
        	// buyOnWeakCBox
        	// 
        	this.buyOnWeakCBox.AutoSize = true;
        	this.buyOnWeakCBox.Location = new System.Drawing.Point(259, 265);
        	this.buyOnWeakCBox.Name = "buyOnWeakCBox";
        	this.buyOnWeakCBox.Size = new System.Drawing.Size(129, 17);
        	this.buyOnWeakCBox.TabIndex = 44;
        	this.buyOnWeakCBox.Text = "Buying On Weakness";
        	this.buyOnWeakCBox.UseVisualStyleBackColor = true;
        	this.buyOnWeakCBox.CheckedChanged += new System.EventHandler(this.buyOnWeakCBox_CheckedChanged);
        	// 
        	// label11
        	// 
        	this.label11.AutoSize = true;
        	this.label11.BackColor = System.Drawing.Color.Goldenrod;
        	this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.label11.Font = new System.Drawing.Font("MingLiU-ExtB", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label11.Location = new System.Drawing.Point(527, 53);
        	this.label11.Name = "label11";
        	this.label11.Size = new System.Drawing.Size(81, 15);
        	this.label11.TabIndex = 46;
        	this.label11.Text = "Watchlist";
        	// 
        	// watchListBox
        	// 
        	this.watchListBox.ContextMenuStrip = this.contextMenuStrip2;
        	this.watchListBox.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.watchListBox.FormattingEnabled = true;
        	this.watchListBox.ItemHeight = 17;
        	this.watchListBox.Location = new System.Drawing.Point(537, 78);
        	this.watchListBox.Name = "watchListBox";
        	this.watchListBox.Size = new System.Drawing.Size(62, 225);
        	this.watchListBox.Sorted = true;
        	this.watchListBox.TabIndex = 45;
        	this.watchListBox.SelectedValueChanged += new System.EventHandler(this.watchListBox_SelectedValueChanged);
        	// 
        	// contextMenuStrip2
        	// 
        	this.contextMenuStrip2.AllowDrop = true;
        	this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeFromWatchlistToolStripMenuItem1});
        	this.contextMenuStrip2.Name = "contextMenuStrip2";
        	this.contextMenuStrip2.Size = new System.Drawing.Size(199, 48);
        	// 
        	// removeFromWatchlistToolStripMenuItem1
        	// 
        	this.removeFromWatchlistToolStripMenuItem1.Name = "removeFromWatchlistToolStripMenuItem1";
        	this.removeFromWatchlistToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
        	this.removeFromWatchlistToolStripMenuItem1.Text = "Remove from Watchlist";
        	this.removeFromWatchlistToolStripMenuItem1.Click += new System.EventHandler(this.removeFromWatchlistToolStripMenuItem1_Click);
        	// 
        	// AddToWatchlist
        	// 
        	this.AddToWatchlist.Location = new System.Drawing.Point(527, 323);
        	this.AddToWatchlist.Name = "AddToWatchlist";
        	this.AddToWatchlist.Size = new System.Drawing.Size(96, 26);
        	this.AddToWatchlist.TabIndex = 47;
        	this.AddToWatchlist.Text = "Add to Watchlist";
        	this.AddToWatchlist.UseVisualStyleBackColor = true;
        	this.AddToWatchlist.Click += new System.EventHandler(this.AddToWatchlist_Click);
        	// 
        	// sellPriceBox
        	// 
        	this.sellPriceBox.Location = new System.Drawing.Point(568, 390);
        	this.sellPriceBox.Name = "sellPriceBox";
        	this.sellPriceBox.Size = new System.Drawing.Size(40, 20);
        	this.sellPriceBox.TabIndex = 48;
        	// 
        	// buyPriceBox
        	// 
        	this.buyPriceBox.Location = new System.Drawing.Point(494, 390);
        	this.buyPriceBox.Name = "buyPriceBox";
        	this.buyPriceBox.Size = new System.Drawing.Size(40, 20);
        	this.buyPriceBox.TabIndex = 49;
        	// 
        	// label12
        	// 
        	this.label12.AutoSize = true;
        	this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label12.Location = new System.Drawing.Point(482, 369);
        	this.label12.Name = "label12";
        	this.label12.Size = new System.Drawing.Size(61, 13);
        	this.label12.TabIndex = 50;
        	this.label12.Text = "Buy Price";
        	// 
        	// label13
        	// 
        	this.label13.AutoSize = true;
        	this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label13.Location = new System.Drawing.Point(562, 369);
        	this.label13.Name = "label13";
        	this.label13.Size = new System.Drawing.Size(61, 13);
        	this.label13.TabIndex = 51;
        	this.label13.Text = "Sell Price";
        	// 
        	// stockScreenForm
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        	this.BackColor = System.Drawing.Color.PaleGoldenrod;
        	this.ClientSize = new System.Drawing.Size(648, 431);
        	this.Controls.Add(this.label13);
        	this.Controls.Add(this.label12);
        	this.Controls.Add(this.buyPriceBox);
        	this.Controls.Add(this.sellPriceBox);
        	this.Controls.Add(this.label11);
        	this.Controls.Add(this.watchListBox);
        	this.Controls.Add(this.menuStrip1);
        	this.Controls.Add(this.AddToWatchlist);
        	this.Controls.Add(this.buyOnWeakCBox);
        	this.Controls.Add(this.CoNameBox);
        	this.Controls.Add(this.activeTradeCBox);
        	this.Controls.Add(this.PriceChngBox);
        	this.Controls.Add(this.label7);
        	this.Controls.Add(this.YieldBox);
        	this.Controls.Add(this.SharePriceBox);
        	this.Controls.Add(this.label10);
        	this.Controls.Add(this.label8);
        	this.Controls.Add(this.tableLayoutPanel1);
        	this.Controls.Add(this.PEBox);
        	this.Controls.Add(this.ROABox);
        	this.Controls.Add(this.label9);
        	this.Controls.Add(this.PBBox);
        	this.Controls.Add(this.label4);
        	this.Controls.Add(this.QuickRatioBox);
        	this.Controls.Add(this.label6);
        	this.Controls.Add(this.label1);
        	this.Controls.Add(this.NetMarginBox);
        	this.Controls.Add(this.label5);
        	this.Controls.Add(this.Screen);
        	this.Controls.Add(this.label2);
        	this.Controls.Add(this.listBox1);
        	this.Controls.Add(this.label3);
        	this.ForeColor = System.Drawing.Color.MidnightBlue;
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MainMenuStrip = this.menuStrip1;
        	this.Name = "stockScreenForm";
        	this.Text = "Stock Screening Application";
        	this.Load += new System.EventHandler(this.stockScreenForm_Load);
        	this.tableLayoutPanel1.ResumeLayout(false);
        	this.tableLayoutPanel1.PerformLayout();
        	this.contextMenuStrip1.ResumeLayout(false);
        	this.menuStrip1.ResumeLayout(false);
        	this.menuStrip1.PerformLayout();
        	this.contextMenuStrip2.ResumeLayout(false);
        	this.ResumeLayout(false);
        	this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Screen;
        private System.Windows.Forms.Label netMarginLable;
        private System.Windows.Forms.Label quickRatioLable;
        private System.Windows.Forms.Label priceToBkLable;
        private System.Windows.Forms.Label PELable;
        private System.Windows.Forms.Label returnOnAsstLable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox returnOnAsstLmt;
        private System.Windows.Forms.TextBox peLmt;
        private System.Windows.Forms.TextBox priceToBkLmt;
        private System.Windows.Forms.TextBox quickRatioLmt;
        private System.Windows.Forms.TextBox netMarginLmt;
        public System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox NetMarginBox;
        private System.Windows.Forms.TextBox ROABox;
        private System.Windows.Forms.TextBox PEBox;
        private System.Windows.Forms.TextBox PBBox;
        private System.Windows.Forms.TextBox QuickRatioBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox YieldBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox SharePriceBox;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem blackListToolStripMenuItem;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox CoNameBox;
        private System.Windows.Forms.TextBox PriceChngBox;
        private System.Windows.Forms.CheckBox activeTradeCBox;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutStockScreenerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.CheckBox buyOnWeakCBox;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.ListBox watchListBox;
        private System.Windows.Forms.ToolStripMenuItem watchlistToolStripMenuItem;
        private System.Windows.Forms.Button AddToWatchlist;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem removeFromWatchlistToolStripMenuItem1;
        private System.Windows.Forms.TextBox sellPriceBox;
        private System.Windows.Forms.TextBox buyPriceBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
    }
}
