namespace ELREVIA.OpcUaNodeSetExportWin.UI.Commands
{
    partial class OpcUaNodeSetExportWithUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcUaNodeSetExportWithUI));
            this.label1 = new System.Windows.Forms.Label();
            this.m_currentActionTextBox = new System.Windows.Forms.TextBox();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_currentActionTextBox
            // 
            resources.ApplyResources(this.m_currentActionTextBox, "m_currentActionTextBox");
            this.m_currentActionTextBox.Name = "m_currentActionTextBox";
            this.m_currentActionTextBox.ReadOnly = true;
            // 
            // m_CancelButton
            // 
            resources.ApplyResources(this.m_CancelButton, "m_CancelButton");
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_updateTimer
            // 
            this.m_updateTimer.Tick += new System.EventHandler(this.m_updateTimer_Tick);
            // 
            // OpcUaNodeSetExportWithUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_currentActionTextBox);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpcUaNodeSetExportWithUI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_currentActionTextBox;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Timer m_updateTimer;
    }
}
