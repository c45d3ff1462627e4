using System.Windows.Forms;
namespace VMAudioFixTray {
    partial class frmAbout {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.linkLabelWebsite = new System.Windows.Forms.LinkLabel();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelMode = new System.Windows.Forms.Label();
            this.labelWebsite = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(307, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(12, 12);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(280, 13);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = ".";
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(12, 31);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(3);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(280, 13);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = ".";
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(12, 50);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(3);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(280, 13);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Text = ".";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(12, 69);
            this.labelCopyright.Margin = new System.Windows.Forms.Padding(3);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(280, 13);
            this.labelCopyright.TabIndex = 4;
            this.labelCopyright.Text = ".";
            // 
            // linkLabelWebsite
            // 
            this.linkLabelWebsite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelWebsite.Location = new System.Drawing.Point(67, 88);
            this.linkLabelWebsite.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.linkLabelWebsite.Name = "linkLabelWebsite";
            this.linkLabelWebsite.Size = new System.Drawing.Size(219, 13);
            this.linkLabelWebsite.TabIndex = 6;
            this.linkLabelWebsite.TabStop = true;
            this.linkLabelWebsite.Text = "www.peltaro.example";
            this.linkLabelWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebsite_LinkClicked);
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 147);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(3);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(280, 13);
            this.labelStatus.TabIndex = 8;
            this.labelStatus.Text = ".";
            // 
            // labelMode
            // 
            this.labelMode.Location = new System.Drawing.Point(12, 128);
            this.labelMode.Margin = new System.Windows.Forms.Padding(3);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(280, 13);
            this.labelMode.TabIndex = 7;
            this.labelMode.Text = ".";
            // 
            // labelWebsite
            // 
            this.labelWebsite.Location = new System.Drawing.Point(12, 88);
            this.labelWebsite.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.labelWebsite.Name = "labelWebsite";
            this.labelWebsite.Size = new System.Drawing.Size(55, 13);
            this.labelWebsite.TabIndex = 5;
            this.labelWebsite.Text = "Web site:";
            // 
            // frmAbout
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(394, 172);
            this.Controls.Add(this.labelWebsite);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.linkLabelWebsite);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About VMAudioFixTray";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Button buttonClose;
        private Label labelTitle;
        private Label labelDescription;
        private Label labelVersion;
        private Label labelCopyright;
        private LinkLabel linkLabelWebsite;
        private Label labelStatus;
        private Label labelMode;
        private Label labelWebsite;
    }
}
