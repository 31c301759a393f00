/*
 * Builds a fixed-size confirmation dialog whose OK and Cancel buttons close it with matching
 * results, also reachable through Enter and Esc.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PribeNex
{
    /// <summary>
    /// Asks the user to confirm the plot: OK returns DialogResult.OK, Cancel returns Cancel.
    /// </summary>
    public class VisualizationOptionsForm : Form
    {
        private Button buttonOK;
        private Button buttonCancel;

        public VisualizationOptionsForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(12, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(93, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // VisualizationOptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(180, 47);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VisualizationOptionsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Visualization Options";
            this.ResumeLayout(false);
        }
    }
}
