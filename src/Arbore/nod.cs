using System;
using System.Collections;
using System.Drawing;
using Controale;
using System.Windows.Forms;
using System.IO;

namespace Arbore
{
	/// <summary>
	/// Tree node drawn as a circle; Fii and Parinti hold the links in both directions and every
	/// edit must keep the two lists in step.
	/// </summary>
	public class Nod : Controale.Control2, IEnumerable, IComparable, ICloneable
	{
		public enum eTipNod
		{
			SI = 0,
			SAU = 1,
			TERMINAL = 2
		}
		public eTipNod TipNod
		{
			get
			{
				return _TipNod;
			}
			set
			{
				_TipNod = value;
				switch (this._TipNod)
				{
					case eTipNod.SAU:
						Nume = "Sau";
						break;
					case eTipNod.SI:
						Nume = "Si";
						break;
					case eTipNod.TERMINAL:
						Nume = "T";
						break;
				}
				
			}
		}
		/// <summary>
		/// Setting the name recomputes the radius from the text width plus 2, rounded up to even,
		/// e.g. width 21 gives 12.5, rounded to 12, which stays 12.
		/// </summary>
		public string Nume
		{
			get
			{
				return _Nume;
			}
			set
			{
				_Nume = value;
				Bitmap b = new Bitmap(1,1);
				// A 1x1 bitmap only supplies a Graphics to measure text with; nothing is drawn on
				// it.
				Graphics g = Graphics.FromImage(b);
				_Raza = Convert.ToInt32(g.MeasureString(_Nume,font).Width/2f+2);
				g.Dispose();
				b.Dispose();
				_Raza += _Raza % 2;
				if (Parent != null)
				{
					((Panou)Parent).Invalidate();
				}
			}
		}
		public int Cheie = 0;

		public static Font font = new Font("Arial",10);
		public static Random random = new Random();
		
		public ArrayList Parinti = new ArrayList();		// Lista cu nodurile parinte
		public ArrayList Fii = new ArrayList();			// Lista cu nodurile fii
		private eTipNod _TipNod = eTipNod.SI;			// Tipul nodului - SI/SAU/TERMINAL
		public Nod CopiatDeLa = null;					// In arborele expandat, in orice situatie, nodurile vor detine un pointer la nodul din arborele primar la care erau in corespondenta.
		private string _Nume = "";

		/// <summary>
		/// Setting TipNod here also sets Nume and so gives the node its first radius.
		/// </summary>
		public Nod()
		{
			TipNod = eTipNod.SI;
			Cheie = random.Next(Int32.MaxValue);

			//  --- Acum vom genera si colectia de meniul contextual
			this.ContextMenu = new ContextMenu();
			this.ContextMenu.MenuItems.Add("Muta", new EventHandler(Muta));
			this.ContextMenu.MenuItems.Add("Adauga o legatura fiu", new EventHandler(AdaugaFiu));
			this.ContextMenu.MenuItems.Add("Sterge toate legaturile fiu", new EventHandler(StergeFii));
			MenuItem m = new MenuItem("Converteste");
			m.MenuItems.Add("Converteste in nod SAU", new EventHandler(ConvertesteInSAU));
			m.MenuItems.Add("Converteste in nod SI", new EventHandler(ConvertesteInSI));
			m.MenuItems.Add("Converteste in nod TERMINAL", new EventHandler(ConvertesteInTERMINAL));
			this.ContextMenu.MenuItems.Add(m);
			this.ContextMenu.MenuItems.Add("-");
			this.ContextMenu.MenuItems.Add("Sterge", new EventHandler(Sterge));
		}
		
		#region "Functiile contextuale"

		private void Sterge(object sender, EventArgs e)
		{
			((Panou)this.Parent).Sterge(this);
		}

		private void Muta(object sender, EventArgs e)
		{
			((Panou)this.Parent).Muta(this);
		}
		private void AdaugaFiu(object sender, EventArgs e)
		{
			if (this.TipNod == eTipNod.TERMINAL)
			{
				MessageBox.Show("Nodurile terminal nu pot avea noduri fii");
				return;
			}
			((Panou)this.Parent).AdaugaFiu(this);
		}
		private void StergeFii(object sender, EventArgs e)
		{
			((Panou)this.Parent).StergeFii(this);
		}
		private void ConvertesteInSAU(object sender, EventArgs e)
		{
			this.TipNod = eTipNod.SAU;
		}
		private void ConvertesteInSI(object sender, EventArgs e)
		{
			this.TipNod = eTipNod.SI;
		}
		/// <summary>
		/// Refused while children exist, so a terminal node never starts out with children.
		/// </summary>
		private void ConvertesteInTERMINAL(object sender, EventArgs e)
		{
			if (this.Fii.Count > 0)
			{
				MessageBox.Show("Un nod terminal nu poate avea fii");
				return;
			}
			this.TipNod = eTipNod.TERMINAL;
		}
		#endregion

		public override string ToString()
		{
			return "Cheie=" + Cheie + " " + Location.ToString();
		}

