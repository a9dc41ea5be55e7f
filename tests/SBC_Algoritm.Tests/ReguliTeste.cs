/*
 * Builds nodes directly, without a form, and checks three rules: when Solved holds, what
 * Expandeaza queues for SI and SAU roots, and the rectangle Marime gives. Nou links each child
 * both ways, as the form's link command does.
 */
using System.Collections;
using System.Drawing;
using Arbore;
using Xunit;

/// <summary>
/// The rules the traversal rests on: when a node is solved, how a tree expands and how it is
/// measured.
/// </summary>
public class ReguliTeste
{
	static Nod Nou(Nod.eTipNod tip, params Nod[] fii)
	{
		Nod n = new Nod();
		n.TipNod = tip;
		foreach (Nod fiu in fii)
		{
			// The += operator attaches the child on the parent side, and the next line records the
			// parent on the child.
			n += fiu;
			fiu.Parinti.Add(n);
		}
		return n;
	}

	[Fact]
	public void Solved_cere_toti_fiii_la_SI_unul_la_SAU_si_marcheaza_radacina()
	{
		Nod t = Nou(Nod.eTipNod.TERMINAL);
		Assert.True(t.Solved());
		// A solved node gets " !" added to its name.
		Assert.Equal("T !", t.Nume);
		// A SI node with no children is not solved.
		Assert.False(Nou(Nod.eTipNod.SI).Solved());

		Nod si = Nou(Nod.eTipNod.SI, Nou(Nod.eTipNod.TERMINAL), Nou(Nod.eTipNod.TERMINAL));
		Assert.True(si.Solved());
		Assert.Equal("Si !", si.Nume);
		// One unsolved SI child is enough to leave the parent SI unsolved, and its name keeps no
		// mark.
		Nod siNerezolvat = Nou(Nod.eTipNod.SI, Nou(Nod.eTipNod.TERMINAL), Nou(Nod.eTipNod.SI));
		Assert.False(siNerezolvat.Solved());
		Assert.Equal("Si", siNerezolvat.Nume);

		Nod sau = Nou(Nod.eTipNod.SAU, Nou(Nod.eTipNod.SI), Nou(Nod.eTipNod.TERMINAL));
		Assert.True(sau.Solved());
		Assert.Equal("Sau !", sau.Nume);
		// A SAU node is solved only if at least one child is, so a lone unsolved SI child fails
		// it.
		Assert.False(Nou(Nod.eTipNod.SAU, Nou(Nod.eTipNod.SI)).Solved());
	}

	/// <summary>
	/// Wraps a clone of the root in a level 1 tree, ready to expand.
	/// </summary>
	static Arbore.Arbore DeExpandat(Nod radacina)
	{
		Arbore.Arbore a = new Arbore.Arbore();
		a.Nivel = 1;
		a += (Nod)radacina.Clone();
		return a;
	}

	[Fact]
	public void Expandeaza_adauga_toti_fiii_la_SI_un_arbore_pe_fiu_la_SAU_si_se_opreste_dupa_nivelul_10()
	{
		Nod a = Nou(Nod.eTipNod.TERMINAL);
		Nod b = Nou(Nod.eTipNod.SI);
		ArrayList coada = new ArrayList();
		// SI queues one level 2 tree holding the root and both children. Each copy points back to
		// its original through CopiatDeLa.
		DeExpandat(Nou(Nod.eTipNod.SI, a, b)).Expandeaza(coada);
		Arbore.Arbore si = Assert.IsType<Arbore.Arbore>(Assert.Single(coada));
		Assert.Equal(2, si.Nivel);
		Assert.Equal(3, si.Noduri.Count);
		Assert.Same(a, si.Varf[0].CopiatDeLa);
		Assert.Same(b, si.Varf[1].CopiatDeLa);

		coada.Clear();
		// SAU queues one two-node tree per child, with b's tree ahead of a's.
		DeExpandat(Nou(Nod.eTipNod.SAU, a, b)).Expandeaza(coada);
		Assert.Equal(2, coada.Count);
		Assert.Same(b, ((Arbore.Arbore)coada[0]).Varf[0].CopiatDeLa);
		Assert.Same(a, ((Arbore.Arbore)coada[1]).Varf[0].CopiatDeLa);
		Assert.Equal(2, ((Arbore.Arbore)coada[0]).Noduri.Count);

		coada.Clear();
		Arbore.Arbore adanc = DeExpandat(Nou(Nod.eTipNod.SI, a, b));
		// A tree at level 11 queues nothing.
		adanc.Nivel = 11;
		adanc.Expandeaza(coada);
		Assert.Empty(coada);
	}

	[Fact]
	public void Marime_cuprinde_cercurile_nodurilor_cu_un_pixel_in_plus()
	{
		Arbore.Arbore a = new Arbore.Arbore();
		// An empty tree measures as the zero rectangle.
		Assert.Equal(new Rectangle(0, 0, 0, 0), a.Marime);
		Nod n1 = new Nod();
		Nod n2 = Nou(Nod.eTipNod.SAU);
		n1.Pozitie = new Point(10, 20);
		n2.Pozitie = new Point(50, 80);
		a += n1;
		a += n2;
		// With n1 at (10,20) and n2 at (50,80), the rectangle spans from (10-r-1, 20-r-1) to
		// (50+r+1, 80+r+1), where r is each node's _Raza.
		Assert.Equal(Rectangle.FromLTRB(n1.Pozitie.X - n1._Raza - 1, n1.Pozitie.Y - n1._Raza - 1, n2.Pozitie.X + n2._Raza + 1, n2.Pozitie.Y + n2._Raza + 1), a.Marime);
	}
}
