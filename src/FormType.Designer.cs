namespace GLZip
{
    partial class FormType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormType));
            this.radioButtonPVRT = new System.Windows.Forms.RadioButton();
            this.radioButtonATC = new System.Windows.Forms.RadioButton();
            this.radioButtonDXT = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioButtonPVRT
            // 
            this.radioButtonPVRT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.radioButtonPVRT.AutoSize = true;
            this.radioButtonPVRT.Location = new System.Drawing.Point(12, 12);
            this.radioButtonPVRT.Name = "radioButtonPVRT";
            this.radioButtonPVRT.Size = new System.Drawing.Size(54, 17);
            this.radioButtonPVRT.TabIndex = 0;
            this.radioButtonPVRT.TabStop = true;
            this.radioButtonPVRT.Text = "PVRT";
            this.radioButtonPVRT.UseVisualStyleBackColor = true;
            this.radioButtonPVRT.CheckedChanged += new System.EventHandler(this.radioButtonPVRT_CheckedChanged);
            // 
            // radioButtonATC
            // 
            this.radioButtonATC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.radioButtonATC.AutoSize = true;
            this.radioButtonATC.Location = new System.Drawing.Point(12, 35);
            this.radioButtonATC.Name = "radioButtonATC";
            this.radioButtonATC.Size = new System.Drawing.Size(46, 17);
            this.radioButtonATC.TabIndex = 1;
            this.radioButtonATC.TabStop = true;
            this.radioButtonATC.Text = "ATC";
            this.radioButtonATC.UseVisualStyleBackColor = true;
            this.radioButtonATC.CheckedChanged += new System.EventHandler(this.radioButtonATC_CheckedChanged);
            // 
            // radioButtonDXT
            // 
            this.radioButtonDXT.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.radioButtonDXT.AutoSize = true;
            this.radioButtonDXT.Location = new System.Drawing.Point(12, 58);
            this.radioButtonDXT.Name = "radioButtonDXT";
            this.radioButtonDXT.Size = new System.Drawing.Size(47, 17);
            this.radioButtonDXT.TabIndex = 2;
            this.radioButtonDXT.TabStop = true;
            this.radioButtonDXT.Text = "DXT";
            this.radioButtonDXT.UseVisualStyleBackColor = true;
            this.radioButtonDXT.CheckedChanged += new System.EventHandler(this.radioButtonDXT_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(106, 33);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FormType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 95);
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.radioButtonDXT);
            this.Controls.Add(this.radioButtonATC);
            this.Controls.Add(this.radioButtonPVRT);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(208, 133);
            this.Name = "FormType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select type";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton radioButtonPVRT;
        private System.Windows.Forms.RadioButton radioButtonATC;
        private System.Windows.Forms.RadioButton radioButtonDXT;
        private System.Windows.Forms.Button buttonOK;
    }
}
