/*
 * Saves a tree from one form to a temporary file and loads it into a second form, the way the
 * form's save and load buttons do. The round trip must keep node keys, types, relative positions
 * and the order of links. Loading must also replace everything already on the target panel.
 */
using System;
using System.Drawing;
using System.IO;
using Arbore;
using SBC_Algoritm;
using Xunit;

/// <summary>
/// Salveaza and Incarca, as the form's two buttons call them once a file is chosen.
/// </summary>
public class IncarcaTeste : IDisposable
{
	Form1 sursa = Ajutor.Forma();
	Form1 f = Ajutor.Forma();
	/// <summary>
	/// GetTempFileName creates an empty file, and Dispose deletes it after each test.
	/// </summary>
	string fisier = Path.GetTempFileName();

	public void Dispose()
	{
		sursa.Close();
		f.Close();
		File.Delete(fisier);
	}

	void Salveaza()
	{
		// Passing false overwrites the file instead of appending to it.
		StreamWriter sw = new StreamWriter(fisier, false);
		sursa.Arbore.Salveaza(sw);
		sw.Close();
	}

	void Incarca()
	{
		StreamReader sr = new StreamReader(fisier);
		// The target form is passed so the loaded nodes are placed on its panel.
		f.Arbore.Incarca(sr, f);
		sr.Close();
	}

	[Fact]
	public void Un_arbore_salvat_se_incarca_cu_aceleasi_chei_pozitii_tipuri_si_legaturi()
	{
		Nod sau = Ajutor.ArboreSau(sursa);
		Nod t = sursa.Arbore[1];
		Nod si = sursa.Arbore[2];
		// Giving t a second parent checks that a node shared by two parents loads once, with both
		// links.
		Ajutor.Leaga(si, t);
		Salveaza();

		Incarca();
		Assert.Equal(3, f.Arbore.Noduri.Count);
		// Nodes are matched by Cheie, not by list index, since load order is not assumed.
		Nod sau2 = f.Arbore.NodulCuCheia(sau.Cheie);
		Nod si2 = f.Arbore.NodulCuCheia(si.Cheie);
		Nod t2 = f.Arbore.NodulCuCheia(t.Cheie);
		Assert.Equal(Nod.eTipNod.SAU, sau2.TipNod);
		Assert.Equal(Nod.eTipNod.SI, si2.TipNod);
		Assert.Equal(Nod.eTipNod.TERMINAL, t2.TipNod);
		// The result of - between the same pairs must match before and after loading.
		Assert.Equal(sau - si, sau2 - si2);
		Assert.Equal(sau - t, sau2 - t2);
		Assert.Equal(2, sau2.Fii.Count);
		// Children and parents must keep the order in which they were linked.
		Assert.Same(t2, sau2.Fii[0]);
		Assert.Same(si2, sau2.Fii[1]);
		Assert.Same(t2, Assert.Single(si2.Fii));
		Assert.Same(sau2, Assert.Single(si2.Parinti));
		Assert.Equal(2, t2.Parinti.Count);
		Assert.Same(sau2, t2.Parinti[0]);
		Assert.Same(si2, t2.Parinti[1]);
		foreach (Nod n in f.Arbore)
		{
			Assert.Same(f.panel2, n.Parent);
		}
		Assert.True(f.button_Parcurge_Adancime.Visible);
	}

	[Fact]
	public void Incarcarea_inlocuieste_nodurile_si_arborii_parcurgerii_de_pe_panou()
	{
		Nod salvat = Ajutor.AdaugaNod(sursa, 100, 100);
		Salveaza();
		// The target first gets a tree and a traversal, so loading has something to replace.
		Nod radacina = Ajutor.ArboreSau(f);
		Ajutor.Mesaje(() => f.button_Parcurge_Adancime.PerformClick());
		Nod adaugat = f.ArboreAdaugati[0];

		Incarca();
		Assert.Equal(salvat.Cheie, Assert.IsType<Nod>(Assert.Single(f.Arbore.Noduri)).Cheie);
		Assert.Empty(f.ArboreAdaugati.Noduri);
		Assert.False(f.panel2.Controls.Contains(radacina));
		Assert.False(f.panel2.Controls.Contains(adaugat));
		Assert.False(f.button_Sterge_Parcurgerea.Visible);
	}
}
