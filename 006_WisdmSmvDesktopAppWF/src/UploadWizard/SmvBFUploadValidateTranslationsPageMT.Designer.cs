using System;
using System.Collections.Generic;
using WisdmSmvDesktopAppWF.DAL;
using WisdmDesktopAppShared.GUI;
using System.IO;
using WisdmDesktopAppShared.DAL.BatchFiles;
using System.Threading;

namespace WisdmSmvDesktopAppWF.UploadWizard
{
	partial class SmvBFUploadValidateTranslationsPageMT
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "150",
            "9",
            "Example error message.  The VIN is a required field"}, -1);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label_NoErrorsMessage = new System.Windows.Forms.Label();
			this.listView_ValidationErrors = new System.Windows.Forms.ListView();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.progressBar_FileLoading = new System.Windows.Forms.ProgressBar();
			this.listView_Translations = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox_Translations = new System.Windows.Forms.GroupBox();
			this.groupBox_SourceLines = new System.Windows.Forms.GroupBox();
			this.listView_SourceLine = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_FilePath = new System.Windows.Forms.TextBox();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.timer_Progress = new System.Windows.Forms.Timer(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox_Translations.SuspendLayout();
			this.groupBox_SourceLines.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.label_NoErrorsMessage);
			this.groupBox1.Controls.Add(this.listView_ValidationErrors);
			this.groupBox1.Location = new System.Drawing.Point(3, 67);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(632, 190);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Vaidation Errors:";
			// 
			// label_NoErrorsMessage
			// 
			this.label_NoErrorsMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label_NoErrorsMessage.Enabled = false;
			this.label_NoErrorsMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_NoErrorsMessage.Location = new System.Drawing.Point(9, 84);
			this.label_NoErrorsMessage.Name = "label_NoErrorsMessage";
			this.label_NoErrorsMessage.Size = new System.Drawing.Size(617, 51);
			this.label_NoErrorsMessage.TabIndex = 2;
			this.label_NoErrorsMessage.Text = "No validation errors found.  Continue to the next page.";
			this.label_NoErrorsMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_NoErrorsMessage.Visible = false;
			// 
			// listView_ValidationErrors
			// 
			this.listView_ValidationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView_ValidationErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader13});
			this.listView_ValidationErrors.FullRowSelect = true;
			this.listView_ValidationErrors.HideSelection = false;
			this.listView_ValidationErrors.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem6});
			this.listView_ValidationErrors.Location = new System.Drawing.Point(9, 24);
			this.listView_ValidationErrors.Name = "listView_ValidationErrors";
			this.listView_ValidationErrors.Size = new System.Drawing.Size(617, 160);
			this.listView_ValidationErrors.TabIndex = 1;
			this.listView_ValidationErrors.UseCompatibleStateImageBehavior = false;
			this.listView_ValidationErrors.View = System.Windows.Forms.View.Details;
			this.listView_ValidationErrors.SelectedIndexChanged += new System.EventHandler(this.listView_ValidationErrors_SelectedIndexChanged);
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Line #";
			this.columnHeader9.Width = 52;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Count";
			this.columnHeader10.Width = 47;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "Error";
			this.columnHeader13.Width = 492;
			// 
			// progressBar_FileLoading
			// 
			this.progressBar_FileLoading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar_FileLoading.Location = new System.Drawing.Point(408, 6);
			this.progressBar_FileLoading.Name = "progressBar_FileLoading";
			this.progressBar_FileLoading.Size = new System.Drawing.Size(221, 23);
			this.progressBar_FileLoading.TabIndex = 3;
			this.progressBar_FileLoading.Visible = false;
			// 
			// listView_Translations
			// 
			this.listView_Translations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView_Translations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader5,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader14,
            this.columnHeader15});
			this.listView_Translations.FullRowSelect = true;
			this.listView_Translations.GridLines = true;
			this.listView_Translations.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Translations.HideSelection = false;
			this.listView_Translations.Location = new System.Drawing.Point(6, 21);
			this.listView_Translations.MultiSelect = false;
			this.listView_Translations.Name = "listView_Translations";
			this.listView_Translations.Size = new System.Drawing.Size(620, 119);
			this.listView_Translations.TabIndex = 3;
			this.listView_Translations.UseCompatibleStateImageBehavior = false;
			this.listView_Translations.View = System.Windows.Forms.View.Details;
			this.listView_Translations.SelectedIndexChanged += new System.EventHandler(this.listView_Translations_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Document Number";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Document Type";
			this.columnHeader2.Width = 50;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Theft Type";
			this.columnHeader3.Width = 50;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Theft Country";
			this.columnHeader4.Width = 90;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Date of Theft";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Date of Issue";
			this.columnHeader5.Width = 80;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Date of Expiration";
			this.columnHeader7.Width = 80;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Office Reference";
			this.columnHeader8.Width = 80;
			// 
			// columnHeader14
			// 
			this.columnHeader14.Text = "National Reference";
			this.columnHeader14.Width = 80;
			// 
			// columnHeader15
			// 
			this.columnHeader15.Text = "Additional Info";
			this.columnHeader15.Width = 80;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(319, 29);
			this.label1.TabIndex = 4;
			this.label1.Text = "Step 6: Validate Translations";
			// 
			// groupBox_Translations
			// 
			this.groupBox_Translations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_Translations.Controls.Add(this.listView_Translations);
			this.groupBox_Translations.Location = new System.Drawing.Point(3, 427);
			this.groupBox_Translations.Name = "groupBox_Translations";
			this.groupBox_Translations.Size = new System.Drawing.Size(632, 146);
			this.groupBox_Translations.TabIndex = 6;
			this.groupBox_Translations.TabStop = false;
			this.groupBox_Translations.Text = "Errored SMV Translations:";
			// 
			// groupBox_SourceLines
			// 
			this.groupBox_SourceLines.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_SourceLines.Controls.Add(this.listView_SourceLine);
			this.groupBox_SourceLines.Location = new System.Drawing.Point(3, 263);
			this.groupBox_SourceLines.Name = "groupBox_SourceLines";
			this.groupBox_SourceLines.Size = new System.Drawing.Size(632, 158);
			this.groupBox_SourceLines.TabIndex = 7;
			this.groupBox_SourceLines.TabStop = false;
			this.groupBox_SourceLines.Text = "Source Line in File";
			// 
			// listView_SourceLine
			// 
			this.listView_SourceLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView_SourceLine.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader12});
			this.listView_SourceLine.FullRowSelect = true;
			this.listView_SourceLine.GridLines = true;
			this.listView_SourceLine.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_SourceLine.HideSelection = false;
			this.listView_SourceLine.Location = new System.Drawing.Point(6, 21);
			this.listView_SourceLine.MultiSelect = false;
			this.listView_SourceLine.Name = "listView_SourceLine";
			this.listView_SourceLine.Size = new System.Drawing.Size(620, 131);
			this.listView_SourceLine.TabIndex = 4;
			this.listView_SourceLine.UseCompatibleStateImageBehavior = false;
			this.listView_SourceLine.View = System.Windows.Forms.View.Details;
			this.listView_SourceLine.SelectedIndexChanged += new System.EventHandler(this.listView_SourceLine_SelectedIndexChanged);
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Line #";
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "Text";
			this.columnHeader12.Width = 550;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(5, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 17);
			this.label2.TabIndex = 9;
			this.label2.Text = "File Path";
			// 
			// textBox_FilePath
			// 
			this.textBox_FilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_FilePath.Location = new System.Drawing.Point(74, 39);
			this.textBox_FilePath.Name = "textBox_FilePath";
			this.textBox_FilePath.ReadOnly = true;
			this.textBox_FilePath.Size = new System.Drawing.Size(558, 22);
			this.textBox_FilePath.TabIndex = 8;
			this.textBox_FilePath.Text = "C:\\INTERPOL Batch Files\\SLTD_20220817a.CSV";
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// timer_Progress
			// 
			this.timer_Progress.Tick += new System.EventHandler(this.timer_Progress_Tick);
			// 
			// SmvBFUploadValidateTranslationsPageMT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_FilePath);
			this.Controls.Add(this.progressBar_FileLoading);
			this.Controls.Add(this.groupBox_SourceLines);
			this.Controls.Add(this.groupBox_Translations);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Name = "SmvBFUploadValidateTranslationsPageMT";
			this.Size = new System.Drawing.Size(638, 576);
			this.groupBox1.ResumeLayout(false);
			this.groupBox_Translations.ResumeLayout(false);
			this.groupBox_SourceLines.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listView_Translations;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar_FileLoading;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ListView listView_ValidationErrors;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.GroupBox groupBox_Translations;
		private System.Windows.Forms.GroupBox groupBox_SourceLines;
		private System.Windows.Forms.ListView listView_SourceLine;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_FilePath;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.Label label_NoErrorsMessage;
		private System.Windows.Forms.Timer timer_Progress;
	}
}
