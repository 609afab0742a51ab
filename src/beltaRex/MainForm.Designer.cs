namespace beltaRex
{
    partial class MainForm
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
            this.backPanelLabel = new System.Windows.Forms.Label();
            this.frontPanelLabel = new System.Windows.Forms.Label();
            this.devicesTreeView = new System.Windows.Forms.TreeView();
            this.wallpaperLabel = new System.Windows.Forms.Label();
            this.wallpaperTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.styleLabel = new System.Windows.Forms.Label();
            this.styleComboBox = new System.Windows.Forms.ComboBox();
            this.patternLabel = new System.Windows.Forms.Label();
            this.patternTextBox = new System.Windows.Forms.TextBox();
            this.itemsLabel = new System.Windows.Forms.Label();
            this.itemsListBox = new System.Windows.Forms.ListBox();
            this.sourceLabel = new System.Windows.Forms.Label();
            this.sourceTextBox = new System.Windows.Forms.TextBox();
            this.activeDesktopCheckBox = new System.Windows.Forms.CheckBox();
            this.enableComponentsCheckBox = new System.Windows.Forms.CheckBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            this.backPanelLabel.AutoSize = true;
            this.backPanelLabel.Location = new System.Drawing.Point(12, 9);
            this.backPanelLabel.Name = "backPanelLabel";
            this.backPanelLabel.Text = "Back panel:";
            this.frontPanelLabel.AutoSize = true;
            this.frontPanelLabel.Location = new System.Drawing.Point(12, 29);
            this.frontPanelLabel.Name = "frontPanelLabel";
            this.frontPanelLabel.Text = "Front panel:";
            this.devicesTreeView.Location = new System.Drawing.Point(12, 52);
            this.devicesTreeView.Name = "devicesTreeView";
            this.devicesTreeView.Size = new System.Drawing.Size(600, 120);
            this.wallpaperLabel.AutoSize = true;
            this.wallpaperLabel.Location = new System.Drawing.Point(12, 188);
            this.wallpaperLabel.Name = "wallpaperLabel";
            this.wallpaperLabel.Text = "Wallpaper:";
            this.wallpaperTextBox.Location = new System.Drawing.Point(100, 185);
            this.wallpaperTextBox.Name = "wallpaperTextBox";
            this.wallpaperTextBox.Size = new System.Drawing.Size(424, 20);
            this.browseButton.Location = new System.Drawing.Point(530, 183);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(82, 23);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            this.styleLabel.AutoSize = true;
            this.styleLabel.Location = new System.Drawing.Point(12, 217);
            this.styleLabel.Name = "styleLabel";
            this.styleLabel.Text = "Style:";
            this.styleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.styleComboBox.Location = new System.Drawing.Point(100, 214);
            this.styleComboBox.Name = "styleComboBox";
            this.styleComboBox.Size = new System.Drawing.Size(121, 21);
            this.patternLabel.AutoSize = true;
            this.patternLabel.Location = new System.Drawing.Point(12, 246);
            this.patternLabel.Name = "patternLabel";
            this.patternLabel.Text = "Pattern:";
            this.patternTextBox.Location = new System.Drawing.Point(100, 243);
            this.patternTextBox.Name = "patternTextBox";
            this.patternTextBox.Size = new System.Drawing.Size(512, 20);
            this.itemsLabel.AutoSize = true;
            this.itemsLabel.Location = new System.Drawing.Point(12, 274);
            this.itemsLabel.Name = "itemsLabel";
            this.itemsLabel.Text = "Desktop items:";
            this.itemsListBox.Location = new System.Drawing.Point(12, 292);
            this.itemsListBox.Name = "itemsListBox";
            this.itemsListBox.Size = new System.Drawing.Size(600, 95);
            this.itemsListBox.SelectedIndexChanged += new System.EventHandler(this.itemsListBox_SelectedIndexChanged);
            this.sourceLabel.AutoSize = true;
            this.sourceLabel.Location = new System.Drawing.Point(12, 400);
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.Text = "Source:";
            this.sourceTextBox.Location = new System.Drawing.Point(100, 397);
            this.sourceTextBox.Name = "sourceTextBox";
            this.sourceTextBox.ReadOnly = true;
            this.sourceTextBox.Size = new System.Drawing.Size(512, 20);
            this.activeDesktopCheckBox.AutoSize = true;
            this.activeDesktopCheckBox.Location = new System.Drawing.Point(12, 428);
            this.activeDesktopCheckBox.Name = "activeDesktopCheckBox";
            this.activeDesktopCheckBox.Text = "Active Desktop";
            this.enableComponentsCheckBox.AutoSize = true;
            this.enableComponentsCheckBox.Location = new System.Drawing.Point(160, 428);
            this.enableComponentsCheckBox.Name = "enableComponentsCheckBox";
            this.enableComponentsCheckBox.Text = "Enable components";
            this.applyButton.Location = new System.Drawing.Point(537, 458);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.Text = "Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            this.openFileDialog.Filter = "Image files|*.bmp;*.jpg;*.jpeg;*.gif;*.png";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 493);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.enableComponentsCheckBox);
            this.Controls.Add(this.activeDesktopCheckBox);
            this.Controls.Add(this.sourceTextBox);
            this.Controls.Add(this.sourceLabel);
            this.Controls.Add(this.itemsListBox);
            this.Controls.Add(this.itemsLabel);
            this.Controls.Add(this.patternTextBox);
            this.Controls.Add(this.patternLabel);
            this.Controls.Add(this.styleComboBox);
            this.Controls.Add(this.styleLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.wallpaperTextBox);
            this.Controls.Add(this.wallpaperLabel);
            this.Controls.Add(this.devicesTreeView);
            this.Controls.Add(this.frontPanelLabel);
            this.Controls.Add(this.backPanelLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "beltaRex";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label backPanelLabel;
        private System.Windows.Forms.Label frontPanelLabel;
        private System.Windows.Forms.TreeView devicesTreeView;
        private System.Windows.Forms.Label wallpaperLabel;
        private System.Windows.Forms.TextBox wallpaperTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Label styleLabel;
        private System.Windows.Forms.ComboBox styleComboBox;
        private System.Windows.Forms.Label patternLabel;
        private System.Windows.Forms.TextBox patternTextBox;
        private System.Windows.Forms.Label itemsLabel;
        private System.Windows.Forms.ListBox itemsListBox;
        private System.Windows.Forms.Label sourceLabel;
        private System.Windows.Forms.TextBox sourceTextBox;
        private System.Windows.Forms.CheckBox activeDesktopCheckBox;
        private System.Windows.Forms.CheckBox enableComponentsCheckBox;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
