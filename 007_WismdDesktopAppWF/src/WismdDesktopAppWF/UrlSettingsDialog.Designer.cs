namespace WismdDesktopAppWF
{
    partial class UrlSettingsDialog
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UrlSettingsDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_CustomDomain = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxUrlPreview = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxDefaultDomain = new System.Windows.Forms.TextBox();
            this.radioButtonDomainCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonDomainDefault = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonPortCustom = new System.Windows.Forms.RadioButton();
            this.textboxPortCustom = new System.Windows.Forms.TextBox();
            this.textBoxPortTest = new System.Windows.Forms.TextBox();
            this.radioButtonPortProduction = new System.Windows.Forms.RadioButton();
            this.radioButtonPortTest = new System.Windows.Forms.RadioButton();
            this.textBoxPortProduction = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButtonSubUrlCustom = new System.Windows.Forms.RadioButton();
            this.textboxSubUrlCustom = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.radioButtonSubUrlProduction = new System.Windows.Forms.RadioButton();
            this.radioButtonSubUrlTest = new System.Windows.Forms.RadioButton();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textBox_CustomDomain
            // 
            resources.ApplyResources(this.textBox_CustomDomain, "textBox_CustomDomain");
            this.textBox_CustomDomain.Name = "textBox_CustomDomain";
            this.textBox_CustomDomain.ReadOnly = true;
            this.textBox_CustomDomain.Leave += new System.EventHandler(this.textBox_CustomDomain_Leave);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // button_Ok
            // 
            this.button_Ok.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.button_Ok, "button_Ok");
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.textBoxUrlPreview);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBoxUrlPreview
            // 
            resources.ApplyResources(this.textBoxUrlPreview, "textBoxUrlPreview");
            this.textBoxUrlPreview.Name = "textBoxUrlPreview";
            this.textBoxUrlPreview.ReadOnly = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.textBoxDefaultDomain);
            this.groupBox2.Controls.Add(this.radioButtonDomainCustom);
            this.groupBox2.Controls.Add(this.radioButtonDomainDefault);
            this.groupBox2.Controls.Add(this.textBox_CustomDomain);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // textBoxDefaultDomain
            // 
            resources.ApplyResources(this.textBoxDefaultDomain, "textBoxDefaultDomain");
            this.textBoxDefaultDomain.Name = "textBoxDefaultDomain";
            this.textBoxDefaultDomain.ReadOnly = true;
            // 
            // radioButtonDomainCustom
            // 
            resources.ApplyResources(this.radioButtonDomainCustom, "radioButtonDomainCustom");
            this.radioButtonDomainCustom.Name = "radioButtonDomainCustom";
            this.radioButtonDomainCustom.UseVisualStyleBackColor = true;
            this.radioButtonDomainCustom.CheckedChanged += new System.EventHandler(this.radioButtonDomainCustom_CheckedChanged);
            // 
            // radioButtonDomainDefault
            // 
            resources.ApplyResources(this.radioButtonDomainDefault, "radioButtonDomainDefault");
            this.radioButtonDomainDefault.Checked = true;
            this.radioButtonDomainDefault.Name = "radioButtonDomainDefault";
            this.radioButtonDomainDefault.TabStop = true;
            this.radioButtonDomainDefault.UseVisualStyleBackColor = true;
            this.radioButtonDomainDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefaultDomain_CheckedChanged);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.radioButtonPortCustom);
            this.groupBox4.Controls.Add(this.textboxPortCustom);
            this.groupBox4.Controls.Add(this.textBoxPortTest);
            this.groupBox4.Controls.Add(this.radioButtonPortProduction);
            this.groupBox4.Controls.Add(this.radioButtonPortTest);
            this.groupBox4.Controls.Add(this.textBoxPortProduction);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // radioButtonPortCustom
            // 
            resources.ApplyResources(this.radioButtonPortCustom, "radioButtonPortCustom");
            this.radioButtonPortCustom.Name = "radioButtonPortCustom";
            this.radioButtonPortCustom.UseVisualStyleBackColor = true;
            this.radioButtonPortCustom.CheckedChanged += new System.EventHandler(this.radioButtonPortCustom_CheckedChanged);
            // 
            // textboxPortCustom
            // 
            resources.ApplyResources(this.textboxPortCustom, "textboxPortCustom");
            this.textboxPortCustom.Name = "textboxPortCustom";
            this.textboxPortCustom.ReadOnly = true;
            this.textboxPortCustom.Leave += new System.EventHandler(this.textboxPortCustom_Leave);
            // 
            // textBoxPortTest
            // 
            resources.ApplyResources(this.textBoxPortTest, "textBoxPortTest");
            this.textBoxPortTest.Name = "textBoxPortTest";
            this.textBoxPortTest.ReadOnly = true;
            // 
            // radioButtonPortProduction
            // 
            resources.ApplyResources(this.radioButtonPortProduction, "radioButtonPortProduction");
            this.radioButtonPortProduction.Name = "radioButtonPortProduction";
            this.radioButtonPortProduction.UseVisualStyleBackColor = true;
            // 
            // radioButtonPortTest
            // 
            resources.ApplyResources(this.radioButtonPortTest, "radioButtonPortTest");
            this.radioButtonPortTest.Checked = true;
            this.radioButtonPortTest.Name = "radioButtonPortTest";
            this.radioButtonPortTest.TabStop = true;
            this.radioButtonPortTest.UseVisualStyleBackColor = true;
            this.radioButtonPortTest.CheckedChanged += new System.EventHandler(this.radioButtonPortTest_CheckedChanged);
            // 
            // textBoxPortProduction
            // 
            resources.ApplyResources(this.textBoxPortProduction, "textBoxPortProduction");
            this.textBoxPortProduction.Name = "textBoxPortProduction";
            this.textBoxPortProduction.ReadOnly = true;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.radioButtonSubUrlCustom);
            this.groupBox5.Controls.Add(this.textboxSubUrlCustom);
            this.groupBox5.Controls.Add(this.textBox3);
            this.groupBox5.Controls.Add(this.radioButtonSubUrlProduction);
            this.groupBox5.Controls.Add(this.radioButtonSubUrlTest);
            this.groupBox5.Controls.Add(this.textBox4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // radioButtonSubUrlCustom
            // 
            resources.ApplyResources(this.radioButtonSubUrlCustom, "radioButtonSubUrlCustom");
            this.radioButtonSubUrlCustom.Name = "radioButtonSubUrlCustom";
            this.radioButtonSubUrlCustom.UseVisualStyleBackColor = true;
            this.radioButtonSubUrlCustom.CheckedChanged += new System.EventHandler(this.radioButtonSubUrlCustom_CheckedChanged);
            // 
            // textboxSubUrlCustom
            // 
            resources.ApplyResources(this.textboxSubUrlCustom, "textboxSubUrlCustom");
            this.textboxSubUrlCustom.Name = "textboxSubUrlCustom";
            this.textboxSubUrlCustom.ReadOnly = true;
            this.textboxSubUrlCustom.Leave += new System.EventHandler(this.textboxSubUrlCustom_Leave);
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // radioButtonSubUrlProduction
            // 
            resources.ApplyResources(this.radioButtonSubUrlProduction, "radioButtonSubUrlProduction");
            this.radioButtonSubUrlProduction.Name = "radioButtonSubUrlProduction";
            this.radioButtonSubUrlProduction.UseVisualStyleBackColor = true;
            // 
            // radioButtonSubUrlTest
            // 
            resources.ApplyResources(this.radioButtonSubUrlTest, "radioButtonSubUrlTest");
            this.radioButtonSubUrlTest.Checked = true;
            this.radioButtonSubUrlTest.Name = "radioButtonSubUrlTest";
            this.radioButtonSubUrlTest.TabStop = true;
            this.radioButtonSubUrlTest.UseVisualStyleBackColor = true;
            this.radioButtonSubUrlTest.CheckedChanged += new System.EventHandler(this.radioButtonSubUrlTest_CheckedChanged);
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            // 
            // UrlSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.button_Ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UrlSettingsDialog";
            this.Load += new System.EventHandler(this.UrlSettingsDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox_CustomDomain;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonDomainCustom;
        private System.Windows.Forms.RadioButton radioButtonDomainDefault;
        private System.Windows.Forms.TextBox textBoxDefaultDomain;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBoxPortTest;
        private System.Windows.Forms.RadioButton radioButtonPortProduction;
        private System.Windows.Forms.RadioButton radioButtonPortTest;
        private System.Windows.Forms.TextBox textBoxPortProduction;
        private System.Windows.Forms.RadioButton radioButtonPortCustom;
        private System.Windows.Forms.TextBox textboxPortCustom;
        private System.Windows.Forms.TextBox textBoxUrlPreview;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButtonSubUrlCustom;
        private System.Windows.Forms.TextBox textboxSubUrlCustom;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.RadioButton radioButtonSubUrlProduction;
        private System.Windows.Forms.RadioButton radioButtonSubUrlTest;
        private System.Windows.Forms.TextBox textBox4;
    }
}
