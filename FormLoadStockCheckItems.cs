/*
 * Runs one stock-check screen on a handheld terminal: the user scans a location, then a goods
 * code, then enters an amount, and each count is sent to a stored procedure. Enter is routed by
 * which control has focus, so the keyboard moves the user through location, goods and amount in
 * that order, and the Load button does the same final step. Between steps the form keeps the
 * current location and goods ID in fields: the location is null and the goods ID is -1 when
 * nothing valid is loaded, and insertItem writes nothing until both are set. A lock check box
 * keeps the location across saves, so only goods and amounts need rescanning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using System.Data.SqlClient;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
  public class FormLoadStockCheckItems : Form
  {
    #region Declarations
    #region components

    private System.ComponentModel.IContainer components;

    #endregion components

    #region controls
    private System.Windows.Forms.TextBox textBoxItem;
    private System.Windows.Forms.TextBox textBoxLoc;
    private System.Windows.Forms.Button buttonBack;
    private System.Windows.Forms.Button buttonTransfer;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.NumericUpDown numericUpDownMnozstvi;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox textBoxEAN;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelHeader;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.CheckBox checkBoxLocationLock;
    #endregion controls
    #region Fields
    /// <summary>
    /// Stock check whose items are being counted; LoadLocation uses it to decide which locations it
    /// accepts, and it is passed to the stored procedure.
    /// </summary>
    int _stockCheckID;
    /// <summary>
    /// Location accepted by LoadLocation, with its database ID filled in; null until one is loaded,
    /// and null again after a failed load or after a save with the lock off.
    /// </summary>
    Location _actLocation = null;
    /// <summary>
    /// Database ID of the scanned goods, or -1 when none is loaded; insertItem checks for -1 before
    /// saving.
    /// </summary>
    int _actSkzID;
    /// <summary>
    /// Set only when the lock box is ticked and a location is actually loaded; ResetForm reads it
    /// to decide whether to keep the location.
    /// </summary>
    private bool _lockedLocation;
    #endregion Fields

    #endregion Declarations

    /// <summary> 
    /// Uvolnění všechny použité prostředky.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    
    /// <summary> 
    /// Vyžadována metoda pro podporu Návrháře - neupravovat 
    /// obsah této metody v editoru kódu.
    /// </summary>
    private void InitializeComponent()
    {
      textBoxItem = new TextBox();
      textBoxLoc = new TextBox();
      buttonBack = new Button();
      buttonTransfer = new Button();
      label2 = new Label();
      labelStatus = new Label();
      panel1 = new Panel();
      checkBoxLocationLock = new CheckBox();
      checkBox1 = new CheckBox();
      numericUpDownMnozstvi = new AmountUpDown(); // keeps a typed amount under Mono (see AmountUpDown)
      label3 = new Label();
      textBoxEAN = new TextBox();
      label1 = new Label();
      labelHeader = new Label();
      panel1.SuspendLayout();
      SuspendLayout();
            
      textBoxItem.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      textBoxItem.Font = new Font("Tahoma", 12, FontStyle.Bold);
      textBoxItem.Location = new Point(2, 166);
      textBoxItem.Multiline = true;
      textBoxItem.Name = "textBoxItem";
      textBoxItem.ReadOnly = true;
      textBoxItem.Size = new Size(232, 73);
      textBoxItem.TabIndex = 18;
      textBoxLoc.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      textBoxLoc.Font = new Font("Tahoma", 12, FontStyle.Regular);
      textBoxLoc.Location = new Point(70, 3);
      textBoxLoc.Name = "textBoxLoc";
      textBoxLoc.Size = new Size(158, 26);
      textBoxLoc.TabIndex = 22;
      buttonBack.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
      buttonBack.Font = new Font("Tahoma", 12, FontStyle.Regular);
      buttonBack.Location = new Point(2, 242);
      buttonBack.Name = "buttonBack";
      buttonBack.Size = new Size(64, 32);
      buttonBack.TabIndex = 39;
      buttonBack.Text = "Zpět";
      buttonBack.Click += new EventHandler(buttonBack_Click);
      buttonTransfer.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
      buttonTransfer.Font = new Font("Tahoma", 12, FontStyle.Regular);
      buttonTransfer.Location = new Point(168, 242);
      buttonTransfer.Name = "buttonTransfer";
      buttonTransfer.Size = new Size(66, 32);
      buttonTransfer.TabIndex = 38;
      buttonTransfer.Text = "Načíst";
      buttonTransfer.Click += new EventHandler(buttonTransfer_Click);
      label2.Font = new Font("Tahoma", 12, FontStyle.Bold);
      label2.Location = new Point(3, 8);
      label2.Name = "label2";
      label2.Size = new Size(71, 18);
      label2.Text = "Lokace";
      labelStatus.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      labelStatus.BackColor = Color.Black;
      labelStatus.ForeColor = Color.White;
      labelStatus.Location = new Point(-1, 277);
      labelStatus.Name = "labelStatus";
      labelStatus.Size = new Size(240, 18);
      labelStatus.TextAlign = ContentAlignment.TopCenter;
      panel1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      panel1.Controls.Add(checkBoxLocationLock);
      panel1.Controls.Add(checkBox1);
      panel1.Controls.Add(textBoxLoc);
      panel1.Controls.Add(label2);
      panel1.Controls.Add(numericUpDownMnozstvi);
      panel1.Controls.Add(label3);
      panel1.Controls.Add(textBoxEAN);
      panel1.Controls.Add(label1);
      panel1.Location = new Point(2, 28);
      panel1.Name = "panel1";
      panel1.Size = new Size(232, 136);
      checkBoxLocationLock.Font = new Font("Tahoma", 12, FontStyle.Bold);
      checkBoxLocationLock.Location = new Point(3, 112);
      checkBoxLocationLock.Name = "checkBoxLocationLock";
      checkBoxLocationLock.Size = new Size(192, 20);
      checkBoxLocationLock.TabIndex = 36;
      checkBoxLocationLock.Text = "Uzamknout lokaci";
      // CheckedChanged: Mono raises CheckStateChanged only when CheckState is set, not Checked.
      checkBoxLocationLock.CheckedChanged += new EventHandler(checkBoxLocationLock_CheckStateChanged);
      checkBox1.Font = new Font("Tahoma", 12, FontStyle.Bold);
      checkBox1.Location = new Point(3, 90);
      checkBox1.Name = "checkBox1";
      checkBox1.Size = new Size(192, 20);
      checkBox1.TabIndex = 32;
      checkBox1.Text = "Vynulovat množství";
      numericUpDownMnozstvi.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      numericUpDownMnozstvi.Font = new Font("Tahoma", 12, FontStyle.Regular);
      numericUpDownMnozstvi.Location = new Point(127, 60);
      numericUpDownMnozstvi.Maximum = new Decimal(new int[] { 1000000, 0, 0, 0});
      numericUpDownMnozstvi.Name = "numericUpDownMnozstvi";
      numericUpDownMnozstvi.Size = new Size(100, 27);
      numericUpDownMnozstvi.TabIndex = 15;
      numericUpDownMnozstvi.Value = new Decimal(new int[] { 1, 0, 0, 0});
      label3.Font = new Font("Tahoma", 12, FontStyle.Bold);
      label3.Location = new Point(3, 60);
      label3.Name = "label3";
      label3.Size = new Size(92, 20);
      label3.Text = "Množství";
      textBoxEAN.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      textBoxEAN.Font = new Font("Tahoma", 12, FontStyle.Regular);
      textBoxEAN.Location = new Point(85, 31);
      textBoxEAN.Name = "textBoxEAN";
      textBoxEAN.Size = new Size(143, 26);
      textBoxEAN.TabIndex = 0;
      label1.Font = new Font("Tahoma", 12, FontStyle.Bold);
      label1.Location = new Point(3, 34);
      label1.Name = "label1";
      label1.Size = new Size(81, 18);
      label1.Text = "EAN/Kód";
      labelHeader.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      labelHeader.BackColor = Color.Black;
      labelHeader.Font = new Font("Tahoma", 15F, FontStyle.Regular);
      labelHeader.ForeColor = Color.White;
      labelHeader.Location = new Point(-1, 0);
      labelHeader.Name = "labelHeader";
      labelHeader.Size = new Size(240, 25);
      labelHeader.Text = "Inventura";
      labelHeader.TextAlign = ContentAlignment.TopCenter;
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      AutoScroll = true;
      BackColor = SystemColors.AppWorkspace;
      ClientSize = new Size(238, 295);
      Controls.Add(textBoxItem);
      Controls.Add(buttonBack);
      Controls.Add(buttonTransfer);
      Controls.Add(labelStatus);
      Controls.Add(panel1);
      Controls.Add(labelHeader);
      FormBorderStyle = FormBorderStyle.None;
      KeyPreview = true;
      Name = "FormLoadStockCheckItems";
      Text = "WMS";
      Load += new EventHandler(FormLoadStockCheckItems_Load);
      panel1.ResumeLayout(false);
      ResumeLayout(false);
    }
    #endregion Component Designer generated code


    #region Constructor
    /// <summary>
    /// stockCheckNumber is only shown in the header, while stockCheckID is what the queries and the
    /// save use.
    /// </summary>
    public FormLoadStockCheckItems(int stockCheckID, string stockCheckNumber)
    {
      InitializeComponent();

      this._stockCheckID = stockCheckID;
      // -1 marks that no goods are loaded yet.
      this._actSkzID = -1;

      labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
      labelHeader.Text = "Inventura: č. " + stockCheckNumber;

      // KeyPreview is turned on in InitializeComponent, so this handler sees keys before the
      // focused text box or amount control does.
      this.KeyDown += new KeyEventHandler(LoadStockCheckItems_KeyDown);
    }
    /// <summary>
    /// Key press on document
    /// </summary>
    private void LoadStockCheckItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        this.end();
        return;
      }

      // Enter acts on whichever input has focus, so the Enter after each scan moves to the next
      // step; with focus on a button, for example, Enter is not handled here.
      if (e.KeyCode == Keys.Enter)
      {
        if (textBoxLoc.Focused == true){
          this.loadActLocation();
          return;
        }

        if (textBoxEAN.Focused == true){
          this.LoadSkz();
          return;
        }

        // Enter on the zeroing check box also saves, so the user can tick it and confirm without
        // going back to the amount.
        if ((numericUpDownMnozstvi.Focused == true)
          || (checkBox1.Focused == true))
        {
          this.insertItem();
          return;
        }
      }
    }
    #endregion Constructor
    #region Method
    private void loadActLocation()
    {
      // An empty box only shows a warning and leaves the current location as it was.
      if (String.IsNullOrEmpty(textBoxLoc.Text) == false)
      {
        // A failed lookup stores null here, so a previously loaded location is dropped and goods
        // scans are refused until a valid one is read.
        _actLocation = LoadLocation(textBoxLoc.Text);
        if (_actLocation == null)
        {
          textBoxLoc.Focus();
          textBoxLoc.SelectAll();
          return;
        }
        else
        {
          textBoxEAN.Focus();
          textBoxEAN.SelectAll();
        }
      }
      else
        MessageBox.Show("Zadejte lokaci!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Returns the location only when its parts match a location assigned to this stock check. It
    /// returns null on an empty code, on no match or on any exception, and shows a message in the
    /// last two cases.
    /// </summary>
    private Location LoadLocation(string code)
    {
      if (!String.IsNullOrEmpty(code))
      {
        try
        {
          // The Location constructor supplies hall, aisle, rack, floor and window; because it runs
          // inside the try, an exception from it or from the query ends in the catch below.
          Location loc = new Location(code);
          DataTable dt = DatabaseClient.ExecuteQuery(@"SELECT Locations.ID, Locations.ToExpedition, Locations.ToReceipt, Locations.Blocked 
                                                                        FROM CYBEREL_WMS.dbo.Locations 
                                                                        INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall 
                                                                        INNER JOIN CYBEREL_WMS.dbo.StockCheckLocations On StockCheckLocations.RefLocation = Locations.ID
                                                                        WHERE StockCheckLocations.RefStockCheck = @ID AND Halls.ShortCut = @Hall AND Locations.Aisle = @Aisle AND Locations.Rack = @Rack AND Locations.Floor = @Floor AND Locations.Window = @Window",
                                                                        new SQLParameter("@ID", this._stockCheckID),
                                                                        new SQLParameter("@Hall", loc.Hall),
                                                                        new SQLParameter("@Aisle", loc.Aisle),
                                                                        new SQLParameter("@Rack", loc.Rack),
                                                                        new SQLParameter("@Floor", loc.Floor),
                                                                        new SQLParameter("@Window", loc.Window))
                                                                        .Tables[0];
          // Only the first row is used; because the join goes through StockCheckLocations, a
          // location outside this stock check returns no rows.
          if (dt != null && dt.Rows.Count > 0)
          {
            loc.ID = Convert.ToInt32(dt.Rows[0]["ID"]);
            loc.ToExpedition = Convert.ToBoolean(dt.Rows[0]["ToExpedition"]);
            loc.ToReceipt = Convert.ToBoolean(dt.Rows[0]["ToReceipt"]);
            loc.Blocked = Convert.ToBoolean(dt.Rows[0]["Blocked"]);
            SoundHelper.PlayOK();
            return loc;
          }
          else
          {
            MessageBox.Show("Inventura neobsahuje načtenou lokaci!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
          }
        }
        catch (Exception e)
        {
          MessageBox.Show(e.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return null;
        }
      }
      else
      {
        return null;
      }
    }

    private void LoadSkz()
    {
      if (!String.IsNullOrEmpty(textBoxEAN.Text))
      {
        if (_actLocation == null)
        {
          MessageBox.Show("Není načtená lokace!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          textBoxLoc.Focus();
          textBoxLoc.SelectAll();
          return;
        }

        try
        {
          GoodsCode code = new GoodsCode(textBoxEAN.Text);
          DataTable dt;
          // Without a configured store the goods are searched across all stores, and with one only
          // rows whose RefSklad matches are searched; either way the main EAN or any alternative
          // EAN in SkzNC can match.
          if (ConfigHelper.Configuration.Store == null)
            dt = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev FROM SKz WHERE (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = Skz.ID AND SkzNC.EAN = @EAN))",
                                                            new SQLParameter("@EAN", code.EAN)).Tables[0];
          else
            dt = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev FROM SKz WHERE (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = Skz.ID AND SkzNC.EAN = @EAN)) AND RefSklad = @Sklad",
                                                            new SQLParameter("@EAN", code.EAN),
                                                            new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];

          // If no EAN matches, the scanned value is tried as the goods' own code (IDS), with the
          // same store filter.
          if (dt == null || dt.Rows.Count < 1)
          {
            if (ConfigHelper.Configuration.Store == null)
              dt = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev FROM SKz WHERE Skz.IDS = @EAN",
                                                              new SQLParameter("@EAN", code.EAN)).Tables[0];
            else
              dt = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev FROM SKz WHERE Skz.IDS = @EAN AND RefSklad = @Sklad",
                                                              new SQLParameter("@EAN", code.EAN),
                                                              new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
          }

          if (dt != null && dt.Rows.Count > 0)
          {
            // With several matches, the first row is used.
            this._actSkzID = Convert.ToInt32(dt.Rows[0]["SkzID"]);
            loadItemToTextBox(dt);
            SoundHelper.PlayOK();
            numericUpDownMnozstvi.Focus();
            // On Windows CE the amount text is selected so that a typed number replaces the
            // current value.
            if (System.Environment.OSVersion.Platform.ToString() == PlatformID.WinCE.ToString())
            {
              FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
            }
          }
          else
          {
            // Clearing the ID on failure stops insertItem from saving against goods from an
            // earlier scan.
            this._actSkzID = -1;
            MessageBox.Show("Zásoba nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            textBoxEAN.Focus();
            textBoxEAN.SelectAll();
          }
        }
        catch (Exception e)
        {
          // Same reset as for no match, so an error never leaves the previous goods selected.
          this._actSkzID = -1;
          MessageBox.Show(e.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      else
      {
        MessageBox.Show("Musíte zadat EAN zásoby!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        textBoxEAN.Focus();
      }
    }

    /// <summary>
    /// Saves one count for the current location and goods, and then prepares the form for the next
    /// scan.
    /// </summary>
    private void insertItem()
    {
      if (_actLocation == null)
      {
        MessageBox.Show("Načtěte lokaci!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        textBoxLoc.Focus();
        textBoxLoc.SelectAll();
        return;
      }

      if (_actSkzID == -1)
      {
        MessageBox.Show("Načtěte zásobu!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        textBoxEAN.Focus();
        textBoxEAN.SelectAll();
        return;
      }

      // Maximum is 1,000,000, so the question appears only when the amount is at that cap; No is
      // the default button, so a stray Enter cancels and returns to the amount.
      if ((this.numericUpDownMnozstvi.Value >= this.numericUpDownMnozstvi.Maximum)
        && (MessageBox.Show("Chcete opravdu načíst " + this.numericUpDownMnozstvi.Value + " ks?", "Upozornění", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No))
      {
        this.numericUpDownMnozstvi.Focus();
        if (System.Environment.OSVersion.Platform.ToString() == PlatformID.WinCE.ToString())
        {
          FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
        }
        return;
      }

      try
      {
        // Send to SP
        SQLParameter[] parameters = new SQLParameter[7];
        parameters[0] = new SQLParameter();
        parameters[0].Name = "LocationID";
        parameters[0].Value = this._actLocation.ID;
        parameters[1] = new SQLParameter();
        parameters[1].Name = "SKzID";
        parameters[1].Value = this._actSkzID;
        parameters[2] = new SQLParameter();
        parameters[2].Name = "Amount";
        parameters[2].Value = this.numericUpDownMnozstvi.Value;
        parameters[3] = new SQLParameter();
        parameters[3].Name = "DeleteAmount";
        // DeleteAmount carries the state of checkBox1, whose label asks to zero the quantity; how
        // it is applied is left to PROC_InsertStockCheckItemToWMS.
        parameters[3].Value = this.checkBox1.Checked;
        parameters[4] = new SQLParameter();
        parameters[4].Name = "@user";
        parameters[4].Value = UserObject.Instance.ID;
        parameters[5] = new SQLParameter();
        parameters[5].Name = "@terminal";
        parameters[5].Value = UserObject.Instance.Terminal;
        parameters[6] = new SQLParameter();
        parameters[6].Name = "@StockCheckID";
        parameters[6].Value = this._stockCheckID;

        DatabaseClient.ExecuteNonQuery("EXEC PROC_InsertStockCheckItemToWMS @StockCheckID, @LocationID, @SKzID, @Amount, @DeleteAmount, @user, @terminal", parameters);

        // Reached only when the procedure call returns without an exception; on failure the inputs
        // stay as they are, so the user can retry.
        this.ResetForm();        
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Amount goes back to 1, the zeroing box is unticked and the goods are cleared; the location
    /// stays only while the lock is on.
    /// </summary>
    private void ResetForm()
    {
      this.numericUpDownMnozstvi.Value = 1;
      this.textBoxEAN.Text = String.Empty;
      this.textBoxItem.Text = String.Empty;
      this._actSkzID = -1;
      this.checkBox1.Checked = false;
      // With the lock on, the location box stays disabled and focus goes straight to the goods
      // code.
      if (_lockedLocation)
      {
        this.textBoxEAN.Focus();
      }
      else
      {
        this._actLocation = null;
        this.textBoxLoc.Text = String.Empty;
        this.textBoxLoc.Focus();
      }
      
    }
    #endregion Method
    #region Event handlers
    private void buttonOKLoc_Click(object sender, System.EventArgs e)
    {
      // Same step as Enter in the location box.
      this.loadActLocation();
    }

    private void closeBtn_Click(object sender, System.EventArgs e)
    {
      this.end();
    }

    private void buttonLoad_Click(object sender, System.EventArgs e)
    {
      // Same step as Enter on the amount.
      this.insertItem();
    }

    private void buttonOKEAN_Click(object sender, System.EventArgs e)
    {
      // Same step as Enter in the goods box.
      this.LoadSkz();
    }

    /// <summary>
    /// Escape, the back button and closeBtn_Click all close the form through here.
    /// </summary>
    private void end()
    {
      this.Close();
    }

    /// <summary>
    /// Vloží textové informace o položce do příslušného textBoxu.
    /// </summary>
    private void loadItemToTextBox(DataTable items)
    {
      // Reads IDS and Nazev from the first row, so the table must have at least one row, which
      // LoadSkz checks before calling.
      this.textBoxItem.Text = "Kód: " + items.Rows[0]["IDS"].ToString() + "\r\n"
        + items.Rows[0]["Nazev"].ToString() + "\r\n";
    }

    #endregion Event handler

    private void FormLoadStockCheckItems_Load(object sender, EventArgs e)
    {
      // The lock starts from the AmountLockOn setting. Setting it here raises the
      // CheckedChanged handler. No location is loaded yet at this point, so the handler asks
      // for one and unticks the box.
      this.checkBoxLocationLock.Checked = ConfigHelper.Configuration.AmountLockOn;
      FormsHelpers.SetFullScreen(this);
      // Focus starts on the location box because every later step needs a loaded location.
      this.textBoxLoc.Focus();
    }

    private void buttonTransfer_Click(object sender, EventArgs e)
    {
      insertItem();
    }

    private void buttonBack_Click(object sender, EventArgs e)
    {
      this.end();
    }

    /// <summary>
    /// Ticking the box tries to load a location from the location box if none is held. The lock
    /// takes effect only once a location is loaded; otherwise the box is unticked again.
    /// </summary>
    private void checkBoxLocationLock_CheckStateChanged(object sender, EventArgs e)
    {
      if (checkBoxLocationLock.Checked == true)
      {
        if (_actLocation == null)
        {
          // If the location box is empty, this shows the "enter a location" warning and leaves
          // _actLocation null.
          this.loadActLocation();          
        }
        if (_actLocation != null)
        {
          // Disabling the location box prevents edits to the locked location, and ResetForm keeps
          // _actLocation while _lockedLocation is true.
          this.textBoxLoc.Enabled = false;
          this._lockedLocation = true;
          this.textBoxEAN.Focus();
          this.textBoxEAN.SelectAll();
        }
        else
        {
          // Unticking here raises CheckedChanged again, which runs the else branch below and sets
          // the same unlocked state.
          this.checkBoxLocationLock.Checked = false;
          this._lockedLocation = false;
          this.textBoxLoc.Enabled = true;
          this.textBoxLoc.Focus();
          this.textBoxLoc.SelectAll();
        }
      }
      else
      {
        // Unlocking keeps any loaded location, but the next save clears it because ResetForm then
        // sees the lock off.
        this._lockedLocation = false;
        this.textBoxLoc.Enabled = true;
        this.textBoxLoc.Focus();
        this.textBoxLoc.SelectAll();
      }
    }
    
  }
}
