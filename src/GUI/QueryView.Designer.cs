namespace OBBETEC.GUI
{
    partial class QueryView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RichTextBox ui_query;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem ui_CopyTo;
        private System.Windows.Forms.ToolStripMenuItem ui_ExportCSV;
        private System.Windows.Forms.DataGridView ui_QueryResult;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton ui_ExecuteButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryView));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ui_query = new System.Windows.Forms.RichTextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.ui_ExecuteButton = new System.Windows.Forms.ToolStripButton();
            this.ui_QueryResult = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.ui_CopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.ui_ExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ui_QueryResult)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ui_query);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ui_QueryResult);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(798, 665);
            this.splitContainer1.SplitterDistance = 293;
            this.splitContainer1.TabIndex = 0;
            // 
            // ui_query
            // 
            this.ui_query.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ui_query.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ui_query.Location = new System.Drawing.Point(0, 25);
            this.ui_query.Name = "ui_query";
            this.ui_query.Size = new System.Drawing.Size(798, 268);
            this.ui_query.TabIndex = 0;
            this.ui_query.Text = "";
            this.ui_query.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ui_query_PreviewKeyDown);
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ui_ExecuteButton});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(798, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // ui_ExecuteButton
            // 
            this.ui_ExecuteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ui_ExecuteButton.Image = ((System.Drawing.Image)(resources.GetObject("ui_ExecuteButton.Image")));
            this.ui_ExecuteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ui_ExecuteButton.Name = "ui_ExecuteButton";
            this.ui_ExecuteButton.Size = new System.Drawing.Size(51, 22);
            this.ui_ExecuteButton.Text = "Execute";
            this.ui_ExecuteButton.ToolTipText = "Execute (F9)";
            this.ui_ExecuteButton.Click += new System.EventHandler(this.ui_ExecuteButton_Click);
            // 
            // ui_QueryResult
            // 
            this.ui_QueryResult.AllowUserToAddRows = false;
            this.ui_QueryResult.AllowUserToDeleteRows = false;
            this.ui_QueryResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ui_QueryResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ui_QueryResult.Location = new System.Drawing.Point(0, 25);
            this.ui_QueryResult.Name = "ui_QueryResult";
            this.ui_QueryResult.ReadOnly = true;
            this.ui_QueryResult.Size = new System.Drawing.Size(798, 343);
            this.ui_QueryResult.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(798, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ui_CopyTo,
            this.ui_ExportCSV});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(85, 22);
            this.toolStripDropDownButton1.Text = "Export result";
            // 
            // ui_CopyTo
            // 
            this.ui_CopyTo.Name = "ui_CopyTo";
            this.ui_CopyTo.Size = new System.Drawing.Size(152, 22);
            this.ui_CopyTo.Text = "Copy To...";
            this.ui_CopyTo.Click += new System.EventHandler(this.ui_CopyTo_Click);
            // 
            // ui_ExportCSV
            // 
            this.ui_ExportCSV.Name = "ui_ExportCSV";
            this.ui_ExportCSV.Size = new System.Drawing.Size(152, 22);
            this.ui_ExportCSV.Text = "CSV...";
            this.ui_ExportCSV.Visible = false;
            this.ui_ExportCSV.Click += new System.EventHandler(this.ui_ExportCSV_Click);
            // 
            // QueryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "QueryView";
            this.Size = new System.Drawing.Size(798, 665);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ui_QueryResult)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
