namespace MelviDex.Visuals
{
    partial class MainForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labProduct = new System.Windows.Forms.Label();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.selvariaControl1 = new SelvariaControl();
            this.labStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labProduct
            // 
            this.labProduct.AutoSize = true;
            this.labProduct.Location = new System.Drawing.Point(8, 11);
            this.labProduct.Name = "labProduct";
            this.labProduct.Size = new System.Drawing.Size(47, 13);
            this.labProduct.TabIndex = 0;
            this.labProduct.Text = "Produkt:";
            // 
            // cmbProduct
            // 
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new System.Drawing.Point(61, 8);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(250, 21);
            this.cmbProduct.TabIndex = 1;
            this.cmbProduct.DropDown += new System.EventHandler(this.cmbProduct_DropDown);
            this.cmbProduct.TextChanged += new System.EventHandler(this.cmbProduct_TextChanged);
            // 
            // btnReport
            // 
            this.btnReport.Location = new System.Drawing.Point(401, 7);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(96, 23);
            this.btnReport.TabIndex = 2;
            this.btnReport.Text = "Raport...";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(508, 7);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(96, 23);
            this.btnSettings.TabIndex = 3;
            this.btnSettings.Text = "Ustawienia...";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // selvariaControl1
            // 
            this.selvariaControl1.Location = new System.Drawing.Point(0, 37);
            this.selvariaControl1.Name = "selvariaControl1";
            this.selvariaControl1.Size = new System.Drawing.Size(615, 296);
            this.selvariaControl1.TabIndex = 4;
            this.selvariaControl1.CloseClicked += new System.EventHandler(this.selvariaControl1_CloseClicked);
            // 
            // labStatus
            // 
            this.labStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.labStatus.Location = new System.Drawing.Point(0, 337);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(615, 20);
            this.labStatus.TabIndex = 5;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 357);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.selvariaControl1);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.cmbProduct);
            this.Controls.Add(this.labProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "MelviDex";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labProduct;
        internal System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Button btnSettings;
        internal SelvariaControl selvariaControl1;
        internal System.Windows.Forms.Label labStatus;
    }
}
