namespace MathGame
{
    partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button stBtn;
        private System.Windows.Forms.Label timerLbl;

        private System.Windows.Forms.Label car1Lbl;
        private System.Windows.Forms.Label car2Lbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.stBtn = new System.Windows.Forms.Button();
            this.timerLbl = new System.Windows.Forms.Label();
            this.car1Lbl = new System.Windows.Forms.Label();
            this.car2Lbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // stBtn
            // 
            this.stBtn.Location = new System.Drawing.Point(12, 12);
            this.stBtn.Name = "stBtn";
            this.stBtn.Size = new System.Drawing.Size(123, 46);
            this.stBtn.TabIndex = 0;
            this.stBtn.Text = "Start";
            this.stBtn.UseVisualStyleBackColor = true;
            this.stBtn.Click += new System.EventHandler(this.stBtn_Click);
            // 
            // timerLbl
            // 
            this.timerLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timerLbl.Location = new System.Drawing.Point(166, 14);
            this.timerLbl.Name = "timerLbl";
            this.timerLbl.Size = new System.Drawing.Size(164, 44);
            this.timerLbl.TabIndex = 1;
            this.timerLbl.Text = "0 : 0 : 0";
            // 
            // car1Lbl
            // 
            this.car1Lbl.BackColor = System.Drawing.Color.Red;
            this.car1Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.car1Lbl.Location = new System.Drawing.Point(38, 148);
            this.car1Lbl.Name = "car1Lbl";
            this.car1Lbl.Size = new System.Drawing.Size(70, 70);
            this.car1Lbl.TabIndex = 2;
            this.car1Lbl.Text = "Car1";
            // 
            // car2Lbl
            // 
            this.car2Lbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.car2Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.car2Lbl.Location = new System.Drawing.Point(38, 309);
            this.car2Lbl.Name = "car2Lbl";
            this.car2Lbl.Size = new System.Drawing.Size(70, 70);
            this.car2Lbl.TabIndex = 3;
            this.car2Lbl.Text = "Car2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(117, 254);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(400, 254);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 5;
            this.label2.Text = "label2";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 705);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.car2Lbl);
            this.Controls.Add(this.car1Lbl);
            this.Controls.Add(this.timerLbl);
            this.Controls.Add(this.stBtn);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
