namespace GLZip
{
    partial class FormLinks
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
            this.textBoxLinks = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxLinks
            // 
            this.textBoxLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLinks.Multiline = true;
            this.textBoxLinks.Name = "textBoxLinks";
            this.textBoxLinks.ReadOnly = true;
            this.textBoxLinks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLinks.TabIndex = 0;
            // 
            // FormLinks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.textBoxLinks);
            this.Name = "FormLinks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Links";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxLinks;
    }
}
