namespace MelviDex.Visuals
{
    partial class EmulatorForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.emulatorControl1 = new EmulatorControl();
            this.SuspendLayout();
            // 
            // emulatorControl1
            // 
            this.emulatorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emulatorControl1.Location = new System.Drawing.Point(0, 0);
            this.emulatorControl1.Name = "emulatorControl1";
            this.emulatorControl1.Size = new System.Drawing.Size(192, 46);
            this.emulatorControl1.TabIndex = 0;
            // 
            // EmulatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 46);
            this.ControlBox = false;
            this.Controls.Add(this.emulatorControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EmulatorForm";
            this.ShowInTaskbar = false;
            this.Text = "Emulator wagi";
            this.ResumeLayout(false);

        }

        #endregion

        private EmulatorControl emulatorControl1;
    }
}
