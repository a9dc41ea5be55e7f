/*
 * Each test gets its own shown Form1 and drives it the way a user would: top-panel buttons, menu
 * paths picked through Ajutor.Alege, and left or right clicks sent through Panou's mouse wrappers
 * after the pointer is placed on the screen. The tests then check the panel's state, the tree's
 * node lists, the links between nodes and which controls are visible. Message boxes raised by a
 * command are closed by Ajutor.Mesaje, and their texts become part of the assertions. The assembly
 * attribute in Ajutor stops the tests from running in parallel, so no two forms compete for the UI
 * thread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Arbore;
using Controale;
using SBC_Algoritm;
using Xunit;

/// <summary>
/// One test a job of the form, in the order the user meets them.
/// </summary>
public class FormaTeste : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance of the class for every test, so this initializer gives each test
	/// its own shown form.
	/// </summary>
	Form1 f = Ajutor.Forma();

	/// <summary>
	/// xUnit calls this after every test, so the form is closed and disposed even when an assertion
	/// fails.
	/// </summary>
	public void Dispose()
	{
		f.Close();
		f.Dispose();
	}

	[Fact]
	public void Pornirea_inchide_panoul_de_sus_si_ascunde_comenzile_arborelui()
	{
		// At start the top panel is closed at 30 pixels, and the tree commands stay hidden until a
		// node exists.
		Assert.False(f.panel1.Deschis);
		Assert.Equal(30, f.panel1.Height);
		Assert.Equal("Atinge-ma", f.panel1.Controls["button_Deschide"].Text);
		Assert.False(f.button_Parcurge_Adancime.Visible);
		Assert.False(f.button_Sterge.Visible);
		Assert.False(f.button_Sterge_Parcurgerea.Visible);
		Assert.False(f.label_Explicatii.Visible);
	}

	[Fact]
	public void Butonul_de_sus_deschide_si_inchide_panoul()
	{
		// A click opens the panel to 120 pixels, and a second click closes it again. After
		// closing, the caption is "\/", not the "Atinge-ma" shown at start.
		Ajutor.Apasa(f, "button_Deschide");
		Assert.True(f.panel1.Deschis);
		Assert.Equal(120, f.panel1.Height);
		Assert.Equal("/\\", f.panel1.Controls["button_Deschide"].Text);

		Ajutor.Apasa(f, "button_Deschide");
		Assert.False(f.panel1.Deschis);
		Assert.Equal(30, f.panel1.Height);
		Assert.Equal("\\/", f.panel1.Controls["button_Deschide"].Text);
	}

	[Fact]
	public void Adauga_nod_pune_un_nod_SI_pe_panou_si_arata_comenzile()
	{
		Ajutor.Apasa(f, "button_Adauga_Nod");
		// Assert.Single returns the only element, and IsType checks that it is a Nod before the
		// test uses it.
		Nod n = Assert.IsType<Nod>(Assert.Single(f.Arbore.Noduri));
		Assert.Equal(Nod.eTipNod.SI, n.TipNod);
		Assert.Same(f.panel2, n.Parent);
		Assert.True(f.label_Explicatii.Visible);
		Assert.True(f.button_Parcurge_Adancime.Visible);
		Assert.True(f.button_Sterge.Visible);
	}

	[Fact]
	public void Clic_stanga_selecteaza_nodul_si_clic_dreapta_ii_deschide_meniul()
	{
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		Nod b = Ajutor.AdaugaNod(f, 300, 200);
		// Langa offsets the click 3 pixels so it lands inside the node's circle rather than at its
		// exact centre.
		Ajutor.Apasa(f.panel2, Ajutor.Langa(b), MouseButtons.Left);
		Assert.True(b.Focused);

		bool deschis = false;
		// Meniul tine firul pana se inchide; Hide este metoda interna a meniului din Mono
		MethodInvoker inchide = delegate { typeof(ContextMenu).GetMethod("Hide", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a.ContextMenu, null); };
		// Closing is posted with BeginInvoke rather than called here, so it runs from the message
		// loop the open menu keeps turning, and the right click can return.
		a.ContextMenu.Popup += delegate { deschis = true; f.BeginInvoke(inchide); };
		Ajutor.Apasa(f.panel2, Ajutor.Langa(a), MouseButtons.Right);
		Assert.True(deschis);
	}

	[Fact]
	public void Legatura_fiu_leaga_in_ambele_sensuri_iar_o_apasare_in_gol_o_anuleaza()
	{
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		Nod b = Ajutor.AdaugaNod(f, 300, 200);
		// The link is expected in both directions, and the panel's pending-link state is cleared
		// afterwards.
		Ajutor.Leaga(a, b);
		Assert.Same(b, Assert.Single(a.Fii));
		Assert.Same(a, Assert.Single(b.Parinti));
		Assert.Null(f.panel2.NodDeLegat);

		Ajutor.Alege(b, "Adauga o legatura fiu");
		// The point (200,300) is clear of both nodes at (100,100) and (300,200), so the click
		// cancels the pending link without adding one.
		Ajutor.Apasa(f.panel2, new Point(200, 300), MouseButtons.Left);
		Assert.Null(f.panel2.NodDeLegat);
		Assert.Empty(b.Fii);
	}

	[Fact]
	public void Legatura_fiu_e_refuzata_pe_nod_terminal_si_cand_arborele_are_un_nod()
	{
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		// With only one node on the panel, the command is refused with a single message and no
		// link is started.
		Assert.Equal(new object[] { "Trebuie sa mai fie un nod pentru a face asta" }, Ajutor.Mesaje(() => Ajutor.Alege(a, "Adauga o legatura fiu")).ToArray());
		Assert.Null(f.panel2.NodDeLegat);

		Ajutor.AdaugaNod(f, 300, 200);
		Ajutor.Alege(a, "Converteste", "Converteste in nod TERMINAL");
		Assert.Equal(new object[] { "Nodurile terminal nu pot avea noduri fii" }, Ajutor.Mesaje(() => Ajutor.Alege(a, "Adauga o legatura fiu")).ToArray());
		Assert.Null(f.panel2.NodDeLegat);
	}

	[Fact]
	public void Stergerea_legaturilor_a_unui_nod_si_a_tuturor_nodurilor()
	{
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		Nod b = Ajutor.AdaugaNod(f, 300, 200);
		Nod c = Ajutor.AdaugaNod(f, 200, 300);
		Ajutor.Leaga(a, b);
		Ajutor.Leaga(a, c);
		// The b to c link gives c two parents, so clearing a's child links must leave b as c's
		// only parent.
		Ajutor.Leaga(b, c);

		Ajutor.Alege(a, "Sterge toate legaturile fiu");
		Assert.Empty(a.Fii);
		Assert.Empty(b.Parinti);
		Assert.Same(b, Assert.Single(c.Parinti));

		// Deleting b removes it from the tree and the panel, and also drops it from c's parents.
		Ajutor.Alege(b, "Sterge");
		Assert.False(f.Arbore.Noduri.Contains(b));
		Assert.False(f.panel2.Controls.Contains(b));
		Assert.Empty(c.Parinti);

		Ajutor.Apasa(f, "button_Sterge");
		Assert.Empty(f.Arbore.Noduri);
		Assert.False(f.panel2.Controls.Contains(a));
	}

	[Fact]
	public void Converteste_schimba_tipul_iar_TERMINAL_e_refuzat_cat_nodul_are_fii()
	{
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		Nod b = Ajutor.AdaugaNod(f, 300, 200);
		// Converting also renames the node, here to "Sau".
		Ajutor.Alege(a, "Converteste", "Converteste in nod SAU");
		Assert.Equal(Nod.eTipNod.SAU, a.TipNod);
		Assert.Equal("Sau", a.Nume);
		Ajutor.Alege(a, "Converteste", "Converteste in nod SI");
		Assert.Equal(Nod.eTipNod.SI, a.TipNod);
		Ajutor.Alege(b, "Converteste", "Converteste in nod TERMINAL");
		Assert.Equal(Nod.eTipNod.TERMINAL, b.TipNod);

		Ajutor.Leaga(a, b);
		// While a has a child, the conversion to TERMINAL is refused and a stays SI.
		Assert.Equal(new object[] { "Un nod terminal nu poate avea fii" }, Ajutor.Mesaje(() => Ajutor.Alege(a, "Converteste", "Converteste in nod TERMINAL")).ToArray());
		Assert.Equal(Nod.eTipNod.SI, a.TipNod);
	}

	[Fact]
	public void Muta_face_nodul_sa_urmeze_cursorul_pana_la_urmatoarea_apasare()
	{
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		Ajutor.Alege(a, "Muta");
		// The pointer is put at the same point as the move event, as the helper does for clicks,
		// so the two agree.
		Ajutor.Indica(f.panel2, new Point(250, 150));
		f.panel2.OnMouseMove_(new MouseEventArgs(MouseButtons.None, 0, 250, 150, 0));
		Assert.Equal(new Point(250, 150), a.Pozitie);

		// The next click ends the move, so later pointer moves leave the node at (250,150).
		Ajutor.Apasa(f.panel2, new Point(250, 150), MouseButtons.Left);
		Ajutor.Indica(f.panel2, new Point(50, 60));
		f.panel2.OnMouseMove_(new MouseEventArgs(MouseButtons.None, 0, 50, 60, 0));
		Assert.Equal(new Point(250, 150), a.Pozitie);
	}

	[Fact]
	public void Parcurgerea_adauga_arborii_de_expandare_si_numara_solutiile()
	{
		// The drawn tree has three nodes and traversal adds five, which gives the 8 checked below
		// and one solution.
		Ajutor.ArboreSau(f);
		ArrayList mesaje = Ajutor.Mesaje(() => f.button_Parcurge_Adancime.PerformClick());
		Assert.Equal(new object[] { "Numarul de solutii este: 1" }, mesaje.ToArray());
		Assert.Equal(5, f.ArboreAdaugati.Noduri.Count);
		Assert.Equal(8, f.Arbore.Noduri.Count);
		foreach (Nod n in f.ArboreAdaugati)
		{
			Assert.Same(f.panel2, n.Parent);
			// f.Arbore[1] is the TERMINAL leaf at y=250, so every added node must sit below it.
			Assert.True(n.Pozitie.Y > f.Arbore[1].Pozitie.Y);	// sub frunzele arborelui desenat
		}
		Assert.True(f.button_Sterge_Parcurgerea.Visible);
	}

	[Fact]
	public void Parcurgerea_pe_doi_arbori_sterge_arborele_de_al_doilea_dupa_un_mesaj()
	{
		Nod radacina = Ajutor.ArboreSau(f);
		// A second, unlinked root makes two trees. The warning message comes first, then the
		// count, and only the tree holding radacina survives.
		Nod singur = Ajutor.AdaugaNod(f, 400, 100);
		ArrayList mesaje = Ajutor.Mesaje(() => f.button_Parcurge_Adancime.PerformClick());
		Assert.Equal(new object[] { "Cautarea in adancime functioneaza pe un singur arbore. Restul vor fi stersi", "Numarul de solutii este: 1" }, mesaje.ToArray());
		Assert.False(f.Arbore.Noduri.Contains(singur));
		Assert.True(f.Arbore.Noduri.Contains(radacina));
	}

	[Fact]
	public void Stergerea_parcurgerii_lasa_doar_arborele_desenat()
	{
		Ajutor.ArboreSau(f);
		// The shallow Clone snapshots the drawn nodes before traversal adds its own nodes to
		// Arbore.Noduri.
		ArrayList desenat = (ArrayList)f.Arbore.Noduri.Clone();
		Ajutor.Mesaje(() => f.button_Parcurge_Adancime.PerformClick());
		Nod adaugat = f.ArboreAdaugati[0];
		f.button_Sterge_Parcurgerea.PerformClick();
		Assert.Equal(desenat.Count, f.Arbore.Noduri.Count);
		foreach (Nod n in desenat)
		{
			Assert.True(f.Arbore.Noduri.Contains(n));
		}
		Assert.Empty(f.ArboreAdaugati.Noduri);
		Assert.False(f.panel2.Controls.Contains(adaugat));
	}

	[Fact]
	public void Barele_de_derulare_apar_cand_arborii_depasesc_panoul_si_muta_toate_nodurile()
	{
		// The scroll bars are looked up by name among the form's own controls.
		ScrollBar h = (ScrollBar)f.Controls["hScrollBar1"];
		ScrollBar v = (ScrollBar)f.Controls["vScrollBar1"];
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		// After each addition the test toggles the top panel before checking the bars. With a node
		// only at (100,100) both bars stay disabled; a node at (2000,1500) enables both.
		Ajutor.Apasa(f, "button_Deschide");
		Assert.False(h.Enabled);
		Assert.False(v.Enabled);

		Nod b = Ajutor.AdaugaNod(f, 2000, 1500);
		Ajutor.Apasa(f, "button_Deschide");
		Assert.True(h.Enabled);
		Assert.True(v.Enabled);

		Point pa = a.Pozitie;
		Point pb = b.Pozitie;
		// Scrolling by 100 and 40 must shift every node, not just one, by (-100,-40). For example,
		// a at pa moves to (pa.X-100, pa.Y-40).
		h.Value = h.Value + 100;
		v.Value = v.Value + 40;
		Assert.Equal(new Point(pa.X - 100, pa.Y - 40), a.Pozitie);
		Assert.Equal(new Point(pb.X - 100, pb.Y - 40), b.Pozitie);
	}

	[Fact]
	public void Mouse_ul_peste_eticheta_de_informatii_ajunge_la_panou()
	{
		Control info = f.panel2.Controls["label_Info"];
		Nod a = Ajutor.AdaugaNod(f, 100, 100);
		// b is placed 40 pixels into the label's area, so its circle lies under label_Info.
		Nod b = Ajutor.AdaugaNod(f, info.Left + 40, info.Top + 40);
		Ajutor.Alege(a, "Adauga o legatura fiu");
		// The node point is converted from panel coordinates to label coordinates by way of the
		// screen.
		Point p = info.PointToClient(f.panel2.PointToScreen(Ajutor.Langa(b)));
		Ajutor.Indica(info, p);
		// Reflection calls the protected Control.OnMouseDown on the label. The link completing
		// shows that the press reached the panel.
		typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(info, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		Assert.Same(b, Assert.Single(a.Fii));
		Assert.Same(a, Assert.Single(b.Parinti));
	}
}
