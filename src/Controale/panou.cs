/*
 * A panel that draws a node tree itself and turns mouse input into editing it. Muta and AdaugaFiu
 * only arm NodDeMutat or NodDeLegat; OnMouseMove then drags, and the next mouse down drops the
 * node or links the child. Custom drawing runs only when PentruDesene and Permite_Desenarea are
 * both true. Deschide and Inchide animate the panel height.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Arbore;
using SBC_Algoritm;

namespace Controale
{
	public class Panou : Panel
	{
		public Nod NodDeLegat = null;
		public Nod NodDeMutat = null;
		public Arbore.Arbore Arbore = null;
		public bool Permite_Desenarea = false;

		private bool _PentruDesene = false;//	Daca true atunci setarile controlului sunt astfel incat putem desena rapid
		public bool PentruDesene
		{
			get
			{
				return _PentruDesene;
			}
			set
			{
				// The field always takes the new value; the fast-drawing styles are switched on
				// only when it becomes true and are not turned off again.
				if ((_PentruDesene = value) == true)
				{
					SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint,true);
				}
			}
		}

		private Point _Deplasament;
		public Point Deplasament
		{
			get
			{
				return _Deplasament;
			}
			set
			{
				_Deplasament = value;
				// Copied into the static Control2.Deplasament, which every node adds to its
				// Location in Pozitie, so all nodes shift together.
				Control2.Deplasament = _Deplasament;
				Invalidate();
			}
		}
		public bool Deschis = false;

		protected override void OnPaint(PaintEventArgs e)
		{
            if (!PentruDesene || !Permite_Desenarea)
			{
                base.OnPaint(e);
			}
			else
			{
				e.Graphics.Clear(System.Drawing.Color.White);

				Control2.Deplasament = Deplasament;
				
				int varfuri = 0;
				
				foreach (Nod n in Arbore)
				{
					n.Deseneaza(e.Graphics);

					// Nodes without parents are roots, so two unlinked nodes give the label
					// Arbori: 2.
					if (n.Parinti.Count == 0) varfuri++;
				}
				
				if (NodDeLegat != null)
				{
					// The line to the pointer turns red when it is over another node that a mouse
					// down would link.
					Pen p = Pens.Blue;
					foreach (Nod n in Arbore)
					{
						if (n != NodDeLegat && n.ClickInauntru(PointToClient(Control.MousePosition)))
						{
							p = Pens.Red;
							break;
						}
					}
					e.Graphics.DrawLine(p,NodDeLegat.Pozitie,this.PointToClient(Control.MousePosition));
				}

				// Marime bounds every node circle, padded by its radius plus one pixel, and is
				// drawn as a light gray frame.
				Rectangle r = Arbore.Marime;

				e.Graphics.DrawString("Arbori: " + varfuri,Nod.font,System.Drawing.Brushes.Red,0,0);

				e.Graphics.DrawRectangle(Pens.LightGray,r);
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			//	Avem 3 tipuri de click mouse:

			//  - Click stanga -->			Selecteaza nod
			//  - Click mijloc -->			Nimic
			//  - Click dreapta -->			Afiseaza meniul

			if (Arbore == null) return;
			
			Point Mouse = PointToClient(Control.MousePosition);
			if (e.Button == MouseButtons.Left)
			{
				foreach (Nod n in Arbore)
				{
					// Where circles overlap, only the first node in list order gets focus.
					if (n.ClickInauntru(Mouse))
					{
						n.Focus();
						break;
					}
				}
				Invalidate();				// Desenare pentru a avea feedback la focus
			}
			
			if (e.Button == MouseButtons.Right)
			{
				foreach (Nod n in Arbore)
				{
					if (n.ClickInauntru(Mouse))
					{
						n.ContextMenu.Show(this,Mouse);
						break;
					}
				}
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			//	Avem 3 confirmari pentru miscarea mouse-ului:

			//	- Proprietatea NodDeMutat nu e nula
			//	- Proprietatea NodDeLegat nu e nula
			//  - Altfel, nu avem evenimente

			if (NodDeMutat != null)
			{
				NodDeMutat.Pozitie = PointToClient(Control.MousePosition);
				Invalidate();
			}
			if (NodDeLegat != null)
			{
				Invalidate();
			}
		}
		public void OnMouseMove_(MouseEventArgs e)
		{
			OnMouseMove(e);
		}
		public void OnMouseDown_(MouseEventArgs e)
		{
			OnMouseDown(e);
		}
		public void OnMouseUp_(MouseEventArgs e)
		{
			OnMouseUp(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (NodDeMutat != null)
			{
				NodDeMutat = null;
			}
			
			if (NodDeLegat != null)
			{
				// Operator + only adds to Fii, so the parent side is linked by hand. A mouse down
				// on empty space or on the same node just cancels; linking a pair twice adds
				// duplicate entries.
				foreach (Nod n in Arbore)
				{
					if (n != NodDeLegat && n.ClickInauntru(PointToClient(Control.MousePosition)))
					{
						NodDeLegat += n;
						n.Parinti.Add(NodDeLegat);
						break;
					}
				}
				NodDeLegat = null;
			}
		}
		protected override void OnClick(EventArgs e)
		{
		}
		public void Sterge(Nod nod)
		{
			// La stergerea unui nod s-o lucrat la urmatoarele nivele de detalii
			
			//	- Se parcurg toate nodurile in care nodul eliminat e parinte si ii extragem nodul potrivit,
			//	- Se parcurg toate nodurile in care nodul eliminat e fiu si ii extragem nodul potrivit

			//	- Nodul este eliminat din arborele de noduri

			if (Arbore != null)
			{
				// Both directions of every link are removed before the node leaves the tree and
				// the panel's controls.
				foreach(Nod n in nod.Parinti)
				{
					n.Fii.Remove(nod);
				}
				foreach (Nod n in nod.Fii)
				{
					n.Parinti.Remove(nod);
				}
				Arbore.Noduri.Remove(nod);
				Controls.Remove(nod);
			}
			Invalidate();
		}
		public void Muta(Nod nod)
		{
			NodDeMutat = nod;
		}
		public void AdaugaFiu(Nod nod)
		{
			// At least two nodes are needed so there is another node to link to.
			if (Arbore.Noduri.Count >= 2)
			{
				NodDeLegat = nod;
			}
			else
			{
				MessageBox.Show("Trebuie sa mai fie un nod pentru a face asta");
			}
		}
		public void StergeFii(Nod nod)
		{
			foreach (Nod n in nod.Fii)
			{
				n.Parinti.Remove(nod);
			}
			nod.Fii.RemoveRange(0,nod.Fii.Count);
			Invalidate();
		}

		public void Deschide()
		{
			bool focused = false;
			// Each 15-pixel step moves every child control by the same amount, focuses the first
			// Button once, and calls DoEvents so the form repaints between steps.
			while (Height < 120)
			{
				Height += 15;
				foreach (Control c in Controls)
				{
					Point p = c.Location;
					p.Y+=15;
					c.Location = p;
					if (c is Button && !focused)
					{
						c.Focus();
						focused = true;
					}
				}
				Thread.Sleep(2);
                
				System.Windows.Forms.Application.DoEvents();
				
			}
			if (this.Parent != null && ((Parent as Form1).panel2.Arbore.Varf != null))
			{
				(Parent as Form1).panel2.Arbore.Varf.Focus();
			}
			Deschis = true;
		}
		public void Inchide()
		{
			bool focused = false;

			// Shrinks by the same 15-pixel steps while taller than 30.
			while (Height > 30)
			{
				Height -= 15;
				
				foreach (Control c in Controls)
				{
					Point p = c.Location;
					p.Y-=15;
					c.Location = p;
					if (c is Button && !focused)
					{
						c.Focus();
						focused = true;
					}
				}
				Thread.Sleep(2);
				System.Windows.Forms.Application.DoEvents();

			}

			if (this.Parent != null && ((Parent as Form1).panel2.Arbore.Varf != null))
			{
				(Parent as Form1).panel2.Arbore.Varf.Focus();
			}
			Deschis = false;
		}
	}
}
