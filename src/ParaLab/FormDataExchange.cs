/*
 * A modal dialog that picks whether data is exchanged as whole messages or as packages, and for
 * packages sets a header size and a full size. Each size is kept in three places at once: a
 * private field, a TrackBar and a TextBox, and the property setters write all three. The full size
 * caps the header slider's Maximum at the smaller of 1024 and the full size, so changing the full
 * size can pull the header down. Slider scrolls, text-box Leave events and the closing check all
 * end in those setters.
 */
using System;
using System.Windows.Forms;

namespace ParaLab
{
  /// <summary>
  /// Both size fields read 0 until their properties are first set, while the full-size slider
  /// starts at 16.
  /// </summary>
  public class FormDataExchange : System.Windows.Forms.Form
  {
    public DataExchangeType ExchangeType 
    {
      get 
      {   
        // Packages are reported only when the packages button is checked and the messages button
        // is not; every other state counts as Messages.
        return (!radioButtonMessages.Checked && radioButtonPackages.Checked) ? DataExchangeType.Packages : DataExchangeType.Messages;               
      }
      set 
      {
        // Any enum value other than these two cases leaves the radio buttons and the group box
        // unchanged.
        switch (value)
        {
          case DataExchangeType.Messages: 
          {
            radioButtonMessages.Checked = true;
            // The packet settings are disabled while whole messages are used; the CheckedChanged
            // handler keeps this in step when the user switches.
            groupBoxPackages.Enabled = false;

            break;
          }
          case DataExchangeType.Packages: 
          {
            radioButtonPackages.Checked = true;
            groupBoxPackages.Enabled = true;

            break;
          }
        }
      }
    }
        
    /// <summary>
    /// The setter does no clamping, and the getter returns the field rather than reading the
    /// slider.
    /// </summary>
    public int PackageHeaderSize 
    {
      get 
      {       
        return packageHeaderSize;
      }
      set 
      {
        packageHeaderSize = value;
        // TrackBar.Value throws ArgumentOutOfRangeException when the value is outside Minimum and
        // Maximum, so callers must pass a value already in range.
        trackBarPackageHeaderSize.Value = value;
        textBoxPackageHeaderSize.Text = value.ToString();
      }
    }

    /// <summary>
    /// The setter applies the header cap after storing the new full size, so every path that
    /// changes the full size goes through that cap.
    /// </summary>
    public int PackageFullSize 
    {
      get 
      {       
        return packageFullSize;
      }
      set 
      {
        packageFullSize = value;
        // Must lie within 16 to 5120, the range set on the slider.
        trackBarPackageFullSize.Value = value;
        textBoxPackageFullSize.Text = value.ToString();

        // Read before Maximum changes, so the comparison below sees the header value as it was.
        int prevValue = trackBarPackageHeaderSize.Value;
        // The header slider's Maximum follows the full size, capped at 1024. For example, full
        // size 300 gives header max 300; full size 2000 gives header max 1024.
        trackBarPackageHeaderSize.Maximum = Math.Min(1024, trackBarPackageFullSize.Value);

        // TrackBar keeps Value inside Maximum on its own, but packageHeaderSize and the header
        // text box would keep the old number, so the property is set again to bring all three into
        // line.
        if (prevValue > trackBarPackageHeaderSize.Maximum)
        {
          this.PackageHeaderSize = trackBarPackageHeaderSize.Maximum;
        }
      }
    }

    public FormDataExchange()
    {
      InitializeComponent();
    }

    #region Event handlers

    /// <summary>
    /// Checking one radio button unchecks the other, so this single handler follows the choice both
    /// ways.
    /// </summary>
    void radioButtonPackages_CheckedChanged(object sender, System.EventArgs e)
    {
      groupBoxPackages.Enabled = radioButtonPackages.Checked;
    }

    /// <summary>
    /// TrackBar raises Scroll only for mouse or keyboard moves, so the property's own Value
    /// assignment does not raise this event again.
    /// </summary>
    void trackBarPackageHeaderSize_Scroll(object sender, System.EventArgs e)
    {
      this.PackageHeaderSize = trackBarPackageHeaderSize.Value;
    }

    void trackBarPackageFullSize_Scroll(object sender, System.EventArgs e)
    {
      // Going through the property also re-applies the header cap. For example, dragging the full
      // size to 100 while the header is 200 drops the header to 100.
      this.PackageFullSize = trackBarPackageFullSize.Value;
    }

