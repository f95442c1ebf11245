namespace WisdmDesktopAppWF.UploadWizard
{
    partial class SltdBFUploadProgressPage2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Loading File at path \"C:\\SltdBatchFiles\\SltdData1.CSV\"");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Translating Line 1");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Uploading record 1 to WISDM");
            this.progressBar_Uploading = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_TotalLines = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_FilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_Current_Message = new System.Windows.Forms.TextBox();
            this.listView_MessagesLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_ProcessedLines = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_SuccessesLines = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_FailedLines = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_RemainingLines = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_Status = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_UpdatesNumber = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_CreatesNumber = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_Rate = new System.Windows.Forms.TextBox();
            this.textBox_Durration = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_TimeRemaining = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer_UpdateDurration = new System.Windows.Forms.Timer(this.components);
            this.timer_ShowProgress = new System.Windows.Forms.Timer(this.components);
            this.timer_MessageLogSave = new System.Windows.Forms.Timer(this.components);
            this.timer_SaveBatchStatistics = new System.Windows.Forms.Timer(this.components);
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar_Uploading
            // 
            this.progressBar_Uploading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar_Uploading.Location = new System.Drawing.Point(212, 113);
            this.progressBar_Uploading.Maximum = 5104;
            this.progressBar_Uploading.Name = "progressBar_Uploading";
            this.progressBar_Uploading.Size = new System.Drawing.Size(415, 23);
            this.progressBar_Uploading.Step = 1;
            this.progressBar_Uploading.TabIndex = 3;
            this.progressBar_Uploading.Value = 1040;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "Lines in File";
            // 
            // textBox_TotalLines
            // 
            this.textBox_TotalLines.Location = new System.Drawing.Point(107, 25);
            this.textBox_TotalLines.Name = "textBox_TotalLines";
            this.textBox_TotalLines.ReadOnly = true;
            this.textBox_TotalLines.Size = new System.Drawing.Size(95, 22);
            this.textBox_TotalLines.TabIndex = 4;
            this.textBox_TotalLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "File Path";
            // 
            // textBox_FilePath
            // 
            this.textBox_FilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FilePath.Location = new System.Drawing.Point(74, 39);
            this.textBox_FilePath.Name = "textBox_FilePath";
            this.textBox_FilePath.ReadOnly = true;
            this.textBox_FilePath.Size = new System.Drawing.Size(556, 22);
            this.textBox_FilePath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(211, 29);
            this.label1.TabIndex = 4;
            this.label1.Text = "Step 9:  Uploading";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBox_Current_Message);
            this.groupBox3.Controls.Add(this.listView_MessagesLog);
            this.groupBox3.Location = new System.Drawing.Point(0, 313);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(638, 262);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Messages:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "Current:";
            // 
            // textBox_Current_Message
            // 
            this.textBox_Current_Message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Current_Message.Location = new System.Drawing.Point(69, 19);
            this.textBox_Current_Message.Name = "textBox_Current_Message";
            this.textBox_Current_Message.ReadOnly = true;
            this.textBox_Current_Message.Size = new System.Drawing.Size(563, 22);
            this.textBox_Current_Message.TabIndex = 8;
            // 
            // listView_MessagesLog
            // 
            this.listView_MessagesLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_MessagesLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_MessagesLog.GridLines = true;
            this.listView_MessagesLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_MessagesLog.HideSelection = false;
            this.listView_MessagesLog.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.listView_MessagesLog.Location = new System.Drawing.Point(7, 47);
            this.listView_MessagesLog.MultiSelect = false;
            this.listView_MessagesLog.Name = "listView_MessagesLog";
            this.listView_MessagesLog.Size = new System.Drawing.Size(625, 209);
            this.listView_MessagesLog.TabIndex = 3;
            this.listView_MessagesLog.UseCompatibleStateImageBehavior = false;
            this.listView_MessagesLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Message";
            this.columnHeader1.Width = 600;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 23);
            this.label6.TabIndex = 9;
            this.label6.Text = "Processed";
            // 
            // textBox_ProcessedLines
            // 
            this.textBox_ProcessedLines.Location = new System.Drawing.Point(107, 53);
            this.textBox_ProcessedLines.Name = "textBox_ProcessedLines";
            this.textBox_ProcessedLines.ReadOnly = true;
            this.textBox_ProcessedLines.Size = new System.Drawing.Size(95, 22);
            this.textBox_ProcessedLines.TabIndex = 8;
            this.textBox_ProcessedLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(212, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 23);
            this.label7.TabIndex = 11;
            this.label7.Text = "Successes";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBox_SuccessesLines
            // 
            this.textBox_SuccessesLines.Location = new System.Drawing.Point(312, 24);
            this.textBox_SuccessesLines.Name = "textBox_SuccessesLines";
            this.textBox_SuccessesLines.ReadOnly = true;
            this.textBox_SuccessesLines.Size = new System.Drawing.Size(96, 22);
            this.textBox_SuccessesLines.TabIndex = 10;
            this.textBox_SuccessesLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(215, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 23);
            this.label8.TabIndex = 13;
            this.label8.Text = "Failures";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBox_FailedLines
            // 
            this.textBox_FailedLines.Location = new System.Drawing.Point(312, 53);
            this.textBox_FailedLines.Name = "textBox_FailedLines";
            this.textBox_FailedLines.ReadOnly = true;
            this.textBox_FailedLines.Size = new System.Drawing.Size(96, 22);
            this.textBox_FailedLines.TabIndex = 12;
            this.textBox_FailedLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 23);
            this.label4.TabIndex = 15;
            this.label4.Text = "Remaining";
            // 
            // textBox_RemainingLines
            // 
            this.textBox_RemainingLines.Location = new System.Drawing.Point(107, 81);
            this.textBox_RemainingLines.Name = "textBox_RemainingLines";
            this.textBox_RemainingLines.ReadOnly = true;
            this.textBox_RemainingLines.Size = new System.Drawing.Size(95, 22);
            this.textBox_RemainingLines.TabIndex = 14;
            this.textBox_RemainingLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.textBox_Status);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBox_UpdatesNumber);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBox_CreatesNumber);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_TotalLines);
            this.groupBox1.Controls.Add(this.textBox_RemainingLines);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.progressBar_Uploading);
            this.groupBox1.Controls.Add(this.textBox_FailedLines);
            this.groupBox1.Controls.Add(this.textBox_ProcessedLines);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBox_SuccessesLines);
            this.groupBox1.Location = new System.Drawing.Point(3, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(633, 148);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Progress:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(9, 113);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 23);
            this.label14.TabIndex = 21;
            this.label14.Text = "Status";
            // 
            // textBox_Status
            // 
            this.textBox_Status.Location = new System.Drawing.Point(107, 114);
            this.textBox_Status.Name = "textBox_Status";
            this.textBox_Status.ReadOnly = true;
            this.textBox_Status.Size = new System.Drawing.Size(95, 22);
            this.textBox_Status.TabIndex = 20;
            this.textBox_Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(447, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 23);
            this.label11.TabIndex = 19;
            this.label11.Text = "Updates";
            // 
            // textBox_UpdatesNumber
            // 
            this.textBox_UpdatesNumber.Location = new System.Drawing.Point(531, 53);
            this.textBox_UpdatesNumber.Name = "textBox_UpdatesNumber";
            this.textBox_UpdatesNumber.ReadOnly = true;
            this.textBox_UpdatesNumber.Size = new System.Drawing.Size(96, 22);
            this.textBox_UpdatesNumber.TabIndex = 18;
            this.textBox_UpdatesNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(447, 28);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 23);
            this.label13.TabIndex = 17;
            this.label13.Text = "Creates";
            // 
            // textBox_CreatesNumber
            // 
            this.textBox_CreatesNumber.Location = new System.Drawing.Point(531, 25);
            this.textBox_CreatesNumber.Name = "textBox_CreatesNumber";
            this.textBox_CreatesNumber.ReadOnly = true;
            this.textBox_CreatesNumber.Size = new System.Drawing.Size(96, 22);
            this.textBox_CreatesNumber.TabIndex = 16;
            this.textBox_CreatesNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.textBox_Rate);
            this.groupBox4.Controls.Add(this.textBox_Durration);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.textBox_TimeRemaining);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new System.Drawing.Point(3, 223);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(635, 84);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Time:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(451, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(42, 17);
            this.label12.TabIndex = 16;
            this.label12.Text = "Rate:";
            // 
            // textBox_Rate
            // 
            this.textBox_Rate.Location = new System.Drawing.Point(499, 18);
            this.textBox_Rate.Name = "textBox_Rate";
            this.textBox_Rate.ReadOnly = true;
            this.textBox_Rate.Size = new System.Drawing.Size(128, 22);
            this.textBox_Rate.TabIndex = 14;
            this.textBox_Rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_Durration
            // 
            this.textBox_Durration.Location = new System.Drawing.Point(179, 18);
            this.textBox_Durration.Name = "textBox_Durration";
            this.textBox_Durration.ReadOnly = true;
            this.textBox_Durration.Size = new System.Drawing.Size(246, 22);
            this.textBox_Durration.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(11, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(162, 22);
            this.label9.TabIndex = 11;
            this.label9.Text = "Duration . . . . . . . . . . . . . . . . . .";
            // 
            // textBox_TimeRemaining
            // 
            this.textBox_TimeRemaining.Location = new System.Drawing.Point(179, 49);
            this.textBox_TimeRemaining.Name = "textBox_TimeRemaining";
            this.textBox_TimeRemaining.ReadOnly = true;
            this.textBox_TimeRemaining.Size = new System.Drawing.Size(246, 22);
            this.textBox_TimeRemaining.TabIndex = 12;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(162, 17);
            this.label10.TabIndex = 13;
            this.label10.Text = "Estimated Time to Finish";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer_UpdateDurration
            // 
            this.timer_UpdateDurration.Interval = 1000;
            this.timer_UpdateDurration.Tick += new System.EventHandler(this.timer_UpdateDurration_Tick);
            // 
            // timer_ShowProgress
            // 
            this.timer_ShowProgress.Interval = 500;
            this.timer_ShowProgress.Tick += new System.EventHandler(this.timer_ShowProgress_Tick);
            // 
            // timer_MessageLogSave
            // 
            this.timer_MessageLogSave.Interval = 1000;
            this.timer_MessageLogSave.Tick += new System.EventHandler(this.timer_MessageLogSave_Tick);
            // 
            // timer_SaveBatchStatistics
            // 
            this.timer_SaveBatchStatistics.Interval = 1000;
            this.timer_SaveBatchStatistics.Tick += new System.EventHandler(this.timer_SaveBatchStatistics_Tick);
            // 
            // SltdBFUploadProgressPage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.textBox_FilePath);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label1);
            this.Name = "SltdBFUploadProgressPage2";
            this.Size = new System.Drawing.Size(638, 576);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_FilePath;
        private System.Windows.Forms.ProgressBar progressBar_Uploading;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_TotalLines;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_Current_Message;
        private System.Windows.Forms.ListView listView_MessagesLog;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_RemainingLines;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_FailedLines;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_SuccessesLines;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_ProcessedLines;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox_Durration;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_TimeRemaining;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_Rate;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer_UpdateDurration;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_UpdatesNumber;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBox_CreatesNumber;
        private System.Windows.Forms.Timer timer_ShowProgress;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBox_Status;
        private System.Windows.Forms.Timer timer_MessageLogSave;
        private System.Windows.Forms.Timer timer_SaveBatchStatistics;
    }
}
