  /*
   * Shows one lookup mapping entry and lets the user edit only the value it maps to. The
   * constructor stores the record and its parent column mapping. OnLoad copies the target column
   * details, the source selections and both values into text boxes. The OK click packs the file
   * value and the edited mapped value into a CustomLookup, which callers read once ShowDialog
   * returns OK.
   */
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using WisdmDesktopAppShared.DAL.BatchFiles;
  using WisdmDesktopAppShared.Utilities;
  
  
  namespace WisdmSmvDesktopAppWF.UploadWizard.ColumnMappings
  {
      public class SmvBFUpldColLookupValueEnterDialog : Form
      {
          private SmvBFUColLookupMapsListViewItemRecord RecordToMap;
          private ColumnMapping ParentColumnMapping;
          /// <summary>
          /// Stays null until OK is clicked, so a Cancel leaves it null.
          /// </summary>
          public CustomLookup ResultCustomLookup;
  
          private IContainer components;
          private GroupBox groupBox3;
          private TextBox textBox_TranslationType;
          private Label label13;
          private TextBox textBox_FileColumn;
          private Label label2;
          private TextBox textBox_SourceType;
          private Label label10;
          private GroupBox groupBox1;
          private TextBox textBox_DisplayType;
          private Label label6;
          private TextBox textBox_IsRequired;
          private Label label5;
          private TextBox textBox_ColumnType;
          private Label label4;
          private TextBox textBox_ColumnName;
          private Label label3;
          private Button button_OK;
          private Button button_Cancel;
          private GroupBox groupBox2;
          private TextBox textBox_MappedValue;
          private Label label1;
          private TextBox textBox_FileValue;
          private Label label7;
          private Label label8;
  
          /// <summary>
          /// Nothing is read from the arguments until OnLoad, so both must be non-null by the time
          /// the dialog is shown.
          /// </summary>
          public SmvBFUpldColLookupValueEnterDialog(SmvBFUColLookupMapsListViewItemRecord recordToMap, ColumnMapping parentColumnMapping)
          {
              InitializeComponent();
              RecordToMap = recordToMap;
              ParentColumnMapping = parentColumnMapping;
          }
  
          protected override void OnLoad(EventArgs e)
          {
              base.OnLoad( e );
              Text = FormUtilities.AmmendDialogTitle( Text );
              textBox_ColumnName.Text = ParentColumnMapping.TargetColumn.DisplayName;
              textBox_IsRequired.Text = ParentColumnMapping.TargetColumn.Required
                  ? "Yes"
                  : "No";
              // Enum.GetName returns null for a value that has no defined name, which leaves the
              // text box empty.
              textBox_ColumnType.Text = Enum.GetName( ParentColumnMapping.TargetColumn.DataType.GetType(), ParentColumnMapping.TargetColumn.DataType );
              textBox_DisplayType.Text = Enum.GetName( ParentColumnMapping.TargetColumn.DisplayDataType.GetType(), ParentColumnMapping.TargetColumn.DisplayDataType );
              textBox_SourceType.Text = Enum.GetName( ParentColumnMapping.SourceType.GetType(), ParentColumnMapping.SourceType );
              textBox_TranslationType.Text = Enum.GetName( ParentColumnMapping.TranslationType.GetType(), ParentColumnMapping.TranslationType );
              textBox_FileColumn.Text = ParentColumnMapping?.SourceFileColumn.ColumnHeader;
              // The file value box is read-only, so the SourceValue built on OK is the record's
              // FileValue shown here.
              textBox_FileValue.Text = RecordToMap.FileValue;
              textBox_MappedValue.Text = RecordToMap.MappedValue;
          }
  
          /// <summary>
          /// button_OK carries DialogResult.OK, so the form closes after this handler returns, and
          /// Enter reaches this handler through AcceptButton.
          /// </summary>
          private void button_OK_Click( object sender, EventArgs e )
          {
              ResultCustomLookup = new CustomLookup
                                   {
                                       SourceValue = textBox_FileValue.Text,
                                       TargetValue = textBox_MappedValue.Text
                                   };
          }
  
          protected override void Dispose( bool disposing )
          {
              // Owned components are released only on explicit disposal, not on the finalizer
              // path.
              if ( disposing && components != null )
              {
                  components.Dispose();
              }
              base.Dispose( disposing );
          }
  
          /// <summary>
          /// Every text box is read-only except textBox_MappedValue. With ControlBox off, OK and
          /// Cancel (Enter and Esc) are the visible ways to close the dialog.
          /// </summary>
          private void InitializeComponent()
          {
              ComponentResourceManager resources = new ComponentResourceManager( typeof( SmvBFUpldColLookupValueEnterDialog ) );
              groupBox3 = new GroupBox();
              textBox_TranslationType = new TextBox();
              label13 = new Label();
              textBox_FileColumn = new TextBox();
              label2 = new Label();
              textBox_SourceType = new TextBox();
              label10 = new Label();
              groupBox1 = new GroupBox();
              textBox_DisplayType = new TextBox();
              label6 = new Label();
              textBox_IsRequired = new TextBox();
              label5 = new Label();
              textBox_ColumnType = new TextBox();
              label4 = new Label();
              textBox_ColumnName = new TextBox();
              label3 = new Label();
              button_OK = new Button();
              button_Cancel = new Button();
              groupBox2 = new GroupBox();
              label8 = new Label();
              textBox_MappedValue = new TextBox();
              label1 = new Label();
              textBox_FileValue = new TextBox();
              label7 = new Label();
              groupBox3.SuspendLayout();
              groupBox1.SuspendLayout();
              groupBox2.SuspendLayout();
              SuspendLayout();
              // 
              // groupBox3
              // 
              groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              groupBox3.Controls.Add( textBox_TranslationType );
              groupBox3.Controls.Add( label13 );
              groupBox3.Controls.Add( textBox_FileColumn );
              groupBox3.Controls.Add( label2 );
              groupBox3.Controls.Add( textBox_SourceType );
              groupBox3.Controls.Add( label10 );
              groupBox3.Location = new Point( 14, 155 );
              groupBox3.Name = "groupBox3";
              groupBox3.Size = new Size( 594, 120 );
              groupBox3.TabIndex = 12;
              groupBox3.TabStop = false;
              groupBox3.Text = "Selections:";
              // 
              // textBox_TranslationType
              // 
              textBox_TranslationType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_TranslationType.Location = new Point( 129, 83 );
              textBox_TranslationType.Name = "textBox_TranslationType";
              textBox_TranslationType.ReadOnly = true;
              textBox_TranslationType.Size = new Size( 459, 22 );
              textBox_TranslationType.TabIndex = 7;
              // 
              // label13
              // 
              label13.AutoSize = true;
              label13.Location = new Point( 6, 83 );
              label13.Name = "label13";
              label13.Size = new Size( 115, 17 );
              label13.TabIndex = 6;
              label13.Text = "Translation Type";
              // 
              // textBox_FileColumn
              // 
              textBox_FileColumn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_FileColumn.Location = new Point( 129, 55 );
              textBox_FileColumn.Name = "textBox_FileColumn";
              textBox_FileColumn.ReadOnly = true;
              textBox_FileColumn.Size = new Size( 459, 22 );
              textBox_FileColumn.TabIndex = 5;
              // 
              // label2
              // 
              label2.AutoSize = true;
              label2.Location = new Point( 6, 58 );
              label2.Name = "label2";
              label2.Size = new Size( 104, 17 );
              label2.TabIndex = 4;
              label2.Text = "Source Column";
              // 
              // textBox_SourceType
              // 
              textBox_SourceType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_SourceType.Location = new Point( 129, 27 );
              textBox_SourceType.Name = "textBox_SourceType";
              textBox_SourceType.ReadOnly = true;
              textBox_SourceType.Size = new Size( 458, 22 );
              textBox_SourceType.TabIndex = 1;
              // 
              // label10
              // 
              label10.AutoSize = true;
              label10.Location = new Point( 6, 32 );
              label10.Name = "label10";
              label10.Size = new Size( 89, 17 );
              label10.TabIndex = 0;
              label10.Text = "Source Type";
              // 
              // groupBox1
              // 
              groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              groupBox1.Controls.Add( textBox_DisplayType );
              groupBox1.Controls.Add( label6 );
              groupBox1.Controls.Add( textBox_IsRequired );
              groupBox1.Controls.Add( label5 );
              groupBox1.Controls.Add( textBox_ColumnType );
              groupBox1.Controls.Add( label4 );
              groupBox1.Controls.Add( textBox_ColumnName );
              groupBox1.Controls.Add( label3 );
              groupBox1.Location = new Point( 19, 12 );
              groupBox1.Name = "groupBox1";
              groupBox1.Size = new Size( 589, 137 );
              groupBox1.TabIndex = 11;
              groupBox1.TabStop = false;
              groupBox1.Text = "Target SMV Column";
              // 
              // textBox_DisplayType
              // 
              textBox_DisplayType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_DisplayType.Location = new Point( 129, 81 );
              textBox_DisplayType.Name = "textBox_DisplayType";
              textBox_DisplayType.ReadOnly = true;
              textBox_DisplayType.Size = new Size( 454, 22 );
              textBox_DisplayType.TabIndex = 2;
              // 
              // label6
              // 
              label6.AutoSize = true;
              label6.Location = new Point( 7, 81 );
              label6.Name = "label6";
              label6.Size = new Size( 90, 17 );
              label6.TabIndex = 6;
              label6.Text = "Display Type";
              // 
              // textBox_IsRequired
              // 
              textBox_IsRequired.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_IsRequired.Location = new Point( 129, 109 );
              textBox_IsRequired.Name = "textBox_IsRequired";
              textBox_IsRequired.ReadOnly = true;
              textBox_IsRequired.Size = new Size( 454, 22 );
              textBox_IsRequired.TabIndex = 3;
              // 
              // label5
              // 
              label5.AutoSize = true;
              label5.Location = new Point( 7, 109 );
              label5.Name = "label5";
              label5.Size = new Size( 88, 17 );
              label5.TabIndex = 4;
              label5.Text = "Is Required?";
              // 
              // textBox_ColumnType
              // 
              textBox_ColumnType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_ColumnType.Location = new Point( 129, 53 );
              textBox_ColumnType.Name = "textBox_ColumnType";
              textBox_ColumnType.ReadOnly = true;
              textBox_ColumnType.Size = new Size( 454, 22 );
              textBox_ColumnType.TabIndex = 1;
              // 
              // label4
              // 
              label4.AutoSize = true;
              label4.Location = new Point( 7, 53 );
              label4.Name = "label4";
              label4.Size = new Size( 91, 17 );
              label4.TabIndex = 2;
              label4.Text = "Column Type";
              // 
              // textBox_ColumnName
              // 
              textBox_ColumnName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_ColumnName.Location = new Point( 129, 25 );
              textBox_ColumnName.Name = "textBox_ColumnName";
              textBox_ColumnName.ReadOnly = true;
              textBox_ColumnName.Size = new Size( 454, 22 );
              textBox_ColumnName.TabIndex = 0;
              // 
              // label3
              // 
              label3.AutoSize = true;
              label3.Location = new Point( 7, 25 );
              label3.Name = "label3";
              label3.Size = new Size( 96, 17 );
              label3.TabIndex = 0;
              label3.Text = "Column Name";
              // 
              // button_OK
              // 
              button_OK.Anchor = AnchorStyles.Bottom;
              button_OK.DialogResult = DialogResult.OK;
              button_OK.Location = new Point( 227, 422 );
              button_OK.Name = "button_OK";
              button_OK.Size = new Size( 80, 30 );
              button_OK.TabIndex = 13;
              button_OK.Text = "&OK";
              button_OK.UseVisualStyleBackColor = true;
              button_OK.Click += button_OK_Click;
              // 
              // button_Cancel
              // 
              button_Cancel.Anchor = AnchorStyles.Bottom;
              button_Cancel.DialogResult = DialogResult.Cancel;
              button_Cancel.Location = new Point( 313, 422 );
              button_Cancel.Name = "button_Cancel";
              button_Cancel.Size = new Size( 80, 30 );
              button_Cancel.TabIndex = 14;
              button_Cancel.Text = "&Cancel";
              button_Cancel.UseVisualStyleBackColor = true;
              // 
              // groupBox2
              // 
              groupBox2.Controls.Add( label8 );
              groupBox2.Controls.Add( textBox_MappedValue );
              groupBox2.Controls.Add( label1 );
              groupBox2.Controls.Add( textBox_FileValue );
              groupBox2.Controls.Add( label7 );
              groupBox2.Location = new Point( 14, 281 );
              groupBox2.Name = "groupBox2";
              groupBox2.Size = new Size( 594, 116 );
              groupBox2.TabIndex = 15;
              groupBox2.TabStop = false;
              groupBox2.Text = "Mapping";
              // 
              // label8
              // 
              label8.AutoSize = true;
              label8.Location = new Point( 6, 18 );
              label8.Name = "label8";
              label8.Size = new Size( 355, 17 );
              label8.TabIndex = 10;
              label8.Text = "Enter the mapped value for the given file column value.";
              // 
              // textBox_MappedValue
              // 
              textBox_MappedValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_MappedValue.Location = new Point( 129, 74 );
              textBox_MappedValue.Name = "textBox_MappedValue";
              textBox_MappedValue.Size = new Size( 459, 22 );
              textBox_MappedValue.TabIndex = 9;
              // 
              // label1
              // 
              label1.AutoSize = true;
              label1.Location = new Point( 6, 77 );
              label1.Name = "label1";
              label1.Size = new Size( 99, 17 );
              label1.TabIndex = 8;
              label1.Text = "Mapped Value";
              // 
              // textBox_FileValue
              // 
              textBox_FileValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
              textBox_FileValue.Location = new Point( 129, 46 );
              textBox_FileValue.Name = "textBox_FileValue";
              textBox_FileValue.ReadOnly = true;
              textBox_FileValue.Size = new Size( 458, 22 );
              textBox_FileValue.TabIndex = 7;
              // 
              // label7
              // 
              label7.AutoSize = true;
              label7.Location = new Point( 6, 51 );
              label7.Name = "label7";
              label7.Size = new Size( 70, 17 );
              label7.TabIndex = 6;
              label7.Text = "File Value";
              // 
              // SmvBFUpldColLookupValueEnterDialog
              // 
              AcceptButton = button_OK;
              AutoScaleDimensions = new SizeF( 8F, 16F );
              AutoScaleMode = AutoScaleMode.Font;
              CancelButton = button_Cancel;
              ClientSize = new Size( 620, 464 );
              ControlBox = false;
              Controls.Add( groupBox2 );
              Controls.Add( button_Cancel );
              Controls.Add( button_OK );
              Controls.Add( groupBox3 );
              Controls.Add( groupBox1 );
              Icon = (Icon) resources.GetObject( "$this.Icon" );
              MaximizeBox = false;
              MinimizeBox = false;
              Name = "SmvBFUpldColLookupValueEnterDialog";
              StartPosition = FormStartPosition.CenterParent;
              Text = "SMV Column Lookup Mapping Entry";
              groupBox3.ResumeLayout( false );
              groupBox3.PerformLayout();
              groupBox1.ResumeLayout( false );
              groupBox1.PerformLayout();
              groupBox2.ResumeLayout( false );
              groupBox2.PerformLayout();
              ResumeLayout( false );
          }
      }
  }
