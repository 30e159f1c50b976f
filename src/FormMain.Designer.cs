namespace GLZip
{
    partial class FormMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.progressBarZip = new System.Windows.Forms.ProgressBar();
            this.buttonUnpackZip = new System.Windows.Forms.Button();
            this.buttonViewLinks = new System.Windows.Forms.Button();
            this.buttonPackZip = new System.Windows.Forms.Button();
            this.buttonUnpackArchive = new System.Windows.Forms.Button();
            this.buttonCheckLevel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // progressBarZip
            // 
            this.progressBarZip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarZip.Location = new System.Drawing.Point(9, 91);
            this.progressBarZip.Name = "progressBarZip";
            this.progressBarZip.Size = new System.Drawing.Size(276, 23);
            this.progressBarZip.TabIndex = 5;
            // 
            // buttonUnpackZip
            // 
            this.buttonUnpackZip.Location = new System.Drawing.Point(9, 20);
            this.buttonUnpackZip.Name = "buttonUnpackZip";
            this.buttonUnpackZip.Size = new System.Drawing.Size(122, 23);
            this.buttonUnpackZip.TabIndex = 4;
            this.buttonUnpackZip.Text = "Unpack";
            this.buttonUnpackZip.UseVisualStyleBackColor = true;
            this.buttonUnpackZip.Click += new System.EventHandler(this.buttonUnpack_Click);
            // 
            // buttonViewLinks
            // 
            this.buttonViewLinks.Location = new System.Drawing.Point(165, 20);
            this.buttonViewLinks.Name = "buttonViewLinks";
            this.buttonViewLinks.Size = new System.Drawing.Size(120, 23);
            this.buttonViewLinks.TabIndex = 6;
            this.buttonViewLinks.Text = "View links in apk";
            this.buttonViewLinks.UseVisualStyleBackColor = true;
            this.buttonViewLinks.Click += new System.EventHandler(this.buttonViewLinks_Click);
            // 
            // buttonPackZip
            // 
            this.buttonPackZip.Location = new System.Drawing.Point(9, 47);
            this.buttonPackZip.Name = "buttonPackZip";
            this.buttonPackZip.Size = new System.Drawing.Size(122, 23);
            this.buttonPackZip.TabIndex = 7;
            this.buttonPackZip.Text = "Pack";
            this.buttonPackZip.UseVisualStyleBackColor = true;
            this.buttonPackZip.Visible = false;
            this.buttonPackZip.Click += new System.EventHandler(this.buttonPackZip_Click);
            // 
            // buttonUnpackArchive
            // 
            this.buttonUnpackArchive.Location = new System.Drawing.Point(9, 49);
            this.buttonUnpackArchive.Name = "buttonUnpackArchive";
            this.buttonUnpackArchive.Size = new System.Drawing.Size(122, 23);
            this.buttonUnpackArchive.TabIndex = 8;
            this.buttonUnpackArchive.Text = "Unpack archive";
            this.buttonUnpackArchive.UseVisualStyleBackColor = true;
            this.buttonUnpackArchive.Click += new System.EventHandler(this.buttonUnpackArchive_Click);
            // 
            // buttonCheckLevel
            // 
            this.buttonCheckLevel.Location = new System.Drawing.Point(165, 49);
            this.buttonCheckLevel.Name = "buttonCheckLevel";
            this.buttonCheckLevel.Size = new System.Drawing.Size(120, 23);
            this.buttonCheckLevel.TabIndex = 9;
            this.buttonCheckLevel.Text = "Check level";
            this.buttonCheckLevel.UseVisualStyleBackColor = true;
            this.buttonCheckLevel.Click += new System.EventHandler(this.buttonCheckLevel_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Select sdfiles folder:";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 121);
            this.Controls.Add(this.buttonCheckLevel);
            this.Controls.Add(this.buttonUnpackArchive);
            this.Controls.Add(this.buttonPackZip);
            this.Controls.Add(this.buttonViewLinks);
            this.Controls.Add(this.progressBarZip);
            this.Controls.Add(this.buttonUnpackZip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(310, 159);
            this.Name = "FormMain";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GLZip v1.0.7";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ProgressBar progressBarZip;
        private System.Windows.Forms.Button buttonUnpackZip;
        private System.Windows.Forms.Button buttonViewLinks;
        private System.Windows.Forms.Button buttonPackZip;
        private System.Windows.Forms.Button buttonUnpackArchive;
        private System.Windows.Forms.Button buttonCheckLevel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
