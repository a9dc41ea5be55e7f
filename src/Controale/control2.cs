using System.Drawing;
using System.Windows.Forms;
using Arbore;

namespace Controale
{
	public class Control2 : Control
	{
		/// <summary>
		/// Shared by every node: Pozitie adds it to Location, so changing it shifts every node at
		/// once without touching any Location.
		/// </summary>
		public static Point Deplasament;				// Punctul static cu care se deplaseaza toate controalele
		/// <summary>
		/// Screen position; the setter subtracts Deplasament so reading it back returns the value
		/// set.
		/// </summary>
		public virtual Point Pozitie
		{
			get
			{
				Point p = this.Location;
				p.Offset(Deplasament.X, Deplasament.Y);
				return p;
			}
			set
			{
				Point p = value;
				p.Offset(-Deplasament.X, -Deplasament.Y);
				this.Location = p;
				Invalidate();
			}
		}
		public Arbore.Arbore Arbore = null;				// Arborele in care se afla nodul - nu poate apartine la mai multi arbori
		public int _Raza = 2;							// Raza cercului reprezentand varful
		
		public Control2()
		{
			this.Location = new Point(0,0);				// Member locatia sa aiba intotdeauna 0, 0
		}

		public virtual void Deseneaza(Graphics g)
		{
			g.DrawEllipse(Pens.Black,Pozitie.X,Pozitie.Y,_Raza,_Raza);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Deseneaza(e.Graphics);
		}
	}
}
