namespace MelviDex.Visuals
{
    partial class ConnectionForm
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
            this.labProtocol = new System.Windows.Forms.Label();
            this.cmbProtocol = new System.Windows.Forms.ComboBox();
            this.labDeviceType = new System.Windows.Forms.Label();
            this.cmbDeviceType = new System.Windows.Forms.ComboBox();
            this.labPortName = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.labBaudRate = new System.Windows.Forms.Label();
            this.numBaudRate = new System.Windows.Forms.NumericUpDown();
            this.labParity = new System.Windows.Forms.Label();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.labDataBits = new System.Windows.Forms.Label();
            this.numDataBits = new System.Windows.Forms.NumericUpDown();
            this.labStopBits = new System.Windows.Forms.Label();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.labModbusDevId = new System.Windows.Forms.Label();
            this.numModbusDevId = new System.Windows.Forms.NumericUpDown();
            this.chkKbdInp = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModbusDevId)).BeginInit();
            this.SuspendLayout();
            // 
            // labProtocol
            // 
            this.labProtocol.AutoSize = true;
            this.labProtocol.Location = new System.Drawing.Point(12, 15);
            this.labProtocol.Name = "labProtocol";
            this.labProtocol.TabIndex = 0;
            this.labProtocol.Text = "Protokół:";
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProtocol.Location = new System.Drawing.Point(110, 12);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new System.Drawing.Size(150, 21);
            this.cmbProtocol.TabIndex = 1;
            // 
            // labDeviceType
            // 
            this.labDeviceType.AutoSize = true;
            this.labDeviceType.Location = new System.Drawing.Point(12, 42);
            this.labDeviceType.Name = "labDeviceType";
            this.labDeviceType.TabIndex = 2;
            this.labDeviceType.Text = "Typ urządzenia:";
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.Location = new System.Drawing.Point(110, 39);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(150, 21);
            this.cmbDeviceType.TabIndex = 3;
            // 
            // labPortName
            // 
            this.labPortName.AutoSize = true;
            this.labPortName.Location = new System.Drawing.Point(12, 69);
            this.labPortName.Name = "labPortName";
            this.labPortName.TabIndex = 4;
            this.labPortName.Text = "Port:";
            // 
            // cmbPortName
            // 
            this.cmbPortName.Location = new System.Drawing.Point(110, 66);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(150, 21);
            this.cmbPortName.TabIndex = 5;
            // 
            // labBaudRate
            // 
            this.labBaudRate.AutoSize = true;
            this.labBaudRate.Location = new System.Drawing.Point(12, 96);
            this.labBaudRate.Name = "labBaudRate";
            this.labBaudRate.TabIndex = 6;
            this.labBaudRate.Text = "Prędkość:";
            // 
            // numBaudRate
            // 
            this.numBaudRate.Maximum = new decimal(new int[] { 921600, 0, 0, 0 });
            this.numBaudRate.Minimum = new decimal(new int[] { 110, 0, 0, 0 });
            this.numBaudRate.Location = new System.Drawing.Point(110, 93);
            this.numBaudRate.Name = "numBaudRate";
            this.numBaudRate.Size = new System.Drawing.Size(150, 21);
            this.numBaudRate.TabIndex = 7;
            // 
            // labParity
            // 
            this.labParity.AutoSize = true;
            this.labParity.Location = new System.Drawing.Point(12, 123);
            this.labParity.Name = "labParity";
            this.labParity.TabIndex = 8;
            this.labParity.Text = "Parzystość:";
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.Location = new System.Drawing.Point(110, 120);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(150, 21);
            this.cmbParity.TabIndex = 9;
            // 
            // labDataBits
            // 
            this.labDataBits.AutoSize = true;
            this.labDataBits.Location = new System.Drawing.Point(12, 150);
            this.labDataBits.Name = "labDataBits";
            this.labDataBits.TabIndex = 10;
            this.labDataBits.Text = "Bity danych:";
            // 
            // numDataBits
            // 
            this.numDataBits.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.numDataBits.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numDataBits.Location = new System.Drawing.Point(110, 147);
            this.numDataBits.Name = "numDataBits";
            this.numDataBits.Size = new System.Drawing.Size(150, 21);
            this.numDataBits.TabIndex = 11;
            // 
            // labStopBits
            // 
            this.labStopBits.AutoSize = true;
            this.labStopBits.Location = new System.Drawing.Point(12, 177);
            this.labStopBits.Name = "labStopBits";
            this.labStopBits.TabIndex = 12;
            this.labStopBits.Text = "Bity stopu:";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.Location = new System.Drawing.Point(110, 174);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(150, 21);
            this.cmbStopBits.TabIndex = 13;
            // 
            // labModbusDevId
            // 
            this.labModbusDevId.AutoSize = true;
            this.labModbusDevId.Location = new System.Drawing.Point(12, 204);
            this.labModbusDevId.Name = "labModbusDevId";
            this.labModbusDevId.TabIndex = 14;
            this.labModbusDevId.Text = "Adres Modbus:";
            // 
            // numModbusDevId
            // 
            this.numModbusDevId.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.numModbusDevId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numModbusDevId.Location = new System.Drawing.Point(110, 201);
            this.numModbusDevId.Name = "numModbusDevId";
            this.numModbusDevId.Size = new System.Drawing.Size(150, 21);
            this.numModbusDevId.TabIndex = 15;
            // 
            // chkKbdInp
            // 
            this.chkKbdInp.AutoSize = true;
            this.chkKbdInp.Location = new System.Drawing.Point(12, 228);
            this.chkKbdInp.Name = "chkKbdInp";
            this.chkKbdInp.TabIndex = 16;
            this.chkKbdInp.Text = "Wpisuj zapisaną masę do aktywnego okna";
            this.chkKbdInp.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(104, 258);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 258);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConnectionForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(272, 293);
            this.Controls.Add(this.chkKbdInp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.labProtocol);
            this.Controls.Add(this.cmbProtocol);
            this.Controls.Add(this.labDeviceType);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.labPortName);
            this.Controls.Add(this.cmbPortName);
            this.Controls.Add(this.labBaudRate);
            this.Controls.Add(this.numBaudRate);
            this.Controls.Add(this.labParity);
            this.Controls.Add(this.cmbParity);
            this.Controls.Add(this.labDataBits);
            this.Controls.Add(this.numDataBits);
            this.Controls.Add(this.labStopBits);
            this.Controls.Add(this.cmbStopBits);
            this.Controls.Add(this.labModbusDevId);
            this.Controls.Add(this.numModbusDevId);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia połączenia";
            this.Load += new System.EventHandler(this.ConnectionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numModbusDevId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labProtocol;
        internal System.Windows.Forms.ComboBox cmbProtocol;
        private System.Windows.Forms.Label labDeviceType;
        internal System.Windows.Forms.ComboBox cmbDeviceType;
        private System.Windows.Forms.Label labPortName;
        internal System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Label labBaudRate;
        internal System.Windows.Forms.NumericUpDown numBaudRate;
        private System.Windows.Forms.Label labParity;
        internal System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.Label labDataBits;
        internal System.Windows.Forms.NumericUpDown numDataBits;
        private System.Windows.Forms.Label labStopBits;
        internal System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.Label labModbusDevId;
        internal System.Windows.Forms.NumericUpDown numModbusDevId;
        internal System.Windows.Forms.CheckBox chkKbdInp;
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