		public void AdaugaZgomotLaPozitie()
		{
			// Adauga in jurul locatiei curene o varianta aleatoare pentru a elimina grafurile suprapuse

			Location = new Point(Location.X + random.Next(17) - 8, Location.Y + random.Next(17) - 8);
		}
		/// <summary>
		/// Recursive: each copy is placed at its first parent's position plus the offset its source
		/// had from that parent's source, then children follow.
		/// </summary>
		public void SeteazaLocatiaFunctieDeParinte()
		{
			// Seteaza intreagul subgraf functie de locatia nodului parinte si distanta dintre copiat si prototipul
			// a acestuia.
			if (CopiatDeLa == null) return;
			// A root keeps its own Location; only the recursion into its children runs.
			if (Parinti.Count > 0)
			{
				// Distanta dintre prototipul nodului si copiat
				Point d1 = (Parinti[0] as Nod).CopiatDeLa.Location;
				Point d2 = this.CopiatDeLa.Location;
				Location = (Parinti[0] as Nod).Location;	// Setez pozitia la pozitia parintelui
				Location = new Point(Location.X + d2.X - d1.X,Location.Y + d2.Y - d1.Y);// Incrementeaza in functie de distanta dintre copiat si modelul original
			}
			foreach (Nod n in this.Fii)
			{
				n.SeteazaLocatiaFunctieDeParinte();
				n.AdaugaZgomotLaPozitie();
			}
		}
		/// <summary>
		/// Line order is the file format: key, X, Y, parent count and keys, child count and keys,
		/// type as an int. Incarca reads the same order.
		/// </summary>
		public void Salveaza(StreamWriter tw)
		{
			tw.WriteLine(Cheie);
			tw.WriteLine(Location.X);
			tw.WriteLine(Location.Y);
			tw.WriteLine(Parinti.Count);
			foreach (Nod n in Parinti)
			{
                tw.WriteLine(n.Cheie);
			}
			tw.WriteLine(Fii.Count);
			foreach (Nod n in this.Fii)
			{
				tw.WriteLine(n.Cheie);
			}
            tw.WriteLine((int)this.TipNod);

		}
		/// <summary>
		/// Parinti and Fii receive int keys here, not Nod objects; the keys must be swapped for
		/// nodes before any code casts the items to Nod.
		/// </summary>
		public void Incarca(StreamReader sr)
		{
			int x;
			int y;
            Cheie = Convert.ToInt32(sr.ReadLine());
			x = Convert.ToInt32(sr.ReadLine());
			y = Convert.ToInt32(sr.ReadLine());
			this.Location = new Point(x,y);
            int parintei = Convert.ToInt32(sr.ReadLine());
			for (int i=0;i<parintei;i++)
			{				
				Parinti.Add(Convert.ToInt32(sr.ReadLine()));
			}			
			int fiii = Convert.ToInt32(sr.ReadLine());
			for (int i=0;i<fiii;i++)
			{				
				Fii.Add(Convert.ToInt32(sr.ReadLine()));
			}			
			TipNod = (eTipNod)Convert.ToInt32(sr.ReadLine());
		}

		public void Expandeaza(ArrayList openlist)
		{
		}
		/// <summary>
		/// AND needs every child solved, OR needs one; a terminal is always solved. A solved root
		/// gets " !" appended to its name, which Deseneaza paints red.
		/// </summary>
		public bool Solved()
		{
			// Returneaza true daca un nod este skolemizat

			// Cazul 1 : Nodul este terminal
			if (this.TipNod == eTipNod.TERMINAL)
			{
				if (Parinti.Count == 0 && Nume.IndexOf("!") == -1)
				{
					Nume += " !";
				}
				return true;			// Nodul terminal este solved 
			}
			else
			{
				
				// Cazul 2: Nodul nu este terminal, dar nu are fii. Nu e expandat, deci nu e skolemizat
				if (this.Fii.Count == 0)
					return false;

				// Cazul 3: Nodul nu e terminal dar are fii. - verificam fii
				foreach (Nod n in Fii)
				{
					bool b = n.Solved();
					
					if (this.TipNod == eTipNod.SI)
					{
						if (b) continue;				// Toti trebuie sa fie skolemizati sau terminali
						else
							return false;			// Non pasare, non SI pentru toti, non solved
					}
					else
					{
						if (b)							// Exista un fiu solved => nodul SAU e solved
						{
							if (Parinti.Count == 0 && Nume.IndexOf("!") == -1)
							{
								Nume += " !";
							}
							return true;
						}
					}
				}
				// Reached only when every child of an AND node was solved, or the OR node had none
				// solved.
				if (this.TipNod == eTipNod.SI && Parinti.Count == 0 && Nume.IndexOf("!") == -1)
				{
					Nume += " !";
				}
			}
			if (this.TipNod == eTipNod.SI)
			{
				return true;
			}
			return false;
		}

