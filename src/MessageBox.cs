/*
 * Shows a given message in a centered modal dialog with an OK button. The constructor sets the
 * label text and then blocks in ShowDialog until the OK button closes the form, so a caller only
 * constructs it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DecisionTableCreator
{
    public class MessageBox : Form
    {
        #region Variables

        private Timer timerMessageBox;
        private Button buttonOK;
        private Label labelMessage;

        #region Designer Variables

        private IContainer components = null;

        #endregion
        #endregion

        #region Constructor

        public MessageBox(string message)
        {
            this.InitializeComponent();

            this.StartPosition = FormStartPosition.CenterParent;
            // The text has to be set before ShowDialog, because that call does not return until
            // the dialog is closed.
            this.labelMessage.Text = message;

            this.ShowDialog();
        }

        #endregion

        #region Event handling

        private void ButtonOKClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.timerMessageBox = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label3
            // 
            this.labelMessage.Location = new System.Drawing.Point(-2, 1);
            this.labelMessage.Name = "label3";
            this.labelMessage.Size = new System.Drawing.Size(271, 41);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(97, 59);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOKClick);
            // 
            // MessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 95);
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelMessage);
            this.Name = "MessageBox";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Message";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
