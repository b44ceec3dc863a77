namespace photoAnalyzeLauncher
{
    partial class AuthForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbLimitCode = new System.Windows.Forms.TextBox();
            this.tbRequestCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdRequestCodeCreate = new System.Windows.Forms.RadioButton();
            this.rdLimitCodeRegist = new System.Windows.Forms.RadioButton();
            this.CloseButton = new System.Windows.Forms.Button();
            this.createCodeButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.groupBox1.Controls.Add(this.tbLimitCode);
            this.groupBox1.Controls.Add(this.tbRequestCode);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.rdRequestCodeCreate);
            this.groupBox1.Controls.Add(this.rdLimitCodeRegist);
            this.groupBox1.Location = new System.Drawing.Point(19, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(505, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "処理選択";
            // 
            // tbLimitCode
            // 
            this.tbLimitCode.Enabled = false;
            this.tbLimitCode.Location = new System.Drawing.Point(126, 135);
            this.tbLimitCode.Name = "tbLimitCode";
            this.tbLimitCode.Size = new System.Drawing.Size(373, 19);
            this.tbLimitCode.TabIndex = 3;
            // 
            // tbRequestCode
            // 
            this.tbRequestCode.Location = new System.Drawing.Point(126, 58);
            this.tbRequestCode.Name = "tbRequestCode";
            this.tbRequestCode.ReadOnly = true;
            this.tbRequestCode.Size = new System.Drawing.Size(151, 19);
            this.tbRequestCode.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "時限制限コード";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "リクエストコード";
            // 
            // rdRequestCodeCreate
            // 
            this.rdRequestCodeCreate.AutoSize = true;
            this.rdRequestCodeCreate.Checked = true;
            this.rdRequestCodeCreate.Location = new System.Drawing.Point(17, 32);
            this.rdRequestCodeCreate.Name = "rdRequestCodeCreate";
            this.rdRequestCodeCreate.Size = new System.Drawing.Size(115, 16);
            this.rdRequestCodeCreate.TabIndex = 2;
            this.rdRequestCodeCreate.TabStop = true;
            this.rdRequestCodeCreate.Text = "リクエストコード作成";
            this.rdRequestCodeCreate.UseVisualStyleBackColor = true;
            this.rdRequestCodeCreate.CheckedChanged += new System.EventHandler(this.rdRequestCodeCreate_CheckedChanged);
            // 
            // rdLimitCodeRegist
            // 
            this.rdLimitCodeRegist.AutoSize = true;
            this.rdLimitCodeRegist.Location = new System.Drawing.Point(17, 109);
            this.rdLimitCodeRegist.Name = "rdLimitCodeRegist";
            this.rdLimitCodeRegist.Size = new System.Drawing.Size(122, 16);
            this.rdLimitCodeRegist.TabIndex = 2;
            this.rdLimitCodeRegist.Text = "時限制限コード登録";
            this.rdLimitCodeRegist.UseVisualStyleBackColor = true;
            this.rdLimitCodeRegist.CheckedChanged += new System.EventHandler(this.rdLimitCodeRegist_CheckedChanged);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(434, 208);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(90, 23);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // createCodeButton
            // 
            this.createCodeButton.Location = new System.Drawing.Point(329, 208);
            this.createCodeButton.Name = "createCodeButton";
            this.createCodeButton.Size = new System.Drawing.Size(90, 23);
            this.createCodeButton.TabIndex = 1;
            this.createCodeButton.Text = "実行";
            this.createCodeButton.UseVisualStyleBackColor = true;
            this.createCodeButton.Click += new System.EventHandler(this.createCodeButton_Click);
            // 
            // AuthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(543, 241);
            this.Controls.Add(this.createCodeButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(559, 280);
            this.MinimumSize = new System.Drawing.Size(559, 280);
            this.Name = "AuthForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "利用申請";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdRequestCodeCreate;
        private System.Windows.Forms.RadioButton rdLimitCodeRegist;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button createCodeButton;
        private System.Windows.Forms.TextBox tbRequestCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbLimitCode;
    }
}
