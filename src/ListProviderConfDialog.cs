/*
 * A Windows Forms dialog for editing a ListTranslationOptions object: app ID, secret, service type
 * and ignore-tag flag. The controls are filled from the options at construction and again on Load.
 * Only the OK handler writes values back, and it writes them into the same options object the
 * caller passed in, so the caller sees the changes without any copying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Baidu_MT
{
    public class ListProviderConfDialog : Form
    {
        private ListTranslationOptions _options;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private OpenFileDialog dlg_OpenFile;
        private Button bnt_OK;
        private Button btn_Cancel;
        private TextBox textBox1;
        private Label label1;
        private Label label2;
        private TextBox textBox2;


        public ListProviderConfDialog(ListTranslationOptions options)
        {
            // Options is set before the controls exist; UpdateDialog needs both, so it runs after
            // InitializeComponent.
            this.Options = options;

            InitializeComponent();
            this.UpdateDialog();
        }

        public ListTranslationOptions Options
        {
            get
            {
                return this._options;
            }
            set
            {
                this._options = value;
            }
        }

        private void UpdateDialog()
        {
            this.textBox1.Text = this.Options.appID;
            this.textBox2.Text = this.Options.appSecret;
            if (this.Options.Type != "")
            {
                // A Type that is not in Common.typelist gives IndexOf -1, which leaves no item
                // selected.
                this.comboBox1.SelectedIndex = Common.typelist.IndexOf(this.Options.Type);
            }
            else
            {
                this.comboBox1.SelectedIndex = 0;
            }
            // Any value other than "1" leaves the box at its designer default, unchecked.
            if (this.Options.Ignoretag == "1")
            {
                this.checkBox1.Checked = true;
            }

        }

        private void ListProviderConfDialog_Load(object sender, EventArgs e)
        {
			this.Text = $"百度MT - Beta - {Common.productversion}";
			// Puts the caret after any text already loaded into the boxes.
			this.textBox1.SelectionStart = this.textBox1.Text.Length;
            this.textBox2.SelectionStart = this.textBox2.Text.Length;
            if (this.Options.Type != "")
            {
                this.comboBox1.SelectedIndex = Common.typelist.IndexOf(this.Options.Type);
            }
            else
            {
                this.comboBox1.SelectedIndex = 0;
            }

        }

        private void bnt_OK_Click(object sender, EventArgs e)
        {
            this.Options.appID = this.textBox1.Text.Trim();
            this.Options.appSecret = this.textBox2.Text.Trim();


            // Falls back to "generic" when no item is selected.
            this.Options.Type = "generic";
            if (this.comboBox1.SelectedIndex > -1)
            {
                this.Options.Type = (string)this.comboBox1.SelectedItem;
            }



            // The flag is stored as the string "1" or "0", the same form UpdateDialog reads back.
            string ignoretag = "0";
            if (this.checkBox1.Checked)
            {
                ignoretag = "1";
            }
            this.Options.Ignoretag = ignoretag;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closes the form without touching Options, so edits are discarded; the designer gives
            // this button DialogResult.Cancel.
            this.Dispose();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListProviderConfDialog));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.dlg_OpenFile = new System.Windows.Forms.OpenFileDialog();
            this.bnt_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(139, 26);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(560, 21);
            this.textBox1.TabIndex = 1;
            // 
            // dlg_OpenFile
            // 
            this.dlg_OpenFile.Filter = "ListProvider exe (*.exe)|*.exe";
            // 
            // bnt_OK
            // 
            this.bnt_OK.BackColor = System.Drawing.SystemColors.Control;
            this.bnt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnt_OK.Location = new System.Drawing.Point(121, 207);
            this.bnt_OK.Name = "bnt_OK";
            this.bnt_OK.Size = new System.Drawing.Size(100, 30);
            this.bnt_OK.TabIndex = 7;
            this.bnt_OK.Text = "确定";
            this.bnt_OK.UseVisualStyleBackColor = false;
            this.bnt_OK.Click += new System.EventHandler(this.bnt_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(489, 207);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 30);
            this.btn_Cancel.TabIndex = 8;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "应用ID：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "密钥(secret)：";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(139, 78);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(560, 21);
            this.textBox2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "文件：";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "generic",
            "tm"});
            this.comboBox1.Location = new System.Drawing.Point(139, 130);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(130, 20);
            this.comboBox1.TabIndex = 5;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(605, 130);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(84, 16);
            this.checkBox1.TabIndex = 6;
            this.checkBox1.Text = "忽略标记符";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // ListProviderConfDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(711, 261);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.bnt_OK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ListProviderConfDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "百度MT - Beta";
            this.Load += new System.EventHandler(this.ListProviderConfDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label3;
        private ComboBox comboBox1;
        private CheckBox checkBox1;
    }
}
