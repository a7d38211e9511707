namespace ELREVIA.OpcUaNodeSetExportWin.UI.Commands
{
    partial class OpcUaNodeSetExportCommandArguments
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nicht verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcUaNodeSetExportCommandArguments));
            this.m_urlTextBox = new System.Windows.Forms.TextBox();
            this.m_urlLabel = new System.Windows.Forms.Label();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_urlErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_btnOpenSaveFileDialog = new System.Windows.Forms.Button();
            this.m_tbDestinationFilePath = new System.Windows.Forms.TextBox();
            this.m_lblDestinationFilePath = new System.Windows.Forms.Label();
            this.m_lblNameSpace = new System.Windows.Forms.Label();
            this.m_tbNameSpace = new System.Windows.Forms.TextBox();
            this.m_destinationFilePathErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_nameSpaceErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_urlErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_destinationFilePathErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nameSpaceErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_urlTextBox
            // 
            resources.ApplyResources(this.m_urlTextBox, "m_urlTextBox");
            this.m_urlTextBox.Name = "m_urlTextBox";
            this.m_urlTextBox.TextChanged += new System.EventHandler(this.OnUrlTextBoxTextChanged);
            // 
            // m_urlLabel
            // 
            resources.ApplyResources(this.m_urlLabel, "m_urlLabel");
            this.m_urlLabel.Name = "m_urlLabel";
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.UseVisualStyleBackColor = true;
            // 
            // m_urlErrorProvider
            // 
            this.m_urlErrorProvider.ContainerControl = this;
            // 
            // m_btnOpenSaveFileDialog
            // 
            resources.ApplyResources(this.m_btnOpenSaveFileDialog, "m_btnOpenSaveFileDialog");
            this.m_btnOpenSaveFileDialog.Name = "m_btnOpenSaveFileDialog";
            this.m_btnOpenSaveFileDialog.UseVisualStyleBackColor = true;
            this.m_btnOpenSaveFileDialog.Click += new System.EventHandler(this.OnOpenSaveDialogBtnClick);
            // 
            // m_tbDestinationFilePath
            // 
            resources.ApplyResources(this.m_tbDestinationFilePath, "m_tbDestinationFilePath");
            this.m_tbDestinationFilePath.Name = "m_tbDestinationFilePath";
            this.m_tbDestinationFilePath.TextChanged += new System.EventHandler(this.OnDestinationFilePathTextBoxTextChanged);
            // 
            // m_lblDestinationFilePath
            // 
            resources.ApplyResources(this.m_lblDestinationFilePath, "m_lblDestinationFilePath");
            this.m_lblDestinationFilePath.Name = "m_lblDestinationFilePath";
            // 
            // m_lblNameSpace
            // 
            resources.ApplyResources(this.m_lblNameSpace, "m_lblNameSpace");
            this.m_lblNameSpace.Name = "m_lblNameSpace";
            // 
            // m_tbNameSpace
            // 
            resources.ApplyResources(this.m_tbNameSpace, "m_tbNameSpace");
            this.m_tbNameSpace.Name = "m_tbNameSpace";
            this.m_tbNameSpace.TextChanged += new System.EventHandler(this.OnNameSpaceTextBoxTextChanged);
            // 
            // m_destinationFilePathErrorProvider
            // 
            this.m_destinationFilePathErrorProvider.ContainerControl = this;
            // 
            // m_nameSpaceErrorProvider
            // 
            this.m_nameSpaceErrorProvider.ContainerControl = this;
            // 
            // OpcUaNodeSetExportCommandArguments
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_tbNameSpace);
            this.Controls.Add(this.m_lblNameSpace);
            this.Controls.Add(this.m_lblDestinationFilePath);
            this.Controls.Add(this.m_tbDestinationFilePath);
            this.Controls.Add(this.m_btnOpenSaveFileDialog);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_urlTextBox);
            this.Controls.Add(this.m_urlLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpcUaNodeSetExportCommandArguments";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.m_urlErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_destinationFilePathErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nameSpaceErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox m_urlTextBox;
        private System.Windows.Forms.Label m_urlLabel;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.ErrorProvider m_urlErrorProvider;
        private System.Windows.Forms.SaveFileDialog m_saveFileDialog;
        private System.Windows.Forms.TextBox m_tbDestinationFilePath;
        private System.Windows.Forms.Button m_btnOpenSaveFileDialog;
        private System.Windows.Forms.Label m_lblDestinationFilePath;
        private System.Windows.Forms.TextBox m_tbNameSpace;
        private System.Windows.Forms.Label m_lblNameSpace;
        private System.Windows.Forms.ErrorProvider m_destinationFilePathErrorProvider;
        private System.Windows.Forms.ErrorProvider m_nameSpaceErrorProvider;
    }
}
