/*
 * Runs a stock-screening form around a shared StockQuery object. On load it copies the stored
 * fundamental limits into userScreenInfo and the limit text boxes, runs StockQuery.Process, binds
 * the results and the watchlist to the two list boxes, and starts a background thread on
 * sq.recaptureFunds. Editing a limit box updates userScreenInfo when the box is validated. The
 * Screen button stops that thread, copies the limits back into sq, reprocesses, filters by the two
 * check boxes, raises buy or sell alerts for watched tickers and restarts the thread. Blacklist
 * and watchlist actions change sq's lists and the bound lists together, and the blacklist writer
 * opened on load is written and closed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;

using System.IO;
using System.IO.Compression;

using System.Diagnostics;

namespace WebQueryApp
{
	/// <summary>
	/// stockScreenForm contains all the business logic and presentation logic for a 
	/// simple Stock Screening application.
	/// </summary>
	public partial class stockScreenForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Limits being edited on screen; copied into sq only when Screen is clicked, and written
        /// to Fundamental.txt by Dispose.
        /// </summary>
        private userScreenInfo _usi = new userScreenInfo();
       
        /// <summary>
        /// Shared query state: limits, found tickers, symbols, blacklist and watchlist; every
        /// handler reads and changes it in place.
        /// </summary>
        private StockQuery sq;
        private Process myProcess;
        /// <summary>
        /// Bound to listBox1; each refresh builds a new list and rebinds rather than clearing, so
        /// the old binding is dropped whole.
        /// </summary>
        private BindingList<TickerInfo> _tickerInfoList;
        /// <summary>
        /// Bound to watchListBox; must be kept in step with sq.watchListArr by hand, since the two
        /// are separate lists.
        /// </summary>
        private BindingList<string> _watchList;

        /// <summary>
        /// Opened on load by truncating BlackList.txt; Dispose writes sq.blackListArr into it and
        /// closes it, so it must stay open for the form's lifetime.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// Background thread running sq.recaptureFunds; Screen_Click and Dispose abort it if still
        /// alive.
        /// </summary>
        private Thread refreshWorker;

        /// <summary>
        /// Read-only access to the same userScreenInfo instance the validation handlers update.
        /// </summary>
        public userScreenInfo userScreenInfo
        {
          get {return _usi;}
        }
        
	    public stockScreenForm(StockQuery stq)
	    {
		    //
		    // Required for Windows Form Designer support
		    //
		    sq = stq;
		    InitializeComponent();
    
            // These handlers are attached after InitializeComponent because the text boxes exist
            // only from then on.
            returnOnAsstLmt.Validated += new System.EventHandler(this.returnOnAsstLmt_Validated);
            peLmt.Validated += new System.EventHandler(this.peLmt_Validated);
            priceToBkLmt.Validated += new System.EventHandler(this.priceToBkLmt_Validated);
            quickRatioLmt.Validated += new System.EventHandler(this.quickRatioLmt_Validated);
            netMarginLmt.Validated += new System.EventHandler(this.netMarginLmt_Validated);
	    }
	    
	    
        /// <summary>
        /// Parses the edited text once the box has validated; sq.validateData gets the string by
        /// ref and may change it before parsing. Only values above zero are stored, so entering 0
        /// or -2 silently keeps the previous limit, while text that fails validation shows a
        /// message and also keeps it.
        /// </summary>
        private void returnOnAsstLmt_Validated(object sender, System.EventArgs e)
        {
        	string str = returnOnAsstLmt.Text.Trim();
        	if (sq.validateData(ref str) == true)
        	{
        	 // Invariant culture means the decimal point is always a dot: "1.5" parses to 1.5
        	 // whatever the machine's locale.
        	 float fl = (float)Convert.ToDouble(str, CultureInfo.InvariantCulture.NumberFormat);
        		
             if (fl > 0.0f)
             {
                _usi.ReturnOnAsstLmt = fl;
             }
            }
            else 
             MessageBox.Show("Invalid data. Enter a numerical value.");
        }

        /// <summary>
        /// Same rule as the return-on-assets box: validated text above zero replaces the P/E limit,
        /// anything else leaves it unchanged.
        /// </summary>
        private void peLmt_Validated(object sender, System.EventArgs e)
        {
        	string str = peLmt.Text.Trim();
        	if (sq.validateData(ref str) == true)
        	{
        	 float fl = (float)Convert.ToDouble(str, CultureInfo.InvariantCulture.NumberFormat);
        	 if (fl > 0.0f)
        	 {
        	  _usi.PELmt = fl;
        	 }
            }
            else 
             MessageBox.Show("Invalid data. Enter a numerical value.");
        }

        /// <summary>
        /// Same parse-and-keep-positive rule, applied to the price-to-book limit.
        /// </summary>
        private void priceToBkLmt_Validated(object sender, System.EventArgs e)
        {
        	string str = priceToBkLmt.Text.Trim();
        	if (sq.validateData(ref str) == true)
        	{
        	 float fl = (float)Convert.ToDouble(str, CultureInfo.InvariantCulture.NumberFormat);
        	 if (fl > 0.0f)
        	  _usi.PriceToBkLmt = fl;
            }
            else 
             MessageBox.Show("Invalid data. Enter a numerical value.");
        }

        /// <summary>
        /// Same parse-and-keep-positive rule, applied to the quick-ratio limit.
        /// </summary>
        private void quickRatioLmt_Validated(object sender, System.EventArgs e)
        {
        	string str = quickRatioLmt.Text.Trim();
        	if (sq.validateData(ref str) == true)
        	{
        	 float fl = (float)Convert.ToDouble(str, CultureInfo.InvariantCulture.NumberFormat);
        	 if (fl > 0.0f)
        	  _usi.QuickRatioLmt = fl;
            }
            else 
             MessageBox.Show("Invalid data. Enter a numerical value.");
        }

        /// <summary>
        /// Same parse-and-keep-positive rule, applied to the net-margin limit.
        /// </summary>
        private void netMarginLmt_Validated(object sender, System.EventArgs e)
        {
        	string str = netMarginLmt.Text.Trim();
        	if (sq.validateData(ref str) == true)
        	{
        	 float fl = (float)Convert.ToDouble(str, CultureInfo.InvariantCulture.NumberFormat);
        	 if (fl > 0.0f)
        	  _usi.NetMarginLmt = fl;
            }
            else 
             MessageBox.Show("Invalid data. Enter a numerical value.");
        }
        
				

        /// <summary>
        /// Order matters here: limits are copied from sq before Process runs, results are bound
        /// before handlers are attached, and the refresh thread starts last, after the lists are
        /// built.
        /// </summary>
        private void stockScreenForm_Load(object sender, System.EventArgs e)
        {
        	TickerInfo tInfo;
        	
            string fileName = "BlackList.txt";
          	// File.CreateText truncates any existing file; its content is rebuilt from
          	// sq.blackListArr in Dispose.
          	sw = File.CreateText(fileName);

            // Each limit goes sq to _usi to text box, so the screen shows the values Process is
            // about to use.
            _usi.ReturnOnAsstLmt = sq.returnOnAsstLmt;
            returnOnAsstLmt.Text = Convert.ToString(_usi.ReturnOnAsstLmt);
            
            _usi.PELmt = sq.peLmt;
            peLmt.Text = Convert.ToString(_usi.PELmt); 
            
            _usi.PriceToBkLmt = sq.priceToBkLmt;
            priceToBkLmt.Text = Convert.ToString(_usi.PriceToBkLmt);
            
            _usi.QuickRatioLmt = sq.quickRatioLmt;
            quickRatioLmt.Text = Convert.ToString(_usi.QuickRatioLmt);
            
            _usi.NetMarginLmt = sq.netMarginLmt;
            netMarginLmt.Text = Convert.ToString(_usi.NetMarginLmt);
            
            // Set before Process so it treats the state as changed and rebuilds TickerInfoArray.
            sq.updated = true;
            StockQuery.Process(sq);  // run thru stocks found on web with some default values
            
            _tickerInfoList = new BindingList<TickerInfo>();
           for(int i=0; i < sq.TickerInfoArray.Count; i++)
            {
              tInfo = (TickerInfo)sq.TickerInfoArray[i];   // found stocks from "Buying On Weakness" left in appearing on screen since these are available and could be queried at a later time
              _tickerInfoList.Add(tInfo);  
           
              // For a watched ticker the matching Stock is looked up in sq.symbolArr through
              // IndexOf with a probe Stock; flag changes go to the stored instance so it and the
              // TickerInfo agree.
              if (tInfo.WatchFlag == true)
              {
               Stock stock = new Stock(tInfo.TickerSymbol, tInfo.CoName);
               int j = sq.symbolArr.IndexOf(stock);
               stock = (Stock)sq.symbolArr[j];
              
        	   // A zero share price is excluded so a missing quote never counts as reaching the
        	   // buy price. Example: BuyPrice 20, SharePrice 19.5, BuyAlert true gives one
        	   // message, then BuyAlert false and SellAlert true.
        	   if ((tInfo.SharePrice <= tInfo.BuyPrice) && (tInfo.SharePrice != 0) && (tInfo.BuyAlert == true)) 
               {
                string message = tInfo.CoName + " has reached the buy price of " + tInfo.BuyPrice;
                
                MessageBox.Show(message);
                
                tInfo.BuyAlert = false;   // reset for next time buy price or sell price is reached
                stock.BuyAlert = false;
                tInfo.SellAlert = true;
                stock.SellAlert = true;
               }
        	   // Runs right after the buy check in the same pass, so it sees a SellAlert just set
        	   // there. Example: SellPrice 25, SharePrice 26, SellAlert true gives one message and
        	   // re-arms the buy alert.
        	   if ((tInfo.SharePrice >= tInfo.SellPrice) && (tInfo.SellAlert == true))
               {
                string message = tInfo.CoName + " has reached the sell price of " + tInfo.SellPrice;
                
                MessageBox.Show(message);
                
                tInfo.SellAlert = false;   // reset for next time buy price or sell price is reached
                stock.SellAlert = false;
                tInfo.BuyAlert = true;
                stock.BuyAlert = true;
               }
              }
            }
        	// DisplayMember makes the list show only each TickerInfo's TickerSymbol while
        	// SelectedItem stays the whole object.
        	listBox1.DataSource = _tickerInfoList;
        	listBox1.DisplayMember = "TickerSymbol";
        	
        	_watchList = new BindingList<string>();   // populate watchListBox from sq.watchListArr
        	// Copies ticker strings into the bound list; later adds and removes must touch both
        	// lists.
        	for (int i = 0; sq.watchListArr.Count > i; i++)
        	{
        	 _watchList.Add((string)sq.watchListArr[i]);
        	 
        	}
        	watchListBox.DataSource = _watchList;
        	
        	listBox1.SelectedValueChanged += new System.EventHandler(this.listBox1_SelectedValueChanged);
        	listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
        	
        	watchListBox.DoubleClick += new System.EventHandler(this.watchListBox_DoubleClick);
        	watchListBox.SelectedValueChanged += new System.EventHandler(this.watchListBox_SelectedValueChanged);


        	// All detail boxes start empty and the change box white, since nothing is selected
        	// yet.
        	PriceChngBox.BackColor = Color.White;
        	CoNameBox.Text = null;
        	SharePriceBox.Text = null;
            PriceChngBox.Text = null;
            NetMarginBox.Text = null;
            ROABox.Text = null;
            PEBox.Text = null;
            PBBox.Text = null;
            QuickRatioBox.Text = null; 
            YieldBox.Text = null;
        	buyPriceBox.Text = null;
        	sellPriceBox.Text = null;
        	
        	// Clearing selection fires SelectedValueChanged with index -1 or a null item; both
        	// handlers return early in that case.
        	listBox1.ClearSelected();
        	watchListBox.ClearSelected();
           
          // The worker gets sq through recaptureInfo and keeps updating prices in the background
          // after this method returns.
          recaptureInfo rInfo = new recaptureInfo(ref sq);   // now get reference prices for TickerInfo objects and Symbols
          refreshWorker = new Thread(new ParameterizedThreadStart(sq.recaptureFunds));
            refreshWorker.Start(rInfo);
        }
	  	
        /// <summary>
        /// Abort then Join waits for the worker to end before Process rebuilds the same lists it
        /// reads.
        /// </summary>
        private void Screen_Click(object sender, System.EventArgs e)
        {
            if (refreshWorker != null && refreshWorker.IsAlive)
            {
                refreshWorker.Abort();	
                refreshWorker.Join();
            }
        	   
            // Only here do edited limits reach sq; validated edits without a Screen click do not
            // change results.
            sq.returnOnAsstLmt = _usi.ReturnOnAsstLmt;      
            sq.peLmt = _usi.PELmt;
            sq.priceToBkLmt = _usi.PriceToBkLmt;
            sq.quickRatioLmt = _usi.QuickRatioLmt;
            sq.netMarginLmt = _usi.NetMarginLmt;
            
            sq.updated = true;   // added so that _tickerInfoList is always refreshed when "Screen->" button is pressed
            listBox1.Refresh();
            
            StockQuery.Process(sq);
            
            _tickerInfoList = new BindingList<TickerInfo>();
            
            TickerInfo tInfo;
            // Filter by the check boxes: both checked keeps tickers flagged BuyOnWeak and
            // MostActive; only Most Active keeps MostActive; only Buying On Weakness keeps
            // BuyOnWeak; neither keeps all. Alerts below are checked for every ticker, shown or
            // not.
            for(int i=0; i < sq.TickerInfoArray.Count; i++)
            {
             tInfo = (TickerInfo)sq.TickerInfoArray[i];
             if (activeTradeCBox.Checked == true)
             {
              if (buyOnWeakCBox.Checked == true)
              {
               if (tInfo.BuyOnWeak == true && tInfo.MostActive == true)
                _tickerInfoList.Add(tInfo); 
              }
              else if (tInfo.MostActive == true)
               _tickerInfoList.Add(tInfo); 
             }
             else if (buyOnWeakCBox. Checked == false)
              _tickerInfoList.Add(tInfo); 
             else if (tInfo.BuyOnWeak == true)
              _tickerInfoList.Add(tInfo); 
              
             // Same buy and sell alert switching as on load, run on the freshly processed data.
             if (tInfo.WatchFlag == true)
             {
               Stock stock = new Stock(tInfo.TickerSymbol, tInfo.CoName);
               int j = sq.symbolArr.IndexOf(stock);
               stock = (Stock)sq.symbolArr[j];
              
        	   if ((tInfo.SharePrice <= tInfo.BuyPrice) && (tInfo.SharePrice != 0) && (tInfo.BuyAlert == true)) 
               {
                string message = tInfo.CoName + " has reached the buy price of " + tInfo.BuyPrice;
                
                MessageBox.Show(message);
                
                tInfo.BuyAlert = false;   // reset for next time buy price or sell price is reached
                stock.BuyAlert = false;
                tInfo.SellAlert = true;
                stock.SellAlert = true;
               }
        	   if ((tInfo.SharePrice >= tInfo.SellPrice) && (tInfo.SellAlert == true))
               {
                string message = tInfo.CoName + " has reached the sell price of " + tInfo.SellPrice;
                
                MessageBox.Show(message);
                
                tInfo.SellAlert = false;   // reset for next time buy price or sell price is reached
                stock.SellAlert = false;
                tInfo.BuyAlert = true;
                stock.BuyAlert = true;
               }
              }
             
            }
           
        	// Rebinding replaces the previous list; the detail boxes are then cleared, since any
        	// earlier selection no longer applies.
        	listBox1.DataSource = _tickerInfoList;
        	listBox1.DisplayMember = "TickerSymbol";
        	
        	CoNameBox.Text = null;
        	SharePriceBox.Text = null;
            PriceChngBox.Text = null;
            NetMarginBox.Text = null;
            ROABox.Text = null;
            PEBox.Text = null;
            PBBox.Text = null;
            QuickRatioBox.Text = null; 
            YieldBox.Text = null;
        	buyPriceBox.Text = null;
        	sellPriceBox.Text = null;
        	
        	PriceChngBox.BackColor = Color.White;
        	listBox1.ClearSelected();
        	watchListBox.ClearSelected();
           
            // A new worker is started for the new results; the old one was ended at the top of
            // this method.
            recaptureInfo recptr = new recaptureInfo(ref sq);
            refreshWorker = new Thread(new ParameterizedThreadStart(sq.recaptureFunds));
            refreshWorker.Start(recptr);
        }  

        /// <summary>
        /// Opens a quote page for the selected ticker by placing its symbol between a fixed address
        /// prefix and suffix and starting the browser process with it. A malformed address is
        /// caught and ignored.
        /// </summary>
        private void listBox1_DoubleClick(object sender, System.EventArgs e)
        {	
          int index;
          TickerInfo tInfo;
          string baseURL = "http://www.smartmoney.com/quote/";
          string URLSuffix = "/?story=keyStatistics";
          
          TickerInfo selectedItem= (TickerInfo)listBox1.SelectedItem;
          if (selectedItem != null)
          {
            try
            {
          	 // The selected object is found again in sq.TickerInfoArray through IndexOf to read
          	 // its symbol.
          	 index = sq.TickerInfoArray.IndexOf(selectedItem);
          	 tInfo = (TickerInfo)sq.TickerInfoArray[index];
          	 string ts = tInfo.TickerSymbol;
          	
          	 string URL = baseURL + ts + URLSuffix;
          	 myProcess = Process.Start("iexplore.exe", URL);
            }
            catch (System.UriFormatException)
            {}
          }
        }

        /// <summary>
        /// Wired to the box's TextChanged event but empty, so typing has no effect until the box is
        /// validated.
        /// </summary>
        private void returnOnAsstLmt_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Fills the detail boxes from the selected TickerInfo. Returns at once when nothing is
        /// selected, which happens after ClearSelected.
        /// </summary>
        private void listBox1_SelectedValueChanged(object sender, System.EventArgs e)
        {
          if (listBox1.SelectedIndex == -1)
          return;
          
            int index;
            TickerInfo tInfo;
            
            TickerInfo selectedItem= (TickerInfo)listBox1.SelectedItem;
            if (selectedItem != null)
            {
          		index = sq.TickerInfoArray.IndexOf(selectedItem);
          		tInfo = (TickerInfo)sq.TickerInfoArray[index];
          	
          	    CoNameBox.Text = tInfo.CoName.ToString();
                SharePriceBox.Text = tInfo.SharePrice.ToString();
                // Negative change shows red; zero or positive shows green. Example: -1.2 gives red
                // with text " -1.2%".
                if (tInfo.PriceChange < 0)
        	     PriceChngBox.BackColor = Color.Red;
                else
        	     PriceChngBox.BackColor = Color.ForestGreen;
                PriceChngBox.Text = " " + tInfo.PriceChange.ToString() + "%";
                NetMarginBox.Text = tInfo.NetMargin.ToString();
                ROABox.Text = tInfo.ReturnOnAssets.ToString();
                PEBox.Text = tInfo.PEProForma.ToString();
                PBBox.Text = tInfo.PriceToBook.ToString();
                buyPriceBox.Text = tInfo.BuyPrice.ToString();
                sellPriceBox.Text = tInfo.SellPrice.ToString();
                // When the quick ratio is marked not available the box is left blank instead of
                // showing a number.
                if (tInfo.qRatioNA == true)
                 QuickRatioBox.Text = null;
                else 
                 QuickRatioBox.Text = tInfo.QuickRatio.ToString();
                YieldBox.Text = tInfo.Dividends.ToString();
            }
        }

        /// <summary>
        /// Blacklisting removes the ticker everywhere it lives: it is added to the sorted
        /// blacklist, then removed from TickerInfoArray, symbolArr, the bound result list, and both
        /// watchlists if present.
        /// </summary>
        private void blackListToolStripMenuItem_Click_1(object sender, System.EventArgs e)
        {
          int j;
         
          TickerInfo selectedItem= (TickerInfo)listBox1.SelectedItem;
          if (selectedItem != null)
          {	
        	  string ticker = selectedItem.TickerSymbol;
        	  
              sq.blackListArr.Add(ticker);
              // Kept sorted after each add, so the list Dispose writes out is in order.
              sq.blackListArr.Sort();
          
              j = sq.TickerInfoArray.IndexOf(selectedItem);
              sq.TickerInfoArray.RemoveAt(j);
              
        	  sq.RemoveSymbol(sq.symbolArr, ticker);
        	  
              _tickerInfoList.Remove(selectedItem);
           
              // The watchlist holds ticker strings, so membership is tested by symbol, not by
              // TickerInfo.
              if (sq.watchListArr.IndexOf(selectedItem.TickerSymbol) >= 0)
              {
                sq.watchListArr.Remove(selectedItem.TickerSymbol);
                _watchList.Remove(selectedItem.TickerSymbol);
              }
              
              CoNameBox.Text = null;
        	  SharePriceBox.Text = null;
              PriceChngBox.Text = null;
              NetMarginBox.Text = null;
              ROABox.Text = null;
              PEBox.Text = null;
              PBBox.Text = null;
              QuickRatioBox.Text = null; 
              YieldBox.Text = null;
        	  buyPriceBox.Text = null;
              sellPriceBox.Text = null;
              
              PriceChngBox.BackColor = Color.White;
              // Detail boxes are cleared because the shown ticker no longer exists in the lists.
              listBox1.ClearSelected();   // deselect from listBox
          }
        }

        private void aboutStockScreenerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
          MessageBox.Show("Welcome to version 2.0 of Example Software's StockScreener application, written in C# by Alex Sample. This application discovers stock ticker symbols from the Wall Street Journal's \"Buying on Weakness\" and \"Composite Most Active Stocks\" web pages, queries their fundamentals, and then lists those that match your screening criteria. Try double-clicking on a stock ticker in the listbox, and right-clicking (\"Blacklist\" means you don't want to see that stock again). You can also select to see only those stocks listed on the \"Buying on Weakness\" or \"Composite Most Active Stocks\" page. This version adds the capability to watch specific stock tickers and alert you when they reach your buy or sell price. Please email any feedback you have to feedback@stockscreener.example."); 	
        }

        /// <summary>
        /// Settings open as a modal dialog on the same sq object, so changes it makes act on shared
        /// state directly.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
          SettingsFrm sf = new SettingsFrm(sq);
          sf.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the shown list with the same check-box filter Screen_Click uses, over the
        /// existing results without reprocessing.
        /// </summary>
        private void activeTradeCBox_CheckedChanged(object sender, System.EventArgs e)
        {
            listBox1.Refresh();
            _tickerInfoList = new BindingList<TickerInfo>();
            TickerInfo tInfo;
            for(int i=0; i < sq.TickerInfoArray.Count; i++)
            {
             tInfo = (TickerInfo)sq.TickerInfoArray[i];
             if (activeTradeCBox.Checked == true)
             {
              if (buyOnWeakCBox.Checked == true)
              {
               if (tInfo.BuyOnWeak == true && tInfo.MostActive == true)
                _tickerInfoList.Add(tInfo); 
              }
              else if (tInfo.MostActive == true)
               _tickerInfoList.Add(tInfo); 
             }
             else if (buyOnWeakCBox. Checked == false)
              _tickerInfoList.Add(tInfo); 
             else if (tInfo.BuyOnWeak == true)
              _tickerInfoList.Add(tInfo); 
            }
       	    listBox1.DataSource = _tickerInfoList;
           	listBox1.DisplayMember = "TickerSymbol";
        	
        	CoNameBox.Text = null;
        	SharePriceBox.Text = null;
            PriceChngBox.Text = null;
            NetMarginBox.Text = null;
            ROABox.Text = null;
            PEBox.Text = null;
            PBBox.Text = null;
            QuickRatioBox.Text = null; 
            YieldBox.Text = null;
        	buyPriceBox.Text = null;
        	sellPriceBox.Text = null;
        	
        	PriceChngBox.BackColor = Color.White;
        	listBox1.ClearSelected();
        	watchListBox.ClearSelected();
        }

        /// <summary>
        /// Mirror of the Most Active handler: the filter comes out the same for each pair of
        /// check-box states, only the tests are nested the other way.
        /// </summary>
        private void buyOnWeakCBox_CheckedChanged(object sender, System.EventArgs e)
        {
            listBox1.Refresh();
            _tickerInfoList = new BindingList<TickerInfo>();
            TickerInfo tInfo;
            for(int i=0; i < sq.TickerInfoArray.Count; i++)
            {
             tInfo = (TickerInfo)sq.TickerInfoArray[i];
             if (buyOnWeakCBox.Checked == true)
             {
              if (activeTradeCBox.Checked == true)
              {
               if (tInfo.BuyOnWeak == true && tInfo.MostActive == true)
                _tickerInfoList.Add(tInfo); 
              }
              else if (tInfo.BuyOnWeak == true)
               _tickerInfoList.Add(tInfo); 
             }
             else if (activeTradeCBox.Checked == false)
              _tickerInfoList.Add(tInfo); 
             else if (tInfo.MostActive == true)
              _tickerInfoList.Add(tInfo); 
            }
       	    listBox1.DataSource = _tickerInfoList;
           	listBox1.DisplayMember = "TickerSymbol";
        	
        	CoNameBox.Text = null;
        	SharePriceBox.Text = null;
            PriceChngBox.Text = null;
            NetMarginBox.Text = null;
            ROABox.Text = null;
            PEBox.Text = null;
            PBBox.Text = null;
            QuickRatioBox.Text = null; 
            YieldBox.Text = null;
        	buyPriceBox.Text = null;
        	sellPriceBox.Text = null;
        	
        	PriceChngBox.BackColor = Color.White;
        	listBox1.ClearSelected();
        	watchListBox.ClearSelected();
        }

        /// <summary>
        /// noAdd is reset before the dialog; the dialog evidently sets it when nothing is added. If
        /// it stays false, the newest watchlist entry is taken to be the last item of
        /// sq.watchListArr.
        /// </summary>
        private void AddToWatchlist_Click(object sender, System.EventArgs e)   // src = "Add To Watchlist" button
        {
          sq.noAdd = false;
          int i;
          AddToWatchFrm adwFrm = new AddToWatchFrm(sq);
          adwFrm.ShowDialog();
          if (sq.noAdd == false)
          {
           i = sq.watchListArr.Count -1;
           // The duplicate check keeps the bound list from showing a ticker twice when the dialog
           // re-saves one already watched.
           if (_watchList.IndexOf((string)sq.watchListArr[i]) < 0)
           {
            _watchList.Add((string)sq.watchListArr[i]); 
            watchListBox.ClearSelected();
           }
          }
        }

        private void watchlistToolStripMenuItem_Click(object sender, System.EventArgs e)   // src = listBox1
        {
          int i;
          TickerInfo tInfo= (TickerInfo)listBox1.SelectedItem;
          if (tInfo == null)
           return;
          // The stored Stock is found through IndexOf with a probe built from the selected ticker,
          // and that instance is handed to the dialog.
          Stock stk = new Stock(tInfo.TickerSymbol, tInfo.CoName);
      	  i = sq.symbolArr.IndexOf(stk);
      	  Stock stock = (Stock)sq.symbolArr[i];
          
          if (stock != null)
          {
            // As on the button path, the ticker goes into _watchList after the dialog, once it is
            // in sq.watchListArr, and only when it is not already there.
            AddToWatchFrm adwFrm = new AddToWatchFrm(stock, sq);
            adwFrm.ShowDialog();
            if (sq.watchListArr.IndexOf(stock.TickerSymbol) >= 0 && _watchList.IndexOf(stock.TickerSymbol) < 0)
            {
             _watchList.Add(stock.TickerSymbol);
             watchListBox.ClearSelected();
            }
          }
        }

        /// <summary>
        /// Shows details from the stored Stock for the selected watchlist symbol rather than from
        /// TickerInfo, so watched tickers not in the current results still display.
        /// </summary>
        private void watchListBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
           if (watchListBox.SelectedItem == null)
          return;
          
            int i;
            Stock stock;
            string ts;
            
            ts = (string)watchListBox.SelectedItem;
            
            // The probe has an empty company name; the lookup depends on Stock's equality finding
            // the stored entry from the ticker.
            Stock stk = new Stock(ts, "");
          	i = sq.symbolArr.IndexOf(stk);
          	stock = (Stock)sq.symbolArr[i];
          	
            if (stock != null)
            {
          	    CoNameBox.Text = stock.CoName.ToString();
                SharePriceBox.Text = stock.SharePrice.ToString();
                if (stock.PriceChange < 0)
        	     PriceChngBox.BackColor = Color.Red;
                else
        	     PriceChngBox.BackColor = Color.ForestGreen;
                PriceChngBox.Text = " " + stock.PriceChange.ToString() + "%";
                NetMarginBox.Text = stock.NetMargin.ToString();
                ROABox.Text = stock.ReturnOnAssets.ToString();
                PEBox.Text = stock.PEProForma.ToString();
                PBBox.Text = stock.PriceToBook.ToString();
                buyPriceBox.Text = stock.BuyPrice.ToString();
                sellPriceBox.Text = stock.SellPrice.ToString();
                if (stock.QRatioNA == true)
                 QuickRatioBox.Text = null;
                else 
                 QuickRatioBox.Text = stock.QuickRatio.ToString();
                YieldBox.Text = stock.Dividends.ToString();
            }
        }

        /// <summary>
        /// Reopens the watch dialog on the stored Stock for the selected symbol; the watchlists
        /// themselves are left unchanged here.
        /// </summary>
        private void watchListBox_DoubleClick(object sender, System.EventArgs e)
        {
          int i;
          string ts;
          ts = (string)watchListBox.SelectedItem;
          if (ts == null)
           return;
            
          Stock stock = new Stock (ts, "");
      	  i = sq.symbolArr.IndexOf(stock);
      	  stock = (Stock)sq.symbolArr[i];
          
          AddToWatchFrm adwFrm = new AddToWatchFrm(stock, sq);
          adwFrm.ShowDialog();
        }

        /// <summary>
        /// Removes the symbol from both lists, then resets the stored Stock's prices to 0 and its
        /// watch and alert flags to false, so it raises no further alerts and is no longer marked
        /// as watched.
        /// </summary>
        private void removeFromWatchlistToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
          if (watchListBox.SelectedItem != null) 
          {
           string strng = (string)watchListBox.SelectedItem;
           sq.watchListArr.Remove(strng);
           _watchList.Remove(strng);
           Stock stock = new Stock (strng, "");
       	   int i = sq.symbolArr.IndexOf(stock);
       	   stock = (Stock)sq.symbolArr[i];
       	   stock.BuyPrice = 0;
       	   stock.SellPrice = 0;
       	   stock.WatchFlag = false;
       	   stock.BuyAlert = false;
       	   stock.SellAlert = false;
          }
        }

        private void changeValuesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
         
        }
	}
}
