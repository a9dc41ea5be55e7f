using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Arbore;
using Controale;
using SBC_Algoritm;
using Xunit;

// Formele impart un singur fir de interfata: testele ruleaza pe rand
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives a real Form1 as the user would: its buttons, the nodes' context menus and Panou's
/// OnMouse*_ wrappers with the pointer set on the screen first.
/// </summary>
public static class Ajutor
{
	public static Form1 Forma()
	{
		Form1 f = new Form1();
		f.Show();
		Application.DoEvents();
		return f;
	}

	public static void Apasa(Form1 f, string buton)
	{
		((Button)f.panel1.Controls[buton]).PerformClick();
	}

	public static Nod AdaugaNod(Form1 f, int x, int y)
	{
		Apasa(f, "button_Adauga_Nod");
		Nod n = f.Arbore[f.Arbore.Noduri.Count - 1];
		n.Pozitie = new Point(x, y);
		return n;
	}

	public static void Leaga(Nod parinte, Nod fiu)
	{
		Alege(parinte, "Adauga o legatura fiu");
		Apasa((Panou)fiu.Parent, Langa(fiu), MouseButtons.Left);
	}

	// SAU cu un fiu TERMINAL si un fiu SI fara fii: trei arbori de expandare, unul rezolvat
	public static Nod ArboreSau(Form1 f)
	{
		Nod radacina = AdaugaNod(f, 200, 100);
		Nod t = AdaugaNod(f, 100, 250);
		Nod si = AdaugaNod(f, 300, 250);
		Alege(radacina, "Converteste", "Converteste in nod SAU");
		Alege(t, "Converteste", "Converteste in nod TERMINAL");
		Leaga(radacina, t);
		Leaga(radacina, si);
		return radacina;
	}

	// Un punct din cercul nodului, alaturi de fereastra 1x1 pe care Mono o pune in centru
	public static Point Langa(Nod n)
	{
		return new Point(n.Pozitie.X + 3, n.Pozitie.Y + 3);
	}

	public static void Indica(Control c, Point punct)
	{
		Cursor.Position = c.PointToScreen(punct);
	}

	public static void Apasa(Panou panou, Point punct, MouseButtons buton)
	{
		Indica(panou, punct);
		MouseEventArgs e = new MouseEventArgs(buton, 1, punct.X, punct.Y, 0);
		panou.OnMouseDown_(e);
		panou.OnMouseUp_(e);
	}

	public static void Alege(Nod n, params string[] cale)
	{
		Menu meniu = n.ContextMenu;
		MenuItem ales = null;
		foreach (string text in cale)
		{
			foreach (MenuItem m in meniu.MenuItems)
			{
				if (m.Text == text)
				{
					ales = m;
				}
			}
			meniu = ales;
		}
		ales.PerformClick();
	}

	/// <summary>
	/// Runs the action, closing every MessageBox it opens; returns their texts.
	/// </summary>
	public static ArrayList Mesaje(Action actiune)
	{
		ArrayList mesaje = new ArrayList();
		Timer t = new Timer();
		t.Interval = 50;
		t.Tick += delegate
		{
			foreach (Form mesaj in Application.OpenForms)
			{
				FieldInfo text = mesaj.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null)
				{
					mesaje.Add(text.GetValue(mesaj));
					mesaj.Close();
					break;
				}
			}
		};
		t.Start();
		actiune();
		t.Stop();
		t.Dispose();
		return mesaje;
	}
}
