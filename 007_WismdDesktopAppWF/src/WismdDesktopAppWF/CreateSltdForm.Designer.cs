namespace WismdDesktopAppWF
{
    partial class CreateSltdForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateSltdForm));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_DateOfExipiration = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_DateOfIssue = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_TheftDate = new System.Windows.Forms.DateTimePicker();
            this.textBoxTheftAddInfo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxTheftCountry = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxOfficeReference = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxNationalReference = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxTheftType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxDocType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDocNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label_MessagesPane = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.dateTimePicker_DateOfExipiration);
            this.groupBox3.Controls.Add(this.dateTimePicker_DateOfIssue);
            this.groupBox3.Controls.Add(this.dateTimePicker_TheftDate);
            this.groupBox3.Controls.Add(this.textBoxTheftAddInfo);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.comboBoxTheftCountry);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.textBoxOfficeReference);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.textBoxNationalReference);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.comboBoxTheftType);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.comboBoxDocType);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.textBoxDocNo);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dateTimePicker_DateOfExipiration
            // 
            resources.ApplyResources(this.dateTimePicker_DateOfExipiration, "dateTimePicker_DateOfExipiration");
            this.dateTimePicker_DateOfExipiration.Checked = false;
            this.dateTimePicker_DateOfExipiration.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_DateOfExipiration.Name = "dateTimePicker_DateOfExipiration";
            this.dateTimePicker_DateOfExipiration.ShowCheckBox = true;
            this.dateTimePicker_DateOfExipiration.Enter += new System.EventHandler(this.dateTimePicker_DateOfExipiration_Enter);
            // 
            // dateTimePicker_DateOfIssue
            // 
            resources.ApplyResources(this.dateTimePicker_DateOfIssue, "dateTimePicker_DateOfIssue");
            this.dateTimePicker_DateOfIssue.Checked = false;
            this.dateTimePicker_DateOfIssue.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_DateOfIssue.Name = "dateTimePicker_DateOfIssue";
            this.dateTimePicker_DateOfIssue.ShowCheckBox = true;
            this.dateTimePicker_DateOfIssue.Enter += new System.EventHandler(this.dateTimePicker_DateOfIssue_Enter);
            // 
            // dateTimePicker_TheftDate
            // 
            resources.ApplyResources(this.dateTimePicker_TheftDate, "dateTimePicker_TheftDate");
            this.dateTimePicker_TheftDate.Checked = false;
            this.dateTimePicker_TheftDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_TheftDate.Name = "dateTimePicker_TheftDate";
            this.dateTimePicker_TheftDate.ShowCheckBox = true;
            this.dateTimePicker_TheftDate.Enter += new System.EventHandler(this.dateTimePicker_TheftDate_Enter);
            // 
            // textBoxTheftAddInfo
            // 
            resources.ApplyResources(this.textBoxTheftAddInfo, "textBoxTheftAddInfo");
            this.textBoxTheftAddInfo.Name = "textBoxTheftAddInfo";
            this.textBoxTheftAddInfo.Enter += new System.EventHandler(this.textBoxTheftAddInfo_Enter);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // comboBoxTheftCountry
            // 
            resources.ApplyResources(this.comboBoxTheftCountry, "comboBoxTheftCountry");
            this.comboBoxTheftCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTheftCountry.FormattingEnabled = true;
            this.comboBoxTheftCountry.Name = "comboBoxTheftCountry";
            this.comboBoxTheftCountry.Enter += new System.EventHandler(this.comboBoxTheftCountry_Enter);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBoxOfficeReference
            // 
            resources.ApplyResources(this.textBoxOfficeReference, "textBoxOfficeReference");
            this.textBoxOfficeReference.Name = "textBoxOfficeReference";
            this.textBoxOfficeReference.Enter += new System.EventHandler(this.textBoxOfficeReference_Enter);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBoxNationalReference
            // 
            resources.ApplyResources(this.textBoxNationalReference, "textBoxNationalReference");
            this.textBoxNationalReference.Name = "textBoxNationalReference";
            this.textBoxNationalReference.Enter += new System.EventHandler(this.textBoxNationalReference_Enter);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBoxTheftType
            // 
            resources.ApplyResources(this.comboBoxTheftType, "comboBoxTheftType");
            this.comboBoxTheftType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTheftType.FormattingEnabled = true;
            this.comboBoxTheftType.Name = "comboBoxTheftType";
            this.comboBoxTheftType.Enter += new System.EventHandler(this.comboBoxTheftType_Enter);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBoxDocType
            // 
            resources.ApplyResources(this.comboBoxDocType, "comboBoxDocType");
            this.comboBoxDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDocType.FormattingEnabled = true;
            this.comboBoxDocType.Name = "comboBoxDocType";
            this.comboBoxDocType.Enter += new System.EventHandler(this.comboBoxDocType_Enter);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxDocNo
            // 
            resources.ApplyResources(this.textBoxDocNo, "textBoxDocNo");
            this.textBoxDocNo.Name = "textBoxDocNo";
            this.textBoxDocNo.Enter += new System.EventHandler(this.textBoxDocNo_Enter);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label_MessagesPane);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label_MessagesPane
            // 
            resources.ApplyResources(this.label_MessagesPane, "label_MessagesPane");
            this.label_MessagesPane.Name = "label_MessagesPane";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.UseWaitCursor = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // CreateSltdForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateSltdForm";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboBoxTheftType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxDocType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxDocNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxOfficeReference;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxNationalReference;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxTheftCountry;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label_MessagesPane;
        private System.Windows.Forms.TextBox textBoxTheftAddInfo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker dateTimePicker_TheftDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DateOfExipiration;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DateOfIssue;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
