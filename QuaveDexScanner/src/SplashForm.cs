using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SplashForm : Form
{
	private IContainer components;

	private Label messageLabel;

	public SplashForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Disposes designer components only on explicit disposal, not from the finalizer.
	/// </summary>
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
		messageLabel = new Label();
		SuspendLayout();
		messageLabel.AutoSize = true;
		messageLabel.Location = new Point(9, 13);
		messageLabel.Name = StringTable.Get(284424930);
		messageLabel.Size = new Size(119, 13);
		messageLabel.TabIndex = 0;
		messageLabel.Text = StringTable.Get(284411905);
		messageLabel.UseWaitCursor = true;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(140, 41);
		ControlBox = false;
		Controls.Add(messageLabel);
		FormBorderStyle = FormBorderStyle.None;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringTable.Get(284402400);
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.Get(284402400);
		UseWaitCursor = true;
		ResumeLayout(false);
		PerformLayout();
	}
}
