using System;
using System.Collections;
using System.Drawing;
using System.IO;
using SBC_Algoritm;
namespace Arbore
{
	/// <summary>
	/// Holds a flat list of nodes; links live inside the nodes. Copies made by Clone belong to
	/// expansion trees.
	/// </summary>
	public class Arbore : IEnumerable, ICloneable
	{
		public ArrayList Noduri = new ArrayList();				// Lista cu toate nodurile apartinand maestru
        public int Nivel = 0;									// Cate arbori in spate se afla arborele apelant
		
		public Arbore()
		{
		}

		#region "Operatori aritmetici"
		public static Arbore operator +(Arbore a,Nod n)
		{
			a.Noduri.Add(n);
			return a;
		}
		public static Arbore operator +(Arbore a,Arbore b)
		{
			foreach (Nod n in b)
			{
				a.Noduri.Add(n);
			}
			return a;
		}
		#endregion

		public Nod this[int index]
		{
			get
			{
				return ((Nod) Noduri[index]);
			}
		}
		
		/// <summary>
		/// Bounding box in screen coordinates, padded one pixel past each circle's edge.
		/// </summary>
		public Rectangle Marime				// Returneaza dimensiunile arborelui - aceasta masoara arborele.
		{
			get
			{
				if (Noduri.Count == 0)
				{
					return new Rectangle(0,0,0,0);
				}
				else
				{
					Point Punct_Min = (Noduri[0] as Nod).Pozitie;
					Point Punct_Max = (Noduri[0] as Nod).Pozitie;
					foreach (Nod n in Noduri)
					{
						Point Curent = n.Pozitie;
						Punct_Min.X = Math.Min(Punct_Min.X,Curent.X - n._Raza-1);
						Punct_Min.Y = Math.Min(Punct_Min.Y,Curent.Y - n._Raza-1);
						Punct_Max.X = Math.Max(Punct_Max.X,Curent.X + n._Raza+1);
						Punct_Max.Y = Math.Max(Punct_Max.Y,Curent.Y + n._Raza+1);
					}
					return new Rectangle(Punct_Min.X,Punct_Min.Y,Punct_Max.X-Punct_Min.X,Punct_Max.Y-Punct_Min.Y);
				}
			}
		}
		/// <summary>
		/// Each candidate adds new trees to the front of openlist: one per AND node with all its
		/// source children, one per source child of an OR node. Stops once Nivel passes 10, so at
		/// most 11 levels of cloning.
		/// </summary>
		public void Expandeaza(ArrayList openlist)
		{
			// Expandeaza toate nodurile candidat 
			if (Nivel > 10) return;

			Arbore candidat = this.NodurileCandidat;
			Arbore fiigeneratinou;

			foreach (Nod n in candidat)
			{
				switch (n.TipNod)
				{
					case Nod.eTipNod.SI :
						fiigeneratinou = this.Clone() as Arbore;
						// Looks up the node in the clone by shared CopiatDeLa, which is only valid
						// while each source node appears once per tree.
						Nod nodepr = fiigeneratinou[n];
						fiigeneratinou.AdaugaNodurileFiuDinArborelePrimar(nodepr);
                        fiigeneratinou.Varf.SeteazaLocatiaFunctieDeParinte();
                        openlist.Insert(0,fiigeneratinou);
						break;
					case Nod.eTipNod.SAU :
						foreach (Nod n2 in n.CopiatDeLa.Fii)
						{
							fiigeneratinou = this.Clone() as Arbore;
							Nod nodparinte = fiigeneratinou[n];
							Nod nodfiu = n2.Clone() as Nod;		// Clonam nodul pentru a nu stabili legaturi cu nodurile care stabilesc relatie cu arborele primar.
							fiigeneratinou += nodfiu;
							nodparinte.Fii.Add(nodfiu);
							nodfiu.Parinti.Add(nodparinte);
							fiigeneratinou.Varf.SeteazaLocatiaFunctieDeParinte();
							openlist.Insert(0,fiigeneratinou);
						}
						break;
					default :
						break;
				}
			}
		}
		/// <summary>
		/// First node with no parents, or null for an empty tree; with several roots only the first
		/// one found is returned.
		/// </summary>
		public Nod Varf
		{
			get
			{
				foreach (Nod n in Noduri)
				{
					if (n.Parinti.Count == 0)
					{
						return n;
					}
				}
				return null;
			}
		}
		public Nod NodulCuCheia(int Cheie)
		{
			foreach (Nod n in this)
			{
				if (n.Cheie == Cheie)
				{
					return n;
				}
			}
			return null;
		}
		/// <summary>
		/// Matches on CopiatDeLa, not identity, to find a node's counterpart in a cloned tree.
		/// </summary>
		public Nod this [Nod DeCautatDupa_CopiatDeLa]
		{
			get
			{
				foreach (Nod n in this)
				{
					if (n.CopiatDeLa == DeCautatDupa_CopiatDeLa.CopiatDeLa)
					{
						return n;
					}
				}
				return null;
			}
		}
		public Arbore NodurileCandidat			// Numai nodurile din interiorul arborelui ce se potrivesc cu @Copiatdela si nu au fii si copiatdela are fii deci pot expanda
		{
			// Acest tip de exand presupune doar detectarea celor cu fii nulu
			get
			{
				Arbore candidat = new Arbore();
				foreach (Nod n in this)
				{
					// Every node here must have a non-null CopiatDeLa, otherwise this throws.
					if (n.Fii.Count == 0 && n.CopiatDeLa.Fii.Count > 0 && n.TipNod != Nod.eTipNod.TERMINAL)
					{
						candidat += n;
					}
				}
				return candidat;
			}
		}
		public void AdaugaNodurileFiuDinArborelePrimar(Nod n)
		{
			// Adauga nodurile fii primind un nod care sa l de recunoscut
			if (Noduri.Contains(n))
			{
				foreach(Nod fiu in n.CopiatDeLa.Fii)
				{
					Nod nou = fiu.Clone() as Nod;		// Clonam fiul pentru nu aduce legaturi din arborele primar
					n.Fii.Add(nou);
					nou.Parinti.Add(n);
					this.Noduri.Add(nou);
				}
			}
		}

