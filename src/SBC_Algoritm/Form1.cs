using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Arbore;
using Controale;

namespace SBC_Algoritm
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		public Panou panel1;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		public Panou panel2;
		private ButonAprins button_Deschide;
		private ButonAprins button_Adauga_Nod;
		public Label label_Autor;
		public Label label_Explicatii;
		public ButonAprins button_Parcurge_Adancime;
		private ButonAprins button_Salveaza;
		private ButonAprins button_Incarca;
		public ButonAprins button_Sterge;
		public ButonAprins button_Sterge_Parcurgerea;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds every node on the panel, the drawn tree and the trees added by a traversal alike.
		/// After a traversal of three drawn nodes that adds five, it holds eight.
		/// </summary>
		public Arbore.Arbore Arbore = new Arbore.Arbore();
		/// <summary>
		/// Holds only the nodes a traversal added, so they can be removed without touching the
		/// drawn tree.
		/// </summary>
		public Arbore.Arbore ArboreAdaugati = new Arbore.Arbore();
		public string ExtensieFisiere=".arb";
		private Label label_Info;
		public bool Permite_SeteazaDeplasamentul=true;

		public Form1()
		{
			InitializeComponent();
			panel2.PentruDesene=true;
			panel2.Arbore=Arbore;
			// The top panel starts closed, 30 px high, and keeps the "Atinge-ma" text until the
			// first toggle.
			panel1.Inchide();
			button_Deschide.Text="Atinge-ma";
			button_Adauga_Nod.Focus();
			SeteazaScrolluri();
			// Breaks the help text into lines, one after each period.
			label_Info.Text=label_Info.Text.Replace(".",".\n");
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new Controale.Panou();
			this.button_Sterge_Parcurgerea = new Controale.ButonAprins();
			this.button_Sterge = new Controale.ButonAprins();
			this.button_Incarca = new Controale.ButonAprins();
			this.button_Salveaza = new Controale.ButonAprins();
			this.button_Parcurge_Adancime = new Controale.ButonAprins();
			this.label_Explicatii = new System.Windows.Forms.Label();
			this.label_Autor = new System.Windows.Forms.Label();
			this.button_Adauga_Nod = new Controale.ButonAprins();
			this.button_Deschide = new Controale.ButonAprins();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.panel2 = new Controale.Panou();
			this.label_Info = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.button_Sterge_Parcurgerea);
			this.panel1.Controls.Add(this.button_Sterge);
			this.panel1.Controls.Add(this.button_Incarca);
			this.panel1.Controls.Add(this.button_Salveaza);
			this.panel1.Controls.Add(this.button_Parcurge_Adancime);
			this.panel1.Controls.Add(this.label_Explicatii);
			this.panel1.Controls.Add(this.label_Autor);
			this.panel1.Controls.Add(this.button_Adauga_Nod);
			this.panel1.Controls.Add(this.button_Deschide);
			this.panel1.Deplasament = new System.Drawing.Point(0, 0);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.PentruDesene = false;
			this.panel1.Size = new System.Drawing.Size(856, 120);
			this.panel1.TabIndex = 0;
			this.panel1.Click += new System.EventHandler(this.panel1_Click);
			this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
			// 
			// button_Sterge_Parcurgerea
			// 
			this.button_Sterge_Parcurgerea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Sterge_Parcurgerea.Location = new System.Drawing.Point(384, 40);
			this.button_Sterge_Parcurgerea.Name = "button_Sterge_Parcurgerea";
			this.button_Sterge_Parcurgerea.Size = new System.Drawing.Size(88, 48);
			this.button_Sterge_Parcurgerea.TabIndex = 8;
			this.button_Sterge_Parcurgerea.Text = "Sterge arborii de la parcurgere";
			this.button_Sterge_Parcurgerea.Visible = false;
			this.button_Sterge_Parcurgerea.Click += new System.EventHandler(this.button_Sterge_Parcurgerea_Click);
			// 
			// button_Sterge
			// 
			this.button_Sterge.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Sterge.Location = new System.Drawing.Point(184, 40);
			this.button_Sterge.Name = "button_Sterge";
			this.button_Sterge.Size = new System.Drawing.Size(96, 48);
			this.button_Sterge.TabIndex = 7;
			this.button_Sterge.Text = "Sterge toate nodurile";
			this.button_Sterge.Visible = false;
			this.button_Sterge.Click += new System.EventHandler(this.button_Sterge_Click);
			// 
			// button_Incarca
			// 
			this.button_Incarca.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Incarca.Location = new System.Drawing.Point(8, 64);
			this.button_Incarca.Name = "button_Incarca";
			this.button_Incarca.TabIndex = 6;
			this.button_Incarca.Text = "Incarca";
			this.button_Incarca.Click += new System.EventHandler(this.button_Incarca_Click);
			// 
			// button_Salveaza
			// 
			this.button_Salveaza.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Salveaza.Location = new System.Drawing.Point(8, 40);
			this.button_Salveaza.Name = "button_Salveaza";
			this.button_Salveaza.TabIndex = 5;
			this.button_Salveaza.Text = "Salveaza";
			this.button_Salveaza.Click += new System.EventHandler(this.button_Salveaza_Click);
			// 
			// button_Parcurge_Adancime
			// 
			this.button_Parcurge_Adancime.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Parcurge_Adancime.Location = new System.Drawing.Point(288, 40);
			this.button_Parcurge_Adancime.Name = "button_Parcurge_Adancime";
			this.button_Parcurge_Adancime.Size = new System.Drawing.Size(88, 48);
			this.button_Parcurge_Adancime.TabIndex = 4;
			this.button_Parcurge_Adancime.Text = "Parcurge in adancime";
			this.button_Parcurge_Adancime.Visible = false;
			this.button_Parcurge_Adancime.Click += new System.EventHandler(this.button_Parcurge_Adancime_Click);
			// 
			// label_Explicatii
			// 
			this.label_Explicatii.Location = new System.Drawing.Point(288, 8);
			this.label_Explicatii.Name = "label_Explicatii";
			this.label_Explicatii.Size = new System.Drawing.Size(160, 24);
			this.label_Explicatii.TabIndex = 3;
			this.label_Explicatii.Text = "Faceti RClick pe noduri pentru a accesa meniul contextual";
			this.label_Explicatii.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_Explicatii.Visible = false;
			// 
			// label_Autor
			// 
			this.label_Autor.AutoSize = true;
			this.label_Autor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label_Autor.Location = new System.Drawing.Point(8, 8);
			this.label_Autor.Name = "label_Autor";
			this.label_Autor.Size = new System.Drawing.Size(220, 16);
			this.label_Autor.TabIndex = 2;
			this.label_Autor.Text = "Andrei Vlad. 354 AA. Decembrie 2004";
			this.label_Autor.Click += new System.EventHandler(this.label_Autor_Click);
			this.label_Autor.MouseEnter += new System.EventHandler(this.label_Autor_MouseEnter);
			this.label_Autor.MouseLeave += new System.EventHandler(this.label_Autor_MouseLeave);
			// 
			// button_Adauga_Nod
			// 
			this.button_Adauga_Nod.BackColor = System.Drawing.SystemColors.Control;
			this.button_Adauga_Nod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Adauga_Nod.Location = new System.Drawing.Point(88, 40);
			this.button_Adauga_Nod.Name = "button_Adauga_Nod";
			this.button_Adauga_Nod.Size = new System.Drawing.Size(88, 48);
			this.button_Adauga_Nod.TabIndex = 1;
			this.button_Adauga_Nod.Text = "Adauga nod";
			this.button_Adauga_Nod.Click += new System.EventHandler(this.button_Adauga_Nod_Click);
			// 
			// button_Deschide
			// 
			this.button_Deschide.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.button_Deschide.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_Deschide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.button_Deschide.Location = new System.Drawing.Point(0, 97);
			this.button_Deschide.Name = "button_Deschide";
			this.button_Deschide.Size = new System.Drawing.Size(856, 23);
			this.button_Deschide.TabIndex = 0;
			this.button_Deschide.Text = "\\/";
			this.button_Deschide.Click += new System.EventHandler(this.button_Deschide_Click);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar1.Location = new System.Drawing.Point(0, 517);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(856, 17);
			this.hScrollBar1.TabIndex = 1;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.vScrollBar1.Location = new System.Drawing.Point(0, 120);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 397);
			this.vScrollBar1.TabIndex = 2;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label_Info);
			this.panel2.Deplasament = new System.Drawing.Point(0, 0);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(17, 120);
			this.panel2.Name = "panel2";
			this.panel2.PentruDesene = false;
			this.panel2.Size = new System.Drawing.Size(839, 397);
			this.panel2.TabIndex = 3;
			this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
			this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
			// 
			// label_Info
			// 
			this.label_Info.BackColor = System.Drawing.Color.Transparent;
			this.label_Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_Info.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.label_Info.Location = new System.Drawing.Point(576, 0);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(256, 120);
			this.label_Info.TabIndex = 0;
			this.label_Info.Text = "Programul realizeaza parcurgerea in adancime a arborilor Si/Sau. Se adauga noduri" +
				" unu cate unu si se convertesc la tipul de nod dorit (folosind meniul contextual" +
				"). Arborele se creaza adaugand legaturi fiu la nodurile parinte (tot cu meniul c" +
				"ontextual al fiecarui nod). Arborele se poate incarca direct dintr-un fisier sal" +
				"vat inainte.";
			this.label_Info.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_Info_MouseUp);
			this.label_Info.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_Info_MouseMove);
			this.label_Info.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_Info_MouseDown);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(856, 534);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.panel1);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SBC  Algoritm";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void panel1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button_Deschide_Click(object sender, System.EventArgs e)
		{
			if(panel1.Deschis)
			{
				panel1.Inchide();
				button_Deschide.Text="\\/";
			}
			else
			{
				panel1.Deschide();
				button_Deschide.Text="/\\";
			}
			SeteazaScrolluri();
		}

		private void button_Adauga_Nod_Click(object sender, System.EventArgs e)
		{
			Nod Nod1=new Nod();
			Random rand=new Random();
			// Places the node at least 50 px inside each edge. Math.Max keeps the argument to
			// Random.Next from going negative when the panel is under 100 px. For a width of 839,
			// X falls in 50..788.
			Nod1.Pozitie=new Point(50+rand.Next(Math.Max(0,panel2.Width-100)),50+rand.Next(Math.Max(0,panel2.Height-100)));
			Arbore+=Nod1;
			panel2.Controls.Add(Nod1);
			panel2.Invalidate();
			label_Explicatii.Visible=true;
			button_Parcurge_Adancime.Visible=true;
			button_Sterge.Visible=true;
		}

		private void label_Autor_MouseEnter(object sender, System.EventArgs e)
		{
			label_Autor.ForeColor=Color.Red;
		}

		private void label_Autor_MouseLeave(object sender, System.EventArgs e)
		{
			label_Autor.ForeColor=Color.Black;
		}

		private void label_Autor_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process ps=new System.Diagnostics.Process();
			ps.StartInfo.FileName="http://autor.example/";
			ps.StartInfo.UseShellExecute=true;
			ps.Start();
		}

		private void panel2_Resize(object sender, System.EventArgs e)
		{
			SeteazaScrolluri();
		}
		public void SeteazaScrolluri()
		{
			// Scrolling is applied as a panel offset, so the offset is reset to zero before the
			// tree is measured.
			if(Arbore!=null)
			{
				panel2.Permite_Desenarea=false;
				panel2.Deplasament=new Point(0,0);
				panel2.Permite_Desenarea=true;
				Rectangle RectMax=Arbore.Marime;
				// Moves the whole tree so its bounding box starts at (0,0). From here on, Left and
				// Top are 0.
				Arbore.MutaInPlan(-RectMax.Left,-RectMax.Top);
				RectMax=Arbore.Marime;
				// An empty tree measures all zeros. Both bars are disabled, and the offset stays
				// at zero.
				if(RectMax.Width==0)
				{
					hScrollBar1.Enabled=false;
					vScrollBar1.Enabled=false;
                    Application.DoEvents();
					return;
				}
				// Setting Maximum, Minimum and Value fires ValueChanged. This flag stops those
				// events from applying a half-set offset; the offset is applied once at the end.
				Permite_SeteazaDeplasamentul=false;
				// The visible area excludes the thickness of the bars.
				int Width=panel2.Width-vScrollBar1.Width;
				int Height=panel2.Height-hScrollBar1.Height;
				hScrollBar1.Enabled=RectMax.Width>Width;
				if(hScrollBar1.Enabled)
				{
					// With Left at 0, the range covers only the overflow. A tree 1200 px wide in
					// 822 px gives a range of 0..378, and the view starts centred at 189. The
					// vertical bar starts at the top instead.
					hScrollBar1.Maximum=RectMax.Right-Width;
					hScrollBar1.Minimum=RectMax.Left;
					hScrollBar1.Value=(hScrollBar1.Maximum+hScrollBar1.Minimum)/2;
				}
				else
				{
					hScrollBar1.Maximum=0;
					hScrollBar1.Minimum=0;
					hScrollBar1.Value=hScrollBar1.Minimum;
				}
				vScrollBar1.Enabled=RectMax.Height>Height;
				if(vScrollBar1.Enabled)
				{
					vScrollBar1.Maximum=RectMax.Bottom-Height;
					vScrollBar1.Minimum=RectMax.Top;
                    vScrollBar1.Value=vScrollBar1.Minimum;
				}
				else
				{
					vScrollBar1.Maximum=0;
					vScrollBar1.Minimum=0;
					vScrollBar1.Value=vScrollBar1.Minimum;
				}
				
				Permite_SeteazaDeplasamentul=true;
				SeteazaDeplasamentul();
			}
		}

		private void panel1_Resize(object sender, System.EventArgs e)
		{
		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			SeteazaDeplasamentul();
		}

		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			SeteazaDeplasamentul();
		}

		public void SeteazaDeplasamentul()
		{
			if(Permite_SeteazaDeplasamentul)
			{
				// The offset is the negated scroll value, so scrolling right by 100 moves every
				// node 100 px left.
				panel2.Deplasament=new Point(-hScrollBar1.Value,-vScrollBar1.Value);
			}
		}

		private void panel2_SizeChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A depth-first traversal of the single drawn tree. Its expansion trees are drawn in rows
		/// below it, and the number of solutions is reported.
		/// </summary>
		private void button_Parcurge_Adancime_Click(object sender, System.EventArgs e)
		{
			bool fVAzutRadici=false;
			int RadiciNoduri=0;
			// Each pass counts the roots. At the second root, either the previous traversal trees
			// are cleared (they are roots too) or that root node is deleted. The break restarts
			// the scan, because the collection has changed. The warning is shown only once.
			do
			{
				RadiciNoduri=0;
				foreach(Nod nod in Arbore)
				{
					nod.Fii.Sort();
					if(nod.Parinti.Count==0)
					{
						RadiciNoduri++;
						if(RadiciNoduri==2)
						{
							if(!fVAzutRadici)
							{
								MessageBox.Show("Cautarea in adancime functioneaza pe un singur arbore. Restul vor fi stersi");
								fVAzutRadici=true;
							}
							if(ArboreAdaugati.Noduri.Count>0)
							{
								//intai stergeam arborele pe care tocmai il parcursesem
								button_Sterge_Parcurgerea_Click(null,null);
								break;
							}
							panel2.Sterge(nod);
							break;
						}
					}
				}
			}while(RadiciNoduri>1);
			if(fVAzutRadici)
			{
				SeteazaScrolluri();
                Application.DoEvents();
				System.Threading.Thread.Sleep(300); //in caz ca e multa mizerie si mai trebuie repozitionat arborele
			}
			if(RadiciNoduri==1)
			{
				ArrayList Coada=new ArrayList();
				ArrayList ArboriComp=new ArrayList();
				// The expansion starts from a copy of the drawn root, one level deeper, in a tree
				// of its own moved down by the drawn tree's height.
				Arbore.Arbore ArborePlaja=new Arbore.Arbore(); //arborele pt a determina in linie
				ArborePlaja.Nivel=Arbore.Nivel+1;
				ArborePlaja+=(Nod)Arbore.Varf.Clone();
				Coada.Add(ArborePlaja);
				ArborePlaja.MutaInPlan(0,Arbore.Marime.Height);

				int nivmax=ArborePlaja.Nivel;
				int BottomArbore=Arbore.Marime.Bottom;
				int Solutii=0;
				// The queue is taken from the front and Expandeaza appends to it, so trees are
				// visited level by level. Expansion stops past level 10, so the loop ends.
				while(Coada.Count>0)
				{
					Arbore.Arbore Actual=(Arbore.Arbore)Coada[0];
					Coada.Remove(Actual); //dequeue
					ArboriComp.Add(Actual);
			
					nivmax=Math.Max(Actual.Nivel,nivmax);
			
					Arbore+=Actual;
					ArboreAdaugati+=Actual;
					foreach(Nod nod in Actual) //adaug toate nodurile in panel asa nod si vizual
					{
						panel2.Controls.Add(nod);
					}
					if(Actual.Varf.Solved()) {Solutii++;} //determin nr de solutii
					Actual.Expandeaza(Coada);
				}
				// The entry for each level holds the summed widths of its trees, plus 50 px for
				// each tree, and the tallest tree's height. Level 0 is never read.
				System.Drawing.Rectangle[] Nivele=new Rectangle[nivmax+1];
				foreach(Arbore.Arbore Arb in ArboriComp)
				{
					Arb.Varf.SeteazaLocatiaFunctieDeParinte();
					Rectangle marime=Arb.Marime;
					Rectangle RectNivel=Nivele[Arb.Nivel];
					RectNivel.Width+=marime.Width+50;
					RectNivel.Height=Math.Max(RectNivel.Height,marime.Height);
					Nivele[Arb.Nivel]=RectNivel;
				}
				// Rows start 50 px below the drawn tree, and each row is centred under the root.
				// Two trees 100 and 60 wide give a row 260 wide that starts 130 px left of the
				// root.
				int yd=BottomArbore+50;
				for(int Nivel=1;Nivel<=nivmax;Nivel++)
				{
					Rectangle RectNivel=Nivele[Nivel];
					int x=0;
					foreach(Arbore.Arbore Arb in ArboriComp)
					{
						Rectangle Marime=Arb.Marime;
						if(Arb.Nivel==Nivel)
						{
							Arb.Varf.Pozitie=new Point(
								Arbore.Varf.Location.X
								-RectNivel.Width/2
								+x
								+Arb.Varf.Location.X-(Marime.Left-Controale.Control2.Deplasament.X),
								yd
								+Arb.Varf.Pozitie.Y-Arb.Marime.Top);
							Arb.Varf.SeteazaLocatiaFunctieDeParinte();
							x+=Marime.Width+50;
						}
					}
                    yd += RectNivel.Height + 50;   
				}
				SeteazaScrolluri();
				SeteazaDeplasamentul();
				panel2.Invalidate();
				if(vScrollBar1.Enabled)
				{
					if(hScrollBar1.Enabled)
					{
						hScrollBar1.Value=(hScrollBar1.Maximum+hScrollBar1.Minimum)/2;
					}
					// Animates the scroll in about 50 steps of at least 1 px; a range of 1000
					// gives steps of 20.
					int pas=Math.Max(1,(vScrollBar1.Maximum-vScrollBar1.Minimum)/50);
					for(int whereisvScrollBar1=vScrollBar1.Minimum;whereisvScrollBar1<vScrollBar1.Maximum;whereisvScrollBar1+=pas)
					{
						vScrollBar1.Value=whereisvScrollBar1;
						System.Threading.Thread.Sleep(20);
                        Application.DoEvents();
					}
				}
				MessageBox.Show("Numarul de solutii este: "+Solutii);
				button_Sterge_Parcurgerea.Visible=true;
			}
		}

		private void button_Salveaza_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog SaveFileDialog1=new SaveFileDialog();
			SaveFileDialog1.InitialDirectory=Application.StartupPath;
			SaveFileDialog1.CheckPathExists=true;
			SaveFileDialog1.DefaultExt=ExtensieFisiere;
			SaveFileDialog1.Filter="Arbori (*"+ExtensieFisiere+")|*"+ExtensieFisiere;
			SaveFileDialog1.ShowDialog();
			// A cancelled dialog leaves the name empty, and nothing is written. Passing false
			// overwrites an existing file.
			if(SaveFileDialog1.FileName!=null && SaveFileDialog1.FileName!="")
			{
				using(System.IO.StreamWriter stream=new System.IO.StreamWriter(SaveFileDialog1.FileName,false/*nu adauga*/))
				{
					Arbore.Salveaza(stream);
				}
			}
		}

		private void button_Incarca_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog OpenFileDialog1=new OpenFileDialog();
			OpenFileDialog1.InitialDirectory=Application.StartupPath;
			OpenFileDialog1.CheckPathExists=true;
			OpenFileDialog1.DefaultExt=ExtensieFisiere;
			OpenFileDialog1.Filter="Arbori (*"+ExtensieFisiere+")|*"+ExtensieFisiere;
			OpenFileDialog1.ShowDialog();
			if(OpenFileDialog1.FileName!=null && OpenFileDialog1.FileName!="")
			{
				using(System.IO.StreamReader stream=new System.IO.StreamReader(OpenFileDialog1.FileName))
				{
					Arbore.Incarca(stream,this);
				}
			}
		}

		private void button_Sterge_Click(object sender, System.EventArgs e)
		{
			// The loop ends only because panel2.Sterge takes the node out of Arbore.
			while(Arbore.Noduri.Count>0)
			{
				panel2.Sterge(Arbore[0]);
			}
			Arbore.Noduri.Clear();
			SeteazaScrolluri();
		}

		private void button_Sterge_Parcurgerea_Click(object sender, System.EventArgs e)
		{
			if(ArboreAdaugati.Noduri.Count>0)
			{
				foreach(Nod nod in ArboreAdaugati)
				{
					panel2.Sterge(nod);
				}
				// The list is emptied only after every node has left the panel.
				ArboreAdaugati.Noduri.RemoveRange(0,ArboreAdaugati.Noduri.Count);
				SeteazaScrolluri();
			}
		}

		/// <summary>
		/// label_Info lies over the drawing panel. Its mouse events are passed on so that clicks
		/// and moves over it act on the nodes beneath.
		/// </summary>
		private void label_Info_MouseMove(object sender, MouseEventArgs e)
		{
			panel2.OnMouseMove_(e);
		}

		private void label_Info_MouseUp(object sender, MouseEventArgs e)
		{
			panel2.OnMouseUp_(e);
		}

		private void label_Info_MouseDown(object sender, MouseEventArgs e)
		{
			panel2.OnMouseDown_(e);
		}
}
}
