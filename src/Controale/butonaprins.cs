/*
 * A flat button that turns yellow while the pointer is over it and goes back to the system control
 * colour when the pointer leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controale
{
	public class ButonAprins : Button
	{
		public ButonAprins()
		{
			this.FlatStyle = FlatStyle.Flat;
			this.MouseEnter += new EventHandler(button_MouseEnter);
			this.MouseLeave += new EventHandler(button_MouseLeave);
		}
		private void button_MouseEnter(object sender, EventArgs e)
		{
			this.BackColor = Color.Yellow;
		}
		private void button_MouseLeave(object sender, EventArgs e)
		{
			this.BackColor = SystemColors.Control;
		}
	}
}