		public override void Deseneaza(Graphics g)
		{
			if (_Raza == 0)
			{
				// Reassigning the name reruns the setter and restores a radius measured from the
				// text.
				Nume = Nume;
			}

			// A name containing "!" draws red; otherwise yellow for AND, white smoke for OR, wheat
			// for terminal.
			g.FillEllipse(  (this.Nume.IndexOf("!") == -1) ? ((TipNod == eTipNod.SI) ? Brushes.Yellow : ((TipNod == eTipNod.SAU) ? Brushes.WhiteSmoke : Brushes.Wheat)) : Brushes.Red,Pozitie.X - _Raza,Pozitie.Y - _Raza, 2*_Raza,2*_Raza);
			g.DrawEllipse(Pens.Black,Pozitie.X - _Raza,Pozitie.Y - _Raza, 2*_Raza,2*_Raza);

			if (this.Focused == true)
			{
				g.DrawEllipse(Pens.Gray,Pozitie.X - (_Raza-2),Pozitie.Y - (_Raza-2), 2*(_Raza-2),2*(_Raza-2));
			}

			SizeF s = g.MeasureString(_Nume,font);
			
			g.DrawString(_Nume,font,Brushes.Blue, Pozitie.X - s.Width/2f, Pozitie.Y- s.Height /2f);

			foreach (Nod fiu in this.Fii)
			{
				// Angle from child to parent, so the arrow leaves this circle's edge and its tip
				// lands on the child's edge.
				Double unghi = Unghi(fiu,this);
				Point p1,p2,p3;

				p1 = VarfDeVector(fiu.Pozitie,unghi,fiu._Raza);
				// The two arrowhead strokes are 45 degrees either side of the line, each one child
				// radius long.
				p2 = VarfDeVector(p1,unghi - (Math.PI/4),fiu._Raza);
				p3 = VarfDeVector(p1,unghi + (Math.PI/4),fiu._Raza);

				g.DrawLine(Pens.Black,VarfDeVector(Pozitie,unghi+Math.PI,_Raza),p1);

				g.DrawLine(Pens.Black,p1,p2);
				g.DrawLine(Pens.Black,p1,p3);
			}
		}
		public bool ClickInauntru(Point mousep)
		{
			// Clickul in interiorul cercului ce defineste nodul ?
			Point p = Pozitie;
			double rc = Math.Sqrt((mousep.X-p.X)*(mousep.X-p.X) + (mousep.Y-p.Y)*(mousep.Y-p.Y));

			// Strictly inside: a click exactly on the edge does not count.
			return (rc < this._Raza);
		}
		
		public Nod this[int index]
		{
			get
			{
				return ((Nod) Fii[index]);
			}
		}
		public static double Distanta(Nod nod1,Nod nod2)
		{
			return Math.Sqrt((nod1.Location.X-nod2.Location.X)*(nod1.Location.X-nod2.Location.X) + (nod1.Location.Y-nod2.Location.Y)*(nod1.Location.Y-nod2.Location.Y));
		}
		
		public static double Unghi(Nod nod1,Nod nod2)
		{
			// Dam unghiul fatza de OX
			return Math.Atan2(nod2.Location.Y - nod1.Location.Y,nod2.Location.X - nod1.Location.X);
		}
		public static Point VarfDeVector(Point p,Double unghi,Double distanta)
		{
			return new Point((int)(p.X + distanta*Math.Cos(unghi)),(int)(p.Y + distanta*Math.Sin(unghi)));
		}


		public static Nod operator +(Nod nod,Nod fiu)
		{
			nod.Fii.Add(fiu);
			return nod;
		}
		public static Point operator -(Nod nod1,Nod nod2)
		{
			return new Point(nod1.Location.X - nod2.Location.X,nod1.Location.Y - nod2.Location.Y);
		}
		public IEnumerator GetEnumerator()
		{
			return Fii.GetEnumerator();
		}

		/// <summary>
		/// Sorts by descending X and never returns 0, so equal X still counts as unequal.
		/// </summary>
		public int CompareTo(object obj)
		{
            if (this.Location.X < (obj as Nod).Location.X)
            {
                return 1;
            }
            else
            {
                return -1;
            }
		}
		/// <summary>
		/// Copies only type and location, not links; CopiatDeLa always points to the first source
		/// in the chain, so copies of copies still reach the primary tree.
		/// </summary>
		public object Clone()
		{
			Nod newnod = new Nod();
			newnod.TipNod = TipNod;
			newnod.Location = this.Location;

			// Acum trebuie sa gasim nodul care nu are CopiatDeLa cu valoarea nula.

			Nod nodnecopiat = this;
			while (nodnecopiat.CopiatDeLa != null)
			{
				nodnecopiat = nodnecopiat.CopiatDeLa;
			}

			newnod.CopiatDeLa = nodnecopiat;
			return newnod;
		}
		public void CopiazaSiFiii()
		{
			if (CopiatDeLa != null)
			{
				// Enumerating a Nod walks its Fii.
				foreach (Nod n in this.CopiatDeLa)
				{
					this.Fii.Add(n.Clone());
				}
			}
		}
	}
}
