namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCFirmwareUpdate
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
            this.btn_Update = new System.Windows.Forms.Button();
            this.tb_filename = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_InitializeFw = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Update
            // 
            this.btn_Update.Location = new System.Drawing.Point(3, 124);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(75, 23);
            this.btn_Update.TabIndex = 0;
            this.btn_Update.Text = "Update";
            this.btn_Update.UseVisualStyleBackColor = true;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // tb_filename
            // 
            this.tb_filename.Location = new System.Drawing.Point(2, 19);
            this.tb_filename.Name = "tb_filename";
            this.tb_filename.Size = new System.Drawing.Size(276, 20);
            this.tb_filename.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Filename:";
            // 
            // btn_InitializeFw
            // 
            this.btn_InitializeFw.Location = new System.Drawing.Point(0, 41);
            this.btn_InitializeFw.Name = "btn_InitializeFw";
            this.btn_InitializeFw.Size = new System.Drawing.Size(75, 23);
            this.btn_InitializeFw.TabIndex = 3;
            this.btn_InitializeFw.Text = "Initialize Fw";
            this.btn_InitializeFw.UseVisualStyleBackColor = true;
            this.btn_InitializeFw.Click += new System.EventHandler(this.btn_InitializeFw_Click);
            // 
            // UCFirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_InitializeFw);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_filename);
            this.Controls.Add(this.btn_Update);
            this.Name = "UCFirmwareUpdate";
            this.Size = new System.Drawing.Size(331, 190);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btn_Update;
        private System.Windows.Forms.TextBox tb_filename;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_InitializeFw;
    }
}
