using System.Windows.Forms;

namespace TALTANOR.Common
{
	/// <summary>
	/// Shows a message box above all other windows, also when the caller has no window of its own.
	/// </summary>
	public static class TopMostMessageBox
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			using (Form owner = new Form())
			{
				owner.TopMost = true;
				owner.ShowInTaskbar = false;
				owner.StartPosition = FormStartPosition.CenterScreen;
				owner.Size = new System.Drawing.Size(1, 1);
				owner.Opacity = 0;
				owner.Show();
				owner.Activate();
				DialogResult result = MessageBox.Show(owner, text, caption, buttons, icon);
				owner.Close();
				return result;
			}
		}
	}
}
