namespace MelviDex.Visuals
{
    partial class SelvariaControl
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
            this.labDisplDigits = new System.Windows.Forms.Label();
            this.pbZeroFlag = new System.Windows.Forms.PictureBox();
            this.pbStabFlag = new System.Windows.Forms.PictureBox();
            this.pbNetFlag = new System.Windows.Forms.PictureBox();
            this.pseudoBtnPanel1 = new PseudoBtnPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pbZeroFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStabFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNetFlag)).BeginInit();
            this.SuspendLayout();
            // 
            // labDisplDigits
            // 
            this.labDisplDigits.BackColor = System.Drawing.Color.White;
            this.labDisplDigits.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F);
            this.labDisplDigits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labDisplDigits.Location = new System.Drawing.Point(79, 84);
            this.labDisplDigits.Name = "labDisplDigits";
            this.labDisplDigits.Size = new System.Drawing.Size(409, 70);
            this.labDisplDigits.TabIndex = 1;
            this.labDisplDigits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labDisplDigits.UseCompatibleTextRendering = true;
            // 
            // pbZeroFlag
            // 
            this.pbZeroFlag.Image = global::MelviDex.Properties.Resources.ptr;
            this.pbZeroFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbZeroFlag.Location = new System.Drawing.Point(389, 163);
            this.pbZeroFlag.Name = "pbZeroFlag";
            this.pbZeroFlag.Size = new System.Drawing.Size(21, 8);
            this.pbZeroFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbZeroFlag.TabIndex = 4;
            this.pbZeroFlag.TabStop = false;
            // 
            // pbStabFlag
            // 
            this.pbStabFlag.Image = global::MelviDex.Properties.Resources.stab;
            this.pbStabFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbStabFlag.Location = new System.Drawing.Point(91, 163);
            this.pbStabFlag.Name = "pbStabFlag";
            this.pbStabFlag.Size = new System.Drawing.Size(31, 8);
            this.pbStabFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbStabFlag.TabIndex = 5;
            this.pbStabFlag.TabStop = false;
            // 
            // pbNetFlag
            // 
            this.pbNetFlag.Image = global::MelviDex.Properties.Resources.ptr;
            this.pbNetFlag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbNetFlag.Location = new System.Drawing.Point(181, 163);
            this.pbNetFlag.Name = "pbNetFlag";
            this.pbNetFlag.Size = new System.Drawing.Size(21, 8);
            this.pbNetFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNetFlag.TabIndex = 6;
            this.pbNetFlag.TabStop = false;
            // 
            // pseudoBtnPanel1
            // 
            this.pseudoBtnPanel1.BackgroundImage = global::MelviDex.Properties.Resources.Maskownica;
            this.pseudoBtnPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pseudoBtnPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pseudoBtnPanel1.Location = new System.Drawing.Point(0, 0);
            this.pseudoBtnPanel1.Name = "pseudoBtnPanel1";
            this.pseudoBtnPanel1.Size = new System.Drawing.Size(615, 296);
            this.pseudoBtnPanel1.TabIndex = 0;
            // 
            // SelvariaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pbZeroFlag);
            this.Controls.Add(this.pbStabFlag);
            this.Controls.Add(this.pbNetFlag);
            this.Controls.Add(this.labDisplDigits);
            this.Controls.Add(this.pseudoBtnPanel1);
            this.Name = "SelvariaControl";
            this.Size = new System.Drawing.Size(615, 296);
            ((System.ComponentModel.ISupportInitialize)(this.pbZeroFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStabFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNetFlag)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PseudoBtnPanel pseudoBtnPanel1;
        private System.Windows.Forms.Label labDisplDigits;
        private System.Windows.Forms.PictureBox pbZeroFlag;
        private System.Windows.Forms.PictureBox pbStabFlag;
        private System.Windows.Forms.PictureBox pbNetFlag;


    }
}
