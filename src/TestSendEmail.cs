/*
 * A small form with a single button labelled "Send email", wired to Button1_Click, plus three
 * string constants. Dispose releases the designer container before the base form cleans up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrorex
{
    public class TestSendEmail : Form
    {
        const string fromPassword = "fromPassword";
        const string subject = "Subject";
        const string body = "Body";

        private IContainer components;
        private Button button1;

        public TestSendEmail()
        {
            InitializeComponent();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
        }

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
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(335, 108);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Send email";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.Button1_Click);
            // 
            // TestSendEmail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(627, 254);
            this.Controls.Add(this.button1);
            this.Name = "TestSendEmail";
            this.Text = "TestSendEmail";
            this.ResumeLayout(false);
        }
    }


}