    void buttonHelp_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Parses the typed header size and clamps it to the slider range. Text that does not parse
    /// falls back to the current slider value. At most one message is shown per call.
    /// </summary>
    void textBoxPackageHeaderSize_Leave(object sender, System.EventArgs e)
    {
      bool errorMessageShown = false;

      int newValue;

      try
      {
        // Empty or non-numeric text throws FormatException, and numbers beyond the int range throw
        // OverflowException; the bare catch handles both.
        newValue = Int32.Parse(textBoxPackageHeaderSize.Text);        
      }
      catch
      {
        newValue = trackBarPackageHeaderSize.Value;

        // The flag stops a second message when unparsable text is followed by a range check.
        if (errorMessageShown == false)
        {                  
          Tools.ShowInvalidValueMessage();
          errorMessageShown = true;
        }
      }

      // The header slider has no Minimum set, so it keeps the TrackBar default of 0. With a full
      // size of 300, typing 2000 clamps to 300 and shows the large-value message.
      if (newValue < trackBarPackageHeaderSize.Minimum)
      {
        newValue = trackBarPackageHeaderSize.Minimum;
        
        if (errorMessageShown == false)
        {                  
          Tools.ShowSmallValueMessage();
          errorMessageShown = true;
        }
      }

      if (newValue > trackBarPackageHeaderSize.Maximum)
      {
        newValue = trackBarPackageHeaderSize.Maximum;

        if (errorMessageShown == false)
          Tools.ShowLargeValueMessage();
      }
              
      // Writing through the property also puts the clamped number back into the text box.
      this.PackageHeaderSize = newValue;
    }

    /// <summary>
    /// Same rules as the header box, applied to the full size; setting it also recalculates the
    /// header limit.
    /// </summary>
    void textBoxPackageFullSize_Leave(object sender, System.EventArgs e)
    {
      bool errorMessageShown = false;

      int newValue;

      try
      {
        newValue = Int32.Parse(textBoxPackageFullSize.Text);        
      }
      catch
      {
        newValue = trackBarPackageFullSize.Value;

        if (errorMessageShown == false)
        {                  
          Tools.ShowInvalidValueMessage();
          errorMessageShown = true;
        }
      }

      // For example, "5" becomes 16 with the small-value message, and "9000" becomes 5120 with the
      // large-value message.
      if (newValue < trackBarPackageFullSize.Minimum)
      {
        newValue = trackBarPackageFullSize.Minimum;
        
        if (errorMessageShown == false)
        {                  
          Tools.ShowSmallValueMessage();
          errorMessageShown = true;
        }
      }

      if (newValue > trackBarPackageFullSize.Maximum)
      {
        newValue = trackBarPackageFullSize.Maximum;

        if (errorMessageShown == false)
          Tools.ShowLargeValueMessage();
      }
              
      // This may lower the header slider's Maximum and, with it, the stored header size.
      this.PackageFullSize = newValue;
    }

    /// <summary>
    /// Checks both text boxes again on close, because a typed value that has not yet lost focus has
    /// not gone through its Leave handler. Header is applied before full size, and setting full
    /// size may lower the header again.
    /// </summary>
    void FormDataExchange_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // One flag covers both fields, so a close attempt shows at most one message even when both
      // boxes are wrong.
      bool errorMessageShown = false;

      int newValue;

      try
      {
        newValue = Int32.Parse(textBoxPackageHeaderSize.Text);        
      }
      catch
      {
        newValue = trackBarPackageHeaderSize.Value;
        if (errorMessageShown == false)
        {                  
          Tools.ShowInvalidValueMessage();
          errorMessageShown = true;
        }
      }

      if (newValue < trackBarPackageHeaderSize.Minimum)
      {
        newValue = trackBarPackageHeaderSize.Minimum;
        
        if (errorMessageShown == false)
        {                  
          Tools.ShowSmallValueMessage();
          errorMessageShown = true;
        }
      }

      if (newValue > trackBarPackageHeaderSize.Maximum)
      {
        newValue = trackBarPackageHeaderSize.Maximum;
        
        if (errorMessageShown == false)
        {
          Tools.ShowLargeValueMessage();
          errorMessageShown = true;
        }
      }
              
      // The header is clamped against the header maximum as it stands now, which the full size set
      // below may still reduce.
      this.PackageHeaderSize = newValue;

      // Example: the full size is 1000, so the header maximum is 1000. Typing header 900 and full
      // 500 first applies 900, then the full size of 500 lowers the header to 500 with no message,
      // and the close goes ahead.
      try
      {
        newValue = Int32.Parse(textBoxPackageFullSize.Text);        
      }
      catch
      {
        newValue = trackBarPackageFullSize.Value;

        if (errorMessageShown == false)
        {                  
          Tools.ShowInvalidValueMessage();
          errorMessageShown = true;
        }
      }

