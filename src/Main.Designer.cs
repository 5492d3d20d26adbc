namespace SnakeKI
{
    partial class Main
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuBackground = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.canvas = new System.Windows.Forms.PictureBox();
            this.clock = new System.Windows.Forms.Timer(this.components);
            this.labelLives = new System.Windows.Forms.Label();
            this.kiLives = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.menuBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.canvas)).BeginInit();
            this.SuspendLayout();
            // 
            // menuBackground
            // 
            this.menuBackground.BackColor = System.Drawing.Color.Gainsboro;
            this.menuBackground.Location = new System.Drawing.Point(0, 0);
            this.menuBackground.Name = "menuBackground";
            this.menuBackground.Size = new System.Drawing.Size(250, 748);
            this.menuBackground.TabIndex = 0;
            this.menuBackground.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.Color.Gainsboro;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(43, 30);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(162, 65);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Snake";
            // 
            // canvas
            // 
            this.canvas.BackColor = System.Drawing.Color.White;
            this.canvas.Location = new System.Drawing.Point(250, 0);
            this.canvas.Name = "canvas";
            this.canvas.Size = new System.Drawing.Size(1148, 748);
            this.canvas.TabIndex = 2;
            this.canvas.TabStop = false;
            this.canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.Draw);
            // 
            // clock
            // 
            this.clock.Enabled = true;
            this.clock.Interval = 200;
            this.clock.Tick += new System.EventHandler(this.GameLoop);
            // 
            // labelLives
            // 
            this.labelLives.AutoSize = true;
            this.labelLives.BackColor = System.Drawing.Color.Gainsboro;
            this.labelLives.Font = new System.Drawing.Font("Segoe UI", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLives.Location = new System.Drawing.Point(39, 200);
            this.labelLives.Name = "labelLives";
            this.labelLives.Size = new System.Drawing.Size(136, 86);
            this.labelLives.TabIndex = 3;
            this.labelLives.Text = "♥ 3";
            // 
            // kiLives
            // 
            this.kiLives.AutoSize = true;
            this.kiLives.BackColor = System.Drawing.Color.Gainsboro;
            this.kiLives.Font = new System.Drawing.Font("Segoe UI", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kiLives.Location = new System.Drawing.Point(39, 312);
            this.kiLives.Name = "kiLives";
            this.kiLives.Size = new System.Drawing.Size(154, 86);
            this.kiLives.TabIndex = 4;
            this.kiLives.Text = "KI 3";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1398, 748);
            this.Controls.Add(this.kiLives);
            this.Controls.Add(this.labelLives);
            this.Controls.Add(this.canvas);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.menuBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Snake";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeDirection);
            ((System.ComponentModel.ISupportInitialize)(this.menuBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.canvas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox menuBackground;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.PictureBox canvas;
        public System.Windows.Forms.Timer clock;
        private System.Windows.Forms.Label labelLives;
        private System.Windows.Forms.Label kiLives;
    }
}
