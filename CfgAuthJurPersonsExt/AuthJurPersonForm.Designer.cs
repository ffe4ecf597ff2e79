namespace CfgAuthJurPersonsExt
{
    partial class AuthJurPersonForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_AuthJurPersons_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_AuthJurPersons_Save
            // 
            this.btn_AuthJurPersons_Save.Location = new System.Drawing.Point(410, 222);
            this.btn_AuthJurPersons_Save.Name = "btn_AuthJurPersons_Save";
            this.btn_AuthJurPersons_Save.Size = new System.Drawing.Size(115, 23);
            this.btn_AuthJurPersons_Save.TabIndex = 2;
            this.btn_AuthJurPersons_Save.Text = "Сохранить";
            this.btn_AuthJurPersons_Save.UseVisualStyleBackColor = true;
            this.btn_AuthJurPersons_Save.Click += new System.EventHandler(this.btn_AuthJurPersons_Save_Click);
            // 
            // AuthJurPersonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 257);
            this.Controls.Add(this.btn_AuthJurPersons_Save);
            this.Name = "AuthJurPersonForm";
            this.Text = "Настройки учетных данных по юр.лицам";
            this.Load += new System.EventHandler(this.AuthJurPersonForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btn_AuthJurPersons_Save;
    }
}
