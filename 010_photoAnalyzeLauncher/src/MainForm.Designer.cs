namespace photoAnalyzeLauncher
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.WorkingDirectoryPathTextBox = new System.Windows.Forms.TextBox();
            this.selectWorkingDirectoryButton = new System.Windows.Forms.Button();
            this.openWorkingDirectoryButton = new System.Windows.Forms.Button();
            this.callDrawDevelopmentButton = new System.Windows.Forms.Button();
            this.callMeshMapperButton = new System.Windows.Forms.Button();
            this.callFacility = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.selectWorkingDirectoryDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.versionInfoButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.callDataAggregation = new System.Windows.Forms.Button();
            this.showAuthButton = new System.Windows.Forms.Button();
            this.lbAuthPeriod = new System.Windows.Forms.Label();
            this.lbAuthDataAggregation = new System.Windows.Forms.Label();
            this.lbAuthFaciity = new System.Windows.Forms.Label();
            this.lbAuthDrawDevelopmentButton = new System.Windows.Forms.Label();
            this.lbAuthMeshMapperButton = new System.Windows.Forms.Label();
            this.lbAuthFacility = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // WorkingDirectoryPathTextBox
            // 
            this.WorkingDirectoryPathTextBox.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.WorkingDirectoryPathTextBox.Location = new System.Drawing.Point(124, 73);
            this.WorkingDirectoryPathTextBox.Name = "WorkingDirectoryPathTextBox";
            this.WorkingDirectoryPathTextBox.ReadOnly = true;
            this.WorkingDirectoryPathTextBox.Size = new System.Drawing.Size(607, 21);
            this.WorkingDirectoryPathTextBox.TabIndex = 2;
            this.WorkingDirectoryPathTextBox.Text = "C:";
            // 
            // selectWorkingDirectoryButton
            // 
            this.selectWorkingDirectoryButton.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.selectWorkingDirectoryButton.Location = new System.Drawing.Point(737, 71);
            this.selectWorkingDirectoryButton.Name = "selectWorkingDirectoryButton";
            this.selectWorkingDirectoryButton.Size = new System.Drawing.Size(75, 23);
            this.selectWorkingDirectoryButton.TabIndex = 3;
            this.selectWorkingDirectoryButton.Text = "参照...";
            this.selectWorkingDirectoryButton.UseVisualStyleBackColor = true;
            this.selectWorkingDirectoryButton.Click += new System.EventHandler(this.selectWorkingDirectoryButton_Click);
            // 
            // openWorkingDirectoryButton
            // 
            this.openWorkingDirectoryButton.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.openWorkingDirectoryButton.Location = new System.Drawing.Point(591, 119);
            this.openWorkingDirectoryButton.Name = "openWorkingDirectoryButton";
            this.openWorkingDirectoryButton.Size = new System.Drawing.Size(140, 23);
            this.openWorkingDirectoryButton.TabIndex = 4;
            this.openWorkingDirectoryButton.Text = "作業フォルダを開く";
            this.openWorkingDirectoryButton.UseVisualStyleBackColor = true;
            this.openWorkingDirectoryButton.Click += new System.EventHandler(this.openWorkingDirectoryButton_Click);
            // 
            // callDrawDevelopmentButton
            // 
            this.callDrawDevelopmentButton.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.callDrawDevelopmentButton.Location = new System.Drawing.Point(360, 182);
            this.callDrawDevelopmentButton.Name = "callDrawDevelopmentButton";
            this.callDrawDevelopmentButton.Size = new System.Drawing.Size(232, 30);
            this.callDrawDevelopmentButton.TabIndex = 6;
            this.callDrawDevelopmentButton.Text = "部材情報生成プログラム起動";
            this.callDrawDevelopmentButton.UseVisualStyleBackColor = true;
            this.callDrawDevelopmentButton.Click += new System.EventHandler(this.callDrawDevelopmentButton_Click);
            // 
            // callMeshMapperButton
            // 
            this.callMeshMapperButton.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.callMeshMapperButton.Location = new System.Drawing.Point(360, 232);
            this.callMeshMapperButton.Name = "callMeshMapperButton";
            this.callMeshMapperButton.Size = new System.Drawing.Size(232, 30);
            this.callMeshMapperButton.TabIndex = 9;
            this.callMeshMapperButton.Text = "3次元モデル展開プログラム起動";
            this.callMeshMapperButton.UseVisualStyleBackColor = true;
            this.callMeshMapperButton.Click += new System.EventHandler(this.callMeshMapperButton_Click);
            // 
            // callFacility
            // 
            this.callFacility.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.callFacility.Location = new System.Drawing.Point(360, 282);
            this.callFacility.Name = "callFacility";
            this.callFacility.Size = new System.Drawing.Size(232, 30);
            this.callFacility.TabIndex = 12;
            this.callFacility.Text = "劣化度判定・帳票出力プログラム起動";
            this.callFacility.UseVisualStyleBackColor = true;
            this.callFacility.Click += new System.EventHandler(this.callFacility_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Underline);
            this.label1.Location = new System.Drawing.Point(27, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "共通設定";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.label2.Location = new System.Drawing.Point(44, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "作業フォルダ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Underline);
            this.label3.Location = new System.Drawing.Point(100, 189);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(158, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "１．部材情報生成機能";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Underline);
            this.label4.Location = new System.Drawing.Point(100, 239);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(172, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "２．3次元モデル展開機能";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Underline);
            this.label5.Location = new System.Drawing.Point(100, 289);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(214, 16);
            this.label5.TabIndex = 11;
            this.label5.Text = "３．劣化度判定・帳票出力機能";
            // 
            // versionInfoButton
            // 
            this.versionInfoButton.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.versionInfoButton.Location = new System.Drawing.Point(719, 12);
            this.versionInfoButton.Name = "versionInfoButton";
            this.versionInfoButton.Size = new System.Drawing.Size(119, 23);
            this.versionInfoButton.TabIndex = 19;
            this.versionInfoButton.Text = "バージョン情報...";
            this.versionInfoButton.UseVisualStyleBackColor = true;
            this.versionInfoButton.Click += new System.EventHandler(this.versionInfoButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Underline);
            this.label6.Location = new System.Drawing.Point(100, 337);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 16);
            this.label6.TabIndex = 14;
            this.label6.Text = "４．集計機能";
            // 
            // callDataAggregation
            // 
            this.callDataAggregation.Enabled = false;
            this.callDataAggregation.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.callDataAggregation.Location = new System.Drawing.Point(360, 330);
            this.callDataAggregation.Name = "callDataAggregation";
            this.callDataAggregation.Size = new System.Drawing.Size(232, 30);
            this.callDataAggregation.TabIndex = 15;
            this.callDataAggregation.Text = "集計機能プログラム起動";
            this.callDataAggregation.UseVisualStyleBackColor = true;
            this.callDataAggregation.Click += new System.EventHandler(this.callDataAggregation_Click);
            // 
            // showAuthButton
            // 
            this.showAuthButton.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.showAuthButton.Location = new System.Drawing.Point(591, 12);
            this.showAuthButton.Name = "showAuthButton";
            this.showAuthButton.Size = new System.Drawing.Size(119, 23);
            this.showAuthButton.TabIndex = 18;
            this.showAuthButton.Text = "利用申請...";
            this.showAuthButton.UseVisualStyleBackColor = true;
            this.showAuthButton.Click += new System.EventHandler(this.showAuthButton_Click);
            // 
            // lbAuthPeriod
            // 
            this.lbAuthPeriod.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuthPeriod.Location = new System.Drawing.Point(124, 18);
            this.lbAuthPeriod.Name = "lbAuthPeriod";
            this.lbAuthPeriod.Size = new System.Drawing.Size(461, 17);
            this.lbAuthPeriod.TabIndex = 17;
            this.lbAuthPeriod.Text = "システム提供者により、本プログラムの起動が許可されていません。";
            this.lbAuthPeriod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbAuthDataAggregation
            // 
            this.lbAuthDataAggregation.AutoSize = true;
            this.lbAuthDataAggregation.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuthDataAggregation.Location = new System.Drawing.Point(598, 337);
            this.lbAuthDataAggregation.Name = "lbAuthDataAggregation";
            this.lbAuthDataAggregation.Size = new System.Drawing.Size(118, 12);
            this.lbAuthDataAggregation.TabIndex = 16;
            this.lbAuthDataAggregation.Text = "利用許可がありません。";
            // 
            // lbAuthFaciity
            // 
            this.lbAuthFaciity.AutoSize = true;
            this.lbAuthFaciity.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuthFaciity.Location = new System.Drawing.Point(598, 289);
            this.lbAuthFaciity.Name = "lbAuthFaciity";
            this.lbAuthFaciity.Size = new System.Drawing.Size(29, 12);
            this.lbAuthFaciity.TabIndex = 18;
            this.lbAuthFaciity.Text = "\u3000\u3000\u3000";
            // 
            // lbAuthDrawDevelopmentButton
            // 
            this.lbAuthDrawDevelopmentButton.AutoSize = true;
            this.lbAuthDrawDevelopmentButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuthDrawDevelopmentButton.Location = new System.Drawing.Point(598, 192);
            this.lbAuthDrawDevelopmentButton.Name = "lbAuthDrawDevelopmentButton";
            this.lbAuthDrawDevelopmentButton.Size = new System.Drawing.Size(118, 12);
            this.lbAuthDrawDevelopmentButton.TabIndex = 7;
            this.lbAuthDrawDevelopmentButton.Text = "利用許可がありません。";
            // 
            // lbAuthMeshMapperButton
            // 
            this.lbAuthMeshMapperButton.AutoSize = true;
            this.lbAuthMeshMapperButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuthMeshMapperButton.Location = new System.Drawing.Point(598, 242);
            this.lbAuthMeshMapperButton.Name = "lbAuthMeshMapperButton";
            this.lbAuthMeshMapperButton.Size = new System.Drawing.Size(118, 12);
            this.lbAuthMeshMapperButton.TabIndex = 10;
            this.lbAuthMeshMapperButton.Text = "利用許可がありません。";
            // 
            // lbAuthFacility
            // 
            this.lbAuthFacility.AutoSize = true;
            this.lbAuthFacility.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuthFacility.Location = new System.Drawing.Point(598, 289);
            this.lbAuthFacility.Name = "lbAuthFacility";
            this.lbAuthFacility.Size = new System.Drawing.Size(118, 12);
            this.lbAuthFacility.TabIndex = 13;
            this.lbAuthFacility.Text = "利用許可がありません。";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 426);
            this.Controls.Add(this.lbAuthFacility);
            this.Controls.Add(this.lbAuthMeshMapperButton);
            this.Controls.Add(this.lbAuthDrawDevelopmentButton);
            this.Controls.Add(this.lbAuthFaciity);
            this.Controls.Add(this.lbAuthDataAggregation);
            this.Controls.Add(this.lbAuthPeriod);
            this.Controls.Add(this.showAuthButton);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.callDataAggregation);
            this.Controls.Add(this.versionInfoButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.callFacility);
            this.Controls.Add(this.callMeshMapperButton);
            this.Controls.Add(this.callDrawDevelopmentButton);
            this.Controls.Add(this.openWorkingDirectoryButton);
            this.Controls.Add(this.selectWorkingDirectoryButton);
            this.Controls.Add(this.WorkingDirectoryPathTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "点検診断支援システム";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox WorkingDirectoryPathTextBox;
        private System.Windows.Forms.Button selectWorkingDirectoryButton;
        private System.Windows.Forms.Button openWorkingDirectoryButton;
        private System.Windows.Forms.Button callDrawDevelopmentButton;
        private System.Windows.Forms.Button callMeshMapperButton;
        private System.Windows.Forms.Button callFacility;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.FolderBrowserDialog selectWorkingDirectoryDialog;
        private System.Windows.Forms.Button versionInfoButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button callDataAggregation;
        private System.Windows.Forms.Button showAuthButton;
        private System.Windows.Forms.Label lbAuthPeriod;
        private System.Windows.Forms.Label lbAuthDataAggregation;
        private System.Windows.Forms.Label lbAuthFaciity;
        private System.Windows.Forms.Label lbAuthDrawDevelopmentButton;
        private System.Windows.Forms.Label lbAuthMeshMapperButton;
        private System.Windows.Forms.Label lbAuthFacility;
    }
}
