namespace TORVIRIA.Fiddler.Inspectors
{
    partial class ucDataSetInspector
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
            this.tcTabs = new System.Windows.Forms.TabControl();
            this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sizeColumnsOnHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sizeColumnsOnValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtError = new System.Windows.Forms.TextBox();
            this.mnuContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcTabs
            // 
            this.tcTabs.Location = new System.Drawing.Point(0, 0);
            this.tcTabs.Name = "tcTabs";
            this.tcTabs.SelectedIndex = 0;
            this.tcTabs.Size = new System.Drawing.Size(310, 261);
            this.tcTabs.TabIndex = 5;
            // 
            // mnuContext
            // 
            this.mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sizeColumnsOnHeaderToolStripMenuItem,
            this.sizeColumnsOnValueToolStripMenuItem,
            this.resizableToolStripMenuItem});
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Size = new System.Drawing.Size(200, 70);
            // 
            // sizeColumnsOnHeaderToolStripMenuItem
            // 
            this.sizeColumnsOnHeaderToolStripMenuItem.Name = "sizeColumnsOnHeaderToolStripMenuItem";
            this.sizeColumnsOnHeaderToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.sizeColumnsOnHeaderToolStripMenuItem.Text = "Size columns on header";
            this.sizeColumnsOnHeaderToolStripMenuItem.Click += new System.EventHandler(this.sizeColumnsOnHeaderToolStripMenuItem_Click);
            // 
            // sizeColumnsOnValueToolStripMenuItem
            // 
            this.sizeColumnsOnValueToolStripMenuItem.Name = "sizeColumnsOnValueToolStripMenuItem";
            this.sizeColumnsOnValueToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.sizeColumnsOnValueToolStripMenuItem.Text = "Size columns on value";
            this.sizeColumnsOnValueToolStripMenuItem.Click += new System.EventHandler(this.sizeColumnsOnValueToolStripMenuItem_Click);
            // 
            // resizableToolStripMenuItem
            // 
            this.resizableToolStripMenuItem.Name = "resizableToolStripMenuItem";
            this.resizableToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.resizableToolStripMenuItem.Text = "Resizable";
            this.resizableToolStripMenuItem.Click += new System.EventHandler(this.resizableToolStripMenuItem_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(31, 298);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(248, 60);
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "Please select a session...";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtError
            // 
            this.txtError.Location = new System.Drawing.Point(48, 267);
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.Size = new System.Drawing.Size(231, 35);
            this.txtError.TabIndex = 7;
            // 
            // ucDataSetInspector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.tcTabs);
            this.Name = "ucDataSetInspector";
            this.Size = new System.Drawing.Size(400, 400);
            this.mnuContext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tcTabs;
        private System.Windows.Forms.ContextMenuStrip mnuContext;
        private System.Windows.Forms.ToolStripMenuItem sizeColumnsOnHeaderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sizeColumnsOnValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resizableToolStripMenuItem;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtError;
    }
}
