/*
 * Shows a fixed, centered modal dialog with three text labels and an OK button. The constructor
 * builds the controls and then blocks in ShowDialog until the OK button closes the form, so
 * constructing an instance is all a caller needs to do to show it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DecisionTableCreator
{
    public class AboutBox : Form
    {
        # region Variables
        Button buttonOK;
        Label label3;
        Label label2;
        Label label1;

        #region Designer Variables

        private IContainer components = null;

        #endregion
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-2, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(271, 35);
            this.label1.TabIndex = 0;
            this.label1.Text = "Editor for Decision Tables";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-2, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(271, 42);
            this.label2.TabIndex = 1;
            this.label2.Text = "Written by Alex Sample";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(-2, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(271, 41);
            this.label3.TabIndex = 2;
            this.label3.Text = "Version 1.0";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(96, 114);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOKClick);
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 164);
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "AboutBox";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "About DecisionTableCreator";
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor

        public AboutBox()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog runs inside the constructor, so the new object reaches the caller only
            // after the dialog has closed.
            this.ShowDialog();
        }

        #endregion

        private void ButtonOKClick(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
