namespace RenlaVel {
    partial class MainMenu {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainMenu ) );
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tssUserId = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssFirmName = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssFinancialYear = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLastTransactionDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip = new System.Windows.Forms.ToolTip( this.components );
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.Aquamarine;
            this.statusStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tssUserId,
            this.tssFirmName,
            this.tssFinancialYear,
            this.tssLastTransactionDate,
            this.toolStripStatusLabel,
            this.tssVersion} );
            this.statusStrip.Location = new System.Drawing.Point( 0, 602 );
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding( 1, 0, 16, 0 );
            this.statusStrip.Size = new System.Drawing.Size( 1183, 22 );
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // tssUserId
            // 
            this.tssUserId.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.tssUserId.ForeColor = System.Drawing.Color.Red;
            this.tssUserId.Name = "tssUserId";
            this.tssUserId.Size = new System.Drawing.Size( 45, 17 );
            this.tssUserId.Text = "UserId";
            // 
            // tssFirmName
            // 
            this.tssFirmName.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.tssFirmName.ForeColor = System.Drawing.Color.DarkBlue;
            this.tssFirmName.Name = "tssFirmName";
            this.tssFirmName.Size = new System.Drawing.Size( 64, 17 );
            this.tssFirmName.Text = "FirmName";
            // 
            // tssFinancialYear
            // 
            this.tssFinancialYear.ActiveLinkColor = System.Drawing.Color.Olive;
            this.tssFinancialYear.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.tssFinancialYear.ForeColor = System.Drawing.Color.DarkGreen;
            this.tssFinancialYear.Name = "tssFinancialYear";
            this.tssFinancialYear.Size = new System.Drawing.Size( 82, 17 );
            this.tssFinancialYear.Text = "FinancialYear";
            // 
            // tssLastTransactionDate
            // 
            this.tssLastTransactionDate.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.tssLastTransactionDate.ForeColor = System.Drawing.Color.Crimson;
            this.tssLastTransactionDate.Name = "tssLastTransactionDate";
            this.tssLastTransactionDate.Size = new System.Drawing.Size( 125, 17 );
            this.tssLastTransactionDate.Text = "LastTransactionDate";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.toolStripStatusLabel.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size( 239, 17 );
            this.toolStripStatusLabel.Text = "    © 1998 - 2025  Northwind Systems";
            // 
            // tssVersion
            // 
            this.tssVersion.Name = "tssVersion";
            this.tssVersion.Size = new System.Drawing.Size( 24, 17 );
            this.tssVersion.Text = "Ver";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.Aquamarine;
            this.menuStrip.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.menuStrip.Location = new System.Drawing.Point( 0, 0 );
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding( 7, 2, 0, 2 );
            this.menuStrip.Size = new System.Drawing.Size( 1183, 24 );
            this.menuStrip.TabIndex = 6;
            this.menuStrip.Text = "menuStrip1";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler( this.backgroundWorker1_DoWork );
            // 
            // MainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1183, 624 );
            this.Controls.Add( this.statusStrip );
            this.Controls.Add( this.menuStrip );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.Icon = ( ( System.Drawing.Icon ) ( resources.GetObject( "$this.Icon" ) ) );
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point( 1, 51 );
            this.Name = "MainMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Quarozo Co-Operative Society";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.MainMenu_FormClosed );
            this.Load += new System.EventHandler( this.MainMenu_Load );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.MainMenu_KeyDown );
            this.statusStrip.ResumeLayout( false );
            this.statusStrip.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripStatusLabel tssUserId;
        private System.Windows.Forms.ToolStripStatusLabel tssFirmName;
        private System.Windows.Forms.ToolStripStatusLabel tssFinancialYear;
        private System.Windows.Forms.ToolStripStatusLabel tssLastTransactionDate;
        private System.Windows.Forms.ToolStripStatusLabel tssVersion;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