      if (newValue < trackBarPackageFullSize.Minimum)
      {
        newValue = trackBarPackageFullSize.Minimum;
        
        if (errorMessageShown == false)
        {                  
          Tools.ShowSmallValueMessage();
          errorMessageShown = true;
        }
      }

      if (newValue > trackBarPackageFullSize.Maximum)
      {
        newValue = trackBarPackageFullSize.Maximum;

        if (errorMessageShown == false)
        {
          Tools.ShowLargeValueMessage();
          errorMessageShown = true;
        }
      }
              
      this.PackageFullSize = newValue;

      // Only the close is cancelled, and only when a message was shown; the corrected values have
      // already been written back, so the next close attempt succeeds unless the text is changed
      // again.
      if (errorMessageShown)
        e.Cancel = true;
    }

    #endregion
   
    #region Fields

    /// <summary>
    /// Mirrors the header slider's Value whenever it is set through PackageHeaderSize.
    /// </summary>
    private int packageHeaderSize;

    private int packageFullSize;

    #endregion

    #region Designer generated code
  
    /// <summary>
    /// Standard disposal; components is only disposed when it was created.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Text, positions and sizes come from the form's resources. The code sets the header slider's
    /// Maximum to 1024, sets the full slider's range to 16 through 5120 with Value 16, and wires
    /// the Scroll, Leave, CheckedChanged and FormClosing handlers. Because buttonOK and
    /// buttonCancel carry a DialogResult, either button closes the form and so runs FormClosing.
    /// </summary>
    void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataExchange));
      this.radioButtonMessages = new System.Windows.Forms.RadioButton();
      this.radioButtonPackages = new System.Windows.Forms.RadioButton();
      this.groupBoxPackages = new System.Windows.Forms.GroupBox();
      this.textBoxPackageFullSize = new System.Windows.Forms.TextBox();
      this.textBoxPackageHeaderSize = new System.Windows.Forms.TextBox();
      this.trackBarPackageHeaderSize = new System.Windows.Forms.TrackBar();
      this.labelPackageHeaderSizeBegin = new System.Windows.Forms.Label();
      this.labelPackageHeaderSizeEnd = new System.Windows.Forms.Label();
      this.trackBarPackageFullSize = new System.Windows.Forms.TrackBar();
      this.labelPackageFullSizeBegin = new System.Windows.Forms.Label();
      this.labelPackageFullSizeEnd = new System.Windows.Forms.Label();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.groupBoxPackages.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarPackageHeaderSize)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarPackageFullSize)).BeginInit();
      this.SuspendLayout();
      // 
      // radioButtonMessages
      // 
      resources.ApplyResources(this.radioButtonMessages, "radioButtonMessages");
      this.radioButtonMessages.Name = "radioButtonMessages";
      this.radioButtonMessages.TabStop = true;
      this.radioButtonMessages.UseVisualStyleBackColor = true;
      // 
      // radioButtonPackages
      // 
      resources.ApplyResources(this.radioButtonPackages, "radioButtonPackages");
      this.radioButtonPackages.Name = "radioButtonPackages";
      this.radioButtonPackages.TabStop = true;
      this.radioButtonPackages.UseVisualStyleBackColor = true;
      this.radioButtonPackages.CheckedChanged += new System.EventHandler(this.radioButtonPackages_CheckedChanged);
      // 
      // groupBoxPackages
      // 
      resources.ApplyResources(this.groupBoxPackages, "groupBoxPackages");
      this.groupBoxPackages.Controls.Add(this.textBoxPackageFullSize);
      this.groupBoxPackages.Controls.Add(this.textBoxPackageHeaderSize);
      this.groupBoxPackages.Controls.Add(this.trackBarPackageHeaderSize);
      this.groupBoxPackages.Controls.Add(this.labelPackageHeaderSizeBegin);
      this.groupBoxPackages.Controls.Add(this.labelPackageHeaderSizeEnd);
      this.groupBoxPackages.Controls.Add(this.trackBarPackageFullSize);
      this.groupBoxPackages.Controls.Add(this.labelPackageFullSizeBegin);
      this.groupBoxPackages.Controls.Add(this.labelPackageFullSizeEnd);
      this.groupBoxPackages.Name = "groupBoxPackages";
      this.groupBoxPackages.TabStop = false;
      // 
      // textBoxPackageFullSize
      // 
      resources.ApplyResources(this.textBoxPackageFullSize, "textBoxPackageFullSize");
      this.textBoxPackageFullSize.Name = "textBoxPackageFullSize";
      this.textBoxPackageFullSize.Leave += new System.EventHandler(this.textBoxPackageFullSize_Leave);
      // 
      // textBoxPackageHeaderSize
      // 
      resources.ApplyResources(this.textBoxPackageHeaderSize, "textBoxPackageHeaderSize");
      this.textBoxPackageHeaderSize.Name = "textBoxPackageHeaderSize";
      this.textBoxPackageHeaderSize.Leave += new System.EventHandler(this.textBoxPackageHeaderSize_Leave);
      // 
      // trackBarPackageHeaderSize
      // 
      resources.ApplyResources(this.trackBarPackageHeaderSize, "trackBarPackageHeaderSize");
      this.trackBarPackageHeaderSize.LargeChange = 40;
      this.trackBarPackageHeaderSize.Maximum = 1024;
      this.trackBarPackageHeaderSize.Name = "trackBarPackageHeaderSize";
      this.trackBarPackageHeaderSize.SmallChange = 10;
      this.trackBarPackageHeaderSize.TickFrequency = 16;
      this.trackBarPackageHeaderSize.Scroll += new System.EventHandler(this.trackBarPackageHeaderSize_Scroll);
      // 
      // labelPackageHeaderSizeBegin
      // 
      resources.ApplyResources(this.labelPackageHeaderSizeBegin, "labelPackageHeaderSizeBegin");
      this.labelPackageHeaderSizeBegin.Name = "labelPackageHeaderSizeBegin";
      // 
      // labelPackageHeaderSizeEnd
      // 
      resources.ApplyResources(this.labelPackageHeaderSizeEnd, "labelPackageHeaderSizeEnd");
      this.labelPackageHeaderSizeEnd.Name = "labelPackageHeaderSizeEnd";
      // 
      // trackBarPackageFullSize
      // 
      resources.ApplyResources(this.trackBarPackageFullSize, "trackBarPackageFullSize");
      this.trackBarPackageFullSize.LargeChange = 400;
      this.trackBarPackageFullSize.Maximum = 5120;
      this.trackBarPackageFullSize.Minimum = 16;
      this.trackBarPackageFullSize.Name = "trackBarPackageFullSize";
      this.trackBarPackageFullSize.SmallChange = 100;
      this.trackBarPackageFullSize.TickFrequency = 50;
      this.trackBarPackageFullSize.Value = 16;
      this.trackBarPackageFullSize.Scroll += new System.EventHandler(this.trackBarPackageFullSize_Scroll);
      // 
      // labelPackageFullSizeBegin
      // 
      resources.ApplyResources(this.labelPackageFullSizeBegin, "labelPackageFullSizeBegin");
      this.labelPackageFullSizeBegin.Name = "labelPackageFullSizeBegin";
      // 
      // labelPackageFullSizeEnd
      // 
      resources.ApplyResources(this.labelPackageFullSizeEnd, "labelPackageFullSizeEnd");
      this.labelPackageFullSizeEnd.Name = "labelPackageFullSizeEnd";
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Image = global::ParaLab.Properties.Resources.ButtonOKImage;
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Image = global::ParaLab.Properties.Resources.ButtonCancelImage;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonHelp
      // 
      resources.ApplyResources(this.buttonHelp, "buttonHelp");
      this.buttonHelp.Image = global::ParaLab.Properties.Resources.ButtonHelpImage;
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // FormDataExchange
      // 
      this.AcceptButton = this.buttonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.radioButtonMessages);
      this.Controls.Add(this.radioButtonPackages);
      this.Controls.Add(this.groupBoxPackages);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonHelp);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormDataExchange";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDataExchange_FormClosing);
      this.groupBoxPackages.ResumeLayout(false);
      this.groupBoxPackages.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarPackageHeaderSize)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarPackageFullSize)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.RadioButton radioButtonMessages;
    private System.Windows.Forms.RadioButton radioButtonPackages;
    private System.Windows.Forms.GroupBox groupBoxPackages;
    private System.Windows.Forms.TrackBar trackBarPackageHeaderSize;
    private System.Windows.Forms.Label labelPackageHeaderSizeBegin;
    private System.Windows.Forms.Label labelPackageHeaderSizeEnd;
    private System.Windows.Forms.TrackBar trackBarPackageFullSize;
    private System.Windows.Forms.Label labelPackageFullSizeBegin;
    private System.Windows.Forms.Label labelPackageFullSizeEnd;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.TextBox textBoxPackageFullSize;
    private System.Windows.Forms.TextBox textBoxPackageHeaderSize;
    /// <summary>
    /// Stays null here, which is why Dispose checks it before use.
    /// </summary>
    private System.ComponentModel.IContainer components = null;    

    #endregion
  }
}
