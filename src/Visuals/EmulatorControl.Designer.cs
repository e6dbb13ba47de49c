namespace MelviDex.Visuals
{
    partial class EmulatorControl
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

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labMass = new System.Windows.Forms.Label();
            this.numMass = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numMass)).BeginInit();
            this.SuspendLayout();
            // 
            // labMass
            // 
            this.labMass.AutoSize = true;
            this.labMass.Location = new System.Drawing.Point(8, 14);
            this.labMass.Name = "labMass";
            this.labMass.Size = new System.Drawing.Size(58, 13);
            this.labMass.TabIndex = 0;
            this.labMass.Text = "Masa [kg]:";
            // 
            // numMass
            // 
            this.numMass.DecimalPlaces = 3;
            this.numMass.Increment = new decimal(new int[] { 100, 0, 0, 196608 });
            this.numMass.Location = new System.Drawing.Point(80, 12);
            this.numMass.Maximum = new decimal(new int[] { 999999, 0, 0, 196608 });
            this.numMass.Minimum = new decimal(new int[] { 999999, 0, 0, -2147287040 });
            this.numMass.Name = "numMass";
            this.numMass.Size = new System.Drawing.Size(100, 20);
            this.numMass.TabIndex = 1;
            this.numMass.ValueChanged += new System.EventHandler(this.numMass_ValueChanged);
            // 
            // EmulatorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numMass);
            this.Controls.Add(this.labMass);
            this.Name = "EmulatorControl";
            this.Size = new System.Drawing.Size(192, 46);
            ((System.ComponentModel.ISupportInitialize)(this.numMass)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labMass;
        internal System.Windows.Forms.NumericUpDown numMass;
    }
}
