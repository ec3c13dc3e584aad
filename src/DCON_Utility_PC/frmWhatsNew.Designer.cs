namespace DCON_Utility_PC
{
    partial class frmWhatsNew
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckWhatsnew = new System.Windows.Forms.CheckBox();
            this.tabFolder = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lstItem_en = new System.Windows.Forms.ListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lstItem_tc = new System.Windows.Forms.ListBox();
            this.tabFolder.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckWhatsnew
            // 
            this.ckWhatsnew.AutoSize = true;
            this.ckWhatsnew.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckWhatsnew.Location = new System.Drawing.Point(3, 585);
            this.ckWhatsnew.Name = "ckWhatsnew";
            this.ckWhatsnew.Size = new System.Drawing.Size(226, 20);
            this.ckWhatsnew.TabIndex = 1;
            this.ckWhatsnew.Text = "Don\'t show this message next time";
            this.ckWhatsnew.UseVisualStyleBackColor = true;
            // 
            // tabFolder
            // 
            this.tabFolder.Controls.Add(this.tabPage1);
            this.tabFolder.Controls.Add(this.tabPage2);
            this.tabFolder.Font = new System.Drawing.Font("PMingLiU", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tabFolder.Location = new System.Drawing.Point(3, 7);
            this.tabFolder.Name = "tabFolder";
            this.tabFolder.SelectedIndex = 0;
            this.tabFolder.Size = new System.Drawing.Size(910, 572);
            this.tabFolder.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lstItem_en);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(902, 543);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "English";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lstItem_en
            // 
            this.lstItem_en.FormattingEnabled = true;
            this.lstItem_en.HorizontalScrollbar = true;
            this.lstItem_en.ItemHeight = 15;
            this.lstItem_en.Location = new System.Drawing.Point(5, 2);
            this.lstItem_en.Name = "lstItem_en";
            this.lstItem_en.ScrollAlwaysVisible = true;
            this.lstItem_en.Size = new System.Drawing.Size(891, 529);
            this.lstItem_en.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lstItem_tc);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(902, 543);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Chinese";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lstItem_tc
            // 
            this.lstItem_tc.Font = new System.Drawing.Font("PMingLiU", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lstItem_tc.FormattingEnabled = true;
            this.lstItem_tc.HorizontalScrollbar = true;
            this.lstItem_tc.ItemHeight = 15;
            this.lstItem_tc.Location = new System.Drawing.Point(5, 6);
            this.lstItem_tc.Name = "lstItem_tc";
            this.lstItem_tc.ScrollAlwaysVisible = true;
            this.lstItem_tc.Size = new System.Drawing.Size(894, 529);
            this.lstItem_tc.TabIndex = 4;
            // 
            // frmWhatsNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(916, 606);
            this.Controls.Add(this.tabFolder);
            this.Controls.Add(this.ckWhatsnew);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWhatsNew";
            this.Text = "What\'s New";
            this.Load += new System.EventHandler(this.frmWhatsNew_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWhatsNew_FormClosing);
            this.tabFolder.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox ckWhatsnew;
        private System.Windows.Forms.TabControl tabFolder;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListBox lstItem_tc;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListBox lstItem_en;    
    }
}
