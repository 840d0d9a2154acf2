using System.Drawing;
using System.Windows.Forms;

namespace Polygon
{
    public partial class PluginProperties
    {
        private System.ComponentModel.IContainer components;
        private Label helpLabel;
        private NumericUpDown sidesNumericUpDown;
        private Button okButton;
        private NumericUpDown snapAngleNumericUpDown;
        private CheckBox snapToAngleCheckbox;
        private CheckBox snapToGridCheckbox;
        private Label sidesLabel;
        private Label titleLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.helpLabel = new Label();
            this.sidesNumericUpDown = new NumericUpDown();
            this.okButton = new Button();
            this.snapAngleNumericUpDown = new NumericUpDown();
            this.snapToAngleCheckbox = new CheckBox();
            this.snapToGridCheckbox = new CheckBox();
            this.sidesLabel = new Label();
            this.titleLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)this.sidesNumericUpDown).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.snapAngleNumericUpDown).BeginInit();
            this.SuspendLayout();
            // 
            // helpLabel
            // 
            this.helpLabel.AutoSize = true;
            this.helpLabel.Location = new Point(12, 140);
            this.helpLabel.Name = EmbeddedResourceLoader.DecodeString(822959700);
            this.helpLabel.Size = new Size(35, 13);
            this.helpLabel.TabIndex = 6;
            this.helpLabel.Text = EmbeddedResourceLoader.DecodeString(822959723);
            // 
            // sidesNumericUpDown
            // 
            this.sidesNumericUpDown.Location = new Point(15, 44);
            this.sidesNumericUpDown.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.sidesNumericUpDown.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.sidesNumericUpDown.Name = EmbeddedResourceLoader.DecodeString(822959722);
            this.sidesNumericUpDown.Size = new Size(63, 20);
            this.sidesNumericUpDown.TabIndex = 1;
            this.sidesNumericUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(121, 130);
            this.okButton.Name = EmbeddedResourceLoader.DecodeString(822959721);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = EmbeddedResourceLoader.DecodeString(822959720);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnClick);
            // 
            // snapAngleNumericUpDown
            // 
            this.snapAngleNumericUpDown.DecimalPlaces = 1;
            this.snapAngleNumericUpDown.Location = new Point(15, 70);
            this.snapAngleNumericUpDown.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.snapAngleNumericUpDown.Name = EmbeddedResourceLoader.DecodeString(822959727);
            this.snapAngleNumericUpDown.Size = new Size(63, 20);
            this.snapAngleNumericUpDown.TabIndex = 3;
            this.snapAngleNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // snapToAngleCheckbox
            // 
            this.snapToAngleCheckbox.AutoSize = true;
            this.snapToAngleCheckbox.Location = new Point(87, 71);
            this.snapToAngleCheckbox.Name = EmbeddedResourceLoader.DecodeString(822959726);
            this.snapToAngleCheckbox.Size = new Size(92, 17);
            this.snapToAngleCheckbox.TabIndex = 4;
            this.snapToAngleCheckbox.Text = EmbeddedResourceLoader.DecodeString(822959725);
            this.snapToAngleCheckbox.UseVisualStyleBackColor = true;
            // 
            // snapToGridCheckbox
            // 
            this.snapToGridCheckbox.AutoSize = true;
            this.snapToGridCheckbox.Checked = true;
            this.snapToGridCheckbox.CheckState = CheckState.Checked;
            this.snapToGridCheckbox.Location = new Point(87, 94);
            this.snapToGridCheckbox.Name = EmbeddedResourceLoader.DecodeString(822959724);
            this.snapToGridCheckbox.Size = new Size(83, 17);
            this.snapToGridCheckbox.TabIndex = 5;
            this.snapToGridCheckbox.Text = EmbeddedResourceLoader.DecodeString(822959715);
            this.snapToGridCheckbox.UseVisualStyleBackColor = true;
            // 
            // sidesLabel
            // 
            this.sidesLabel.AutoSize = true;
            this.sidesLabel.Location = new Point(84, 46);
            this.sidesLabel.Name = EmbeddedResourceLoader.DecodeString(822959723);
            this.sidesLabel.Size = new Size(83, 13);
            this.sidesLabel.TabIndex = 2;
            this.sidesLabel.Text = EmbeddedResourceLoader.DecodeString(822959714);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new Point(12, 9);
            this.titleLabel.Name = EmbeddedResourceLoader.DecodeString(822959713);
            this.titleLabel.Size = new Size(113, 13);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = EmbeddedResourceLoader.DecodeString(822959712);
            // 
            // PluginProperties
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(208, 165);
            this.Controls.Add(this.sidesLabel);
            this.Controls.Add(this.snapToGridCheckbox);
            this.Controls.Add(this.snapToAngleCheckbox);
            this.Controls.Add(this.snapAngleNumericUpDown);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.sidesNumericUpDown);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.helpLabel);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EmbeddedResourceLoader.DecodeString(822959719);
            this.Text = EmbeddedResourceLoader.DecodeString(822959718);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OnClick);
            this.Load += new System.EventHandler(this.PluginProperties_Load);
            ((System.ComponentModel.ISupportInitialize)this.sidesNumericUpDown).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.snapAngleNumericUpDown).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