		public void MutaInPlan(int dx,int dy)
		{
			// Muta toti pe planul cu 
			foreach(Nod nod in this)
			{
				Point p = nod.Location;
				p.Offset(dx,dy);
				nod.Location = p;
			}
		}
		public void Salveaza(StreamWriter tw)
		{
			// Salveaza in output
			tw.WriteLine(Noduri.Count);
			foreach (Nod n in this)
			{
				n.Salveaza(tw);
			}
		}
		/// <summary>
		/// Reads what Salveaza writes and puts it on the form in place of every node there,
		/// traversal trees included.
		/// </summary>
		public void Incarca(StreamReader sr, Form1 forma)
		{
			// Stergem tot ce e pe panou, ca la "Sterge toate nodurile"
			while (Noduri.Count > 0)
			{
				forma.panel2.Sterge(this[0]);
			}
			forma.ArboreAdaugati.Noduri.Clear();
			int noduri = Convert.ToInt32(sr.ReadLine());
			for (int i=0;i<noduri;i++)
			{
				Nod n = new Nod();
				n.Incarca(sr);
				Noduri.Add(n);
			}
			foreach (Nod n in this)
			{
				// Cheile citite de Nod.Incarca se inlocuiesc cu nodurile care le poarta
				for (int i=0;i<n.Parinti.Count;i++)
				{
					n.Parinti[i] = NodulCuCheia((int)n.Parinti[i]);
				}
				for (int i=0;i<n.Fii.Count;i++)
				{
					n.Fii[i] = NodulCuCheia((int)n.Fii[i]);
				}
				forma.panel2.Controls.Add(n);
			}
			forma.label_Explicatii.Visible = true;
			forma.button_Parcurge_Adancime.Visible = true;
			forma.button_Sterge.Visible = true;
			forma.button_Sterge_Parcurgerea.Visible = false;
			forma.SeteazaScrolluri();
			forma.panel2.Invalidate();
		}
		public IEnumerator GetEnumerator()
		{
			return Noduri.GetEnumerator();
		}

		/// <summary>
		/// Rebuilds the links by testing every pair against the primary tree, which is quadratic in
		/// the node count.
		/// </summary>
		public void SeteazaRelatiileCaInArborelePrimar()
		{
			foreach (Nod n in this)
			{
				foreach (Nod n2 in this)
				{
					if (n.CopiatDeLa.Fii.Contains(n2.CopiatDeLa))
					{
						n.Fii.Add(n2);
						n2.Parinti.Add(n);
					}
				}
			}
		}
		public object Clone()
		{
			Arbore a = new Arbore();
			// Every clone sits one level deeper, which is what bounds the expansion.
			a.Nivel = this.Nivel + 1;
			foreach (Nod n in this)
			{
				Nod n2 = (Nod) n.Clone();
				a += n2;	// Ne asiguram ca nodurile sunt euale membru cu membru
			}	
			a.SeteazaRelatiileCaInArborelePrimar();
			return a;
		}
	}
}
