namespace WisdmSmvDesktopAppWF
{
    partial class SmvAboutDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmvAboutDialog));
            this.label_AppName = new System.Windows.Forms.Label();
            this.label_Copyright = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_BRISARA = new System.Windows.Forms.Label();
            this.linkLabel_EULA = new System.Windows.Forms.LinkLabel();
            this.linkLabel_Email1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_Email2 = new System.Windows.Forms.LinkLabel();
            this.label_ContactHeader = new System.Windows.Forms.Label();
            this.pictureBox_BRISARA = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label_Publisher = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BRISARA)).BeginInit();
            this.SuspendLayout();
            // 
            // label_AppName
            // 
            this.label_AppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_AppName.Location = new System.Drawing.Point(12, 12);
            this.label_AppName.Name = "label_AppName";
            this.label_AppName.Size = new System.Drawing.Size(637, 41);
            this.label_AppName.TabIndex = 1;
            this.label_AppName.Text = "NORROTOR SMV Workbench";
            this.label_AppName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_Copyright
            // 
            this.label_Copyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Copyright.Location = new System.Drawing.Point(12, 86);
            this.label_Copyright.Name = "label_Copyright";
            this.label_Copyright.Size = new System.Drawing.Size(637, 24);
            this.label_Copyright.TabIndex = 2;
            this.label_Copyright.Text = "Copyright © 2024";
            this.label_Copyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_Version
            // 
            this.label_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Version.Location = new System.Drawing.Point(12, 53);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(637, 24);
            this.label_Version.TabIndex = 3;
            this.label_Version.Text = "Version 1.0 (build 2)";
            this.label_Version.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(288, 489);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(80, 30);
            this.button_Close.TabIndex = 4;
            this.button_Close.Text = "&Close";
            this.button_Close.UseVisualStyleBackColor = true;
            // 
            // label_BRISARA
            // 
            this.label_BRISARA.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_BRISARA.Location = new System.Drawing.Point(12, 134);
            this.label_BRISARA.Name = "label_BRISARA";
            this.label_BRISARA.Size = new System.Drawing.Size(637, 24);
            this.label_BRISARA.TabIndex = 5;
            this.label_BRISARA.Text = "Example National Office";
            this.label_BRISARA.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkLabel_EULA
            // 
            this.linkLabel_EULA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel_EULA.AutoSize = true;
            this.linkLabel_EULA.Location = new System.Drawing.Point(456, 502);
            this.linkLabel_EULA.Name = "linkLabel_EULA";
            this.linkLabel_EULA.Size = new System.Drawing.Size(193, 17);
            this.linkLabel_EULA.TabIndex = 7;
            this.linkLabel_EULA.TabStop = true;
            this.linkLabel_EULA.Text = "End User License Agreement";
            this.toolTip1.SetToolTip(this.linkLabel_EULA, "Read the EULA");
            this.linkLabel_EULA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_EULA_LinkClicked);
            // 
            // linkLabel_Email1
            // 
            this.linkLabel_Email1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.linkLabel_Email1.AutoSize = true;
            this.linkLabel_Email1.Location = new System.Drawing.Point(224, 422);
            this.linkLabel_Email1.Name = "linkLabel_Email1";
            this.linkLabel_Email1.Size = new System.Drawing.Size(200, 17);
            this.linkLabel_Email1.TabIndex = 8;
            this.linkLabel_Email1.TabStop = true;
            this.linkLabel_Email1.Text = "training@bureau.example";
            this.toolTip1.SetToolTip(this.linkLabel_Email1, "Send an email to training@bureau.example");
            this.linkLabel_Email1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Email1_LinkClicked);
            // 
            // linkLabel_Email2
            // 
            this.linkLabel_Email2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.linkLabel_Email2.AutoSize = true;
            this.linkLabel_Email2.Location = new System.Drawing.Point(224, 449);
            this.linkLabel_Email2.Name = "linkLabel_Email2";
            this.linkLabel_Email2.Size = new System.Drawing.Size(189, 17);
            this.linkLabel_Email2.TabIndex = 9;
            this.linkLabel_Email2.TabStop = true;
            this.linkLabel_Email2.Text = "training@office.example";
            this.toolTip1.SetToolTip(this.linkLabel_Email2, "Send an email to training@office.example");
            this.linkLabel_Email2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Email2_LinkClicked);
            // 
            // label_ContactHeader
            // 
            this.label_ContactHeader.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label_ContactHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ContactHeader.Location = new System.Drawing.Point(227, 392);
            this.label_ContactHeader.Name = "label_ContactHeader";
            this.label_ContactHeader.Size = new System.Drawing.Size(197, 24);
            this.label_ContactHeader.TabIndex = 10;
            this.label_ContactHeader.Text = "Contact:";
            this.label_ContactHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox_BRISARA
            // 
            this.pictureBox_BRISARA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_BRISARA.Image = global::WisdmSmvDesktopAppWF.Properties.Resources.BRISARA_Logo1;
            this.pictureBox_BRISARA.InitialImage = null;
            this.pictureBox_BRISARA.Location = new System.Drawing.Point(224, 173);
            this.pictureBox_BRISARA.Name = "pictureBox_BRISARA";
            this.pictureBox_BRISARA.Size = new System.Drawing.Size(205, 205);
            this.pictureBox_BRISARA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_BRISARA.TabIndex = 12;
            this.pictureBox_BRISARA.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_BRISARA, "Visit the Example Bureau web site");
            this.pictureBox_BRISARA.Click += new System.EventHandler(this.pictureBox_BRISARA_Click);
            // 
            // label_Publisher
            // 
            this.label_Publisher.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Publisher.Location = new System.Drawing.Point(12, 110);
            this.label_Publisher.Name = "label_Publisher";
            this.label_Publisher.Size = new System.Drawing.Size(637, 24);
            this.label_Publisher.TabIndex = 24;
            this.label_Publisher.Text = "Example Bureau";
            this.label_Publisher.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SmvAboutDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(662, 531);
            this.Controls.Add(this.label_Publisher);
            this.Controls.Add(this.pictureBox_BRISARA);
            this.Controls.Add(this.label_ContactHeader);
            this.Controls.Add(this.linkLabel_Email2);
            this.Controls.Add(this.linkLabel_Email1);
            this.Controls.Add(this.linkLabel_EULA);
            this.Controls.Add(this.label_BRISARA);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_Copyright);
            this.Controls.Add(this.label_AppName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmvAboutDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BRISARA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_AppName;
        private System.Windows.Forms.Label label_Copyright;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label_BRISARA;
        private System.Windows.Forms.LinkLabel linkLabel_EULA;
        private System.Windows.Forms.LinkLabel linkLabel_Email1;
        private System.Windows.Forms.LinkLabel linkLabel_Email2;
        private System.Windows.Forms.Label label_ContactHeader;
        private System.Windows.Forms.PictureBox pictureBox_BRISARA;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label_Publisher;
    }
}
