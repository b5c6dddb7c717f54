namespace BraroBex.UI
{
    partial class Register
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
					this.label1 = new System.Windows.Forms.Label();
					this.label2 = new System.Windows.Forms.Label();
					this.labelQuestion = new System.Windows.Forms.Label();
					this.button1 = new System.Windows.Forms.Button();
					this.textBoxUsername = new System.Windows.Forms.TextBox();
					this.textBoxKey = new System.Windows.Forms.TextBox();
					this.button2 = new System.Windows.Forms.Button();
					this.labelSuccess = new System.Windows.Forms.Label();
					this.buttonReset = new System.Windows.Forms.Button();
					this.SuspendLayout();
					// 
					// label1
					// 
					this.label1.AutoSize = true;
					this.label1.Location = new System.Drawing.Point(12, 44);
					this.label1.Name = "label1";
					this.label1.Size = new System.Drawing.Size(58, 13);
					this.label1.TabIndex = 0;
					this.label1.Text = "Username:";
					// 
					// label2
					// 
					this.label2.AutoSize = true;
					this.label2.Location = new System.Drawing.Point(12, 67);
					this.label2.Name = "label2";
					this.label2.Size = new System.Drawing.Size(28, 13);
					this.label2.TabIndex = 1;
					this.label2.Text = "Key:";
					// 
					// labelQuestion
					// 
					this.labelQuestion.AutoSize = true;
					this.labelQuestion.Location = new System.Drawing.Point(12, 18);
					this.labelQuestion.Name = "labelQuestion";
					this.labelQuestion.Size = new System.Drawing.Size(314, 13);
					this.labelQuestion.TabIndex = 2;
					this.labelQuestion.Text = "Please enter username and key below and then press OK button:";
					// 
					// button1
					// 
					this.button1.Location = new System.Drawing.Point(224, 97);
					this.button1.Name = "button1";
					this.button1.Size = new System.Drawing.Size(75, 23);
					this.button1.TabIndex = 3;
					this.button1.Text = "OK";
					this.button1.UseVisualStyleBackColor = true;
					this.button1.Click += new System.EventHandler(this.button1_Click);
					// 
					// textBoxUsername
					// 
					this.textBoxUsername.Location = new System.Drawing.Point(77, 44);
					this.textBoxUsername.Name = "textBoxUsername";
					this.textBoxUsername.Size = new System.Drawing.Size(302, 20);
					this.textBoxUsername.TabIndex = 4;
					// 
					// textBoxKey
					// 
					this.textBoxKey.Location = new System.Drawing.Point(77, 70);
					this.textBoxKey.Name = "textBoxKey";
					this.textBoxKey.Size = new System.Drawing.Size(302, 20);
					this.textBoxKey.TabIndex = 5;
					// 
					// button2
					// 
					this.button2.Location = new System.Drawing.Point(305, 97);
					this.button2.Name = "button2";
					this.button2.Size = new System.Drawing.Size(75, 23);
					this.button2.TabIndex = 6;
					this.button2.Text = "Cancel";
					this.button2.UseVisualStyleBackColor = true;
					this.button2.Click += new System.EventHandler(this.button2_Click);
					// 
					// labelSuccess
					// 
					this.labelSuccess.AutoSize = true;
					this.labelSuccess.Location = new System.Drawing.Point(12, 18);
					this.labelSuccess.Name = "labelSuccess";
					this.labelSuccess.Size = new System.Drawing.Size(312, 13);
					this.labelSuccess.TabIndex = 7;
					this.labelSuccess.Text = "You have registered BraroBex Commercial as below information:";
					// 
					// buttonReset
					// 
					this.buttonReset.Location = new System.Drawing.Point(143, 97);
					this.buttonReset.Name = "buttonReset";
					this.buttonReset.Size = new System.Drawing.Size(75, 23);
					this.buttonReset.TabIndex = 8;
					this.buttonReset.Text = "Reset";
					this.buttonReset.UseVisualStyleBackColor = true;
					this.buttonReset.Click += new System.EventHandler(this.button3_Click);
					// 
					// Register
					// 
					this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
					this.ClientSize = new System.Drawing.Size(392, 132);
					this.Controls.Add(this.buttonReset);
					this.Controls.Add(this.labelSuccess);
					this.Controls.Add(this.button2);
					this.Controls.Add(this.textBoxKey);
					this.Controls.Add(this.textBoxUsername);
					this.Controls.Add(this.button1);
					this.Controls.Add(this.labelQuestion);
					this.Controls.Add(this.label2);
					this.Controls.Add(this.label1);
					this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
					this.Name = "Register";
					this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
					this.Text = "Register";
					this.Load += new System.EventHandler(this.Register_Load);
					this.ResumeLayout(false);
					this.PerformLayout();

				}

				#endregion

				private System.Windows.Forms.Label label1;
				private System.Windows.Forms.Label label2;
				private System.Windows.Forms.Label labelQuestion;
				private System.Windows.Forms.Button button1;
				private System.Windows.Forms.TextBox textBoxUsername;
				private System.Windows.Forms.TextBox textBoxKey;
				private System.Windows.Forms.Button button2;
				private System.Windows.Forms.Label labelSuccess;
				private System.Windows.Forms.Button buttonReset;
    }
}
