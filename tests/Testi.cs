/*
 * Runs the game through Gostitelj as a player would: each test builds a host, sends it the same
 * command lines standard input would carry, and then checks the scripts' fields and objects. Time
 * passes only through "cakaj S", which steps round(S / Time.deltaTime) frames, so every timing
 * asserted is a count of frames. Komponenta returns the first match in the shared Engine.objects
 * list, so scripts are fetched again after each new host.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Testi
{
    /// <summary>
    /// The frame that follows the click loads the requested scene within the same call, so callers
    /// start in scene 1.
    /// </summary>
    static Gostitelj Nivo()
    {
        Gostitelj igra = new Gostitelj();
        igra.Ukaz("preklopi 1");
        return igra;
    }

    /// <summary>
    /// Selects the arrow with one click, then turns it with as many more.
    /// </summary>
    static void Obrni(Gostitelj igra, int puscica, int krat)
    {
        // Using <= sends krat + 1 clicks: Obrni(igra, 1, 2) sends "Obrni 1" three times, one to
        // select the arrow and two to turn it.
        for (int klik = 0; klik <= krat; klik++)
        {
            igra.Ukaz("Obrni " + puscica);
        }
    }

    [Fact]
    public void Meni_nalozi_nivo()
    {
        Gostitelj igra = Nivo();

        Assert.Equal(1, igra.scena);
        Assert.NotNull(igra.Komponenta<animacija>());
        Assert.Null(igra.Komponenta<zacetni_meni>());
    }

    [Fact]
    public void Predvajaj_pokaze_navodila()
    {
        Gostitelj igra = new Gostitelj();
        predvajaj gumb = igra.Komponenta<predvajaj>();
        Assert.False(gumb.navodila.activeSelf);

        igra.Ukaz("Predvajaj");

        Assert.True(gumb.navodila.activeSelf);
        Assert.False(gumb.Ozadje.gameObject.activeSelf);
    }

    [Fact]
    public void Letalo_se_po_dveh_sekundah_zamenja_s_plazo()
    {
        Gostitelj igra = new Gostitelj();
        menjava_slike slike = igra.Komponenta<menjava_slike>();

        // The swap at two seconds falls between the two waits: 1.9 s is before it and 2.1 s after.
        igra.Ukaz("cakaj 1.9");
        Assert.True(slike.Letalo_1.gameObject.activeSelf);
        Assert.False(slike.Plaza.gameObject.activeSelf);

        igra.Ukaz("cakaj 0.2");
        Assert.False(slike.Letalo_1.gameObject.activeSelf);
        Assert.True(slike.Plaza.gameObject.activeSelf);
    }

    [Fact]
    public void Odstevanje_konca_ob_nic_ali_predcasno()
    {
        Gostitelj igra = Nivo();
        Odstevaj_in_koncaj ura = igra.Komponenta<Odstevaj_in_koncaj>();
        igra.Ukaz("cakaj 1.5");
        Assert.Equal("59", ura.odstevajnje.text);

        // Ending the countdown at 59 keeps cas_za_igro at 59, while the second run below waits the
        // whole count out, reaching 0 and setting koncaj.
        igra.Ukaz("Koncaj_predcasno");
        igra.Ukaz("cakaj 3");
        Assert.Equal("Gremo!", ura.odstevajnje.text);
        Assert.Equal(59, ura.cas_za_igro);

        // A new host loads scene 0 again, so the clock must be fetched anew instead of reusing the
        // old reference.
        igra = Nivo();
        ura = igra.Komponenta<Odstevaj_in_koncaj>();
        igra.Ukaz("cakaj 60.1");
        Assert.Equal("Gremo!", ura.odstevajnje.text);
        Assert.Equal(1, ura.koncaj);
        Assert.Equal(0, ura.cas_za_igro);
    }

    [Fact]
    public void Klik_izbere_puscico_drugi_jo_obrne()
    {
        Gostitelj igra = Nivo();
        obracaj puscice = igra.Komponenta<obracaj>();

        igra.Ukaz("Obrni 1");
        Assert.Equal(1, puscice.indeks);
        Assert.Equal(puscice.puscice[1].transform.position, puscice.oznaka.transform.position);
        Assert.Equal(0, puscice.smeri[1]);

        igra.Ukaz("Obrni 1");
        Assert.Equal(1, puscice.smeri[1]);
        // One turn reads as 270 degrees through Kot.
        Assert.Equal(270, Gostitelj.Kot(puscice.puscice[1].gameObject));

        // After the countdown ends, clicks no longer change the selection or the directions, so
        // indeks stays 1 and smeri keeps only the earlier turn.
        igra.Ukaz("Koncaj_predcasno");
        igra.Ukaz("Obrni 1");
        igra.Ukaz("Obrni 2");
        Assert.Equal(1, puscice.indeks);
        Assert.Equal(new[] { 0, 1, 0, 0 }, puscice.smeri);
    }

    [Fact]
    public void Navodilo_sledi_izbrani_puscici()
    {
        Gostitelj igra = Nivo();
        Image[] navodila = igra.Komponenta<Odpri_navodila>().navodila;
        Assert.DoesNotContain(navodila, navodilo => navodilo.gameObject.activeSelf);

        igra.Ukaz("Obrni 2");
        Assert.Equal(new[] { false, false, true, false }, navodila.Select(navodilo => navodilo.gameObject.activeSelf));

        igra.Ukaz("Obrni 0");
        Assert.Equal(new[] { true, false, false, false }, navodila.Select(navodilo => navodilo.gameObject.activeSelf));
    }

    /// <summary>
    /// The waits 0, 20 and 40 line up with meja_down 20 and meja_up 40 set for the level, and four
    /// extra turns of arrow 1 must still leave it on the right route.
    /// </summary>
    [Theory]
    [InlineData(0, 0, "Naj")]
    [InlineData(20, 4, "Srednje")]
    [InlineData(40, 0, "Ok")]
    public void Prava_pot_pripelje_do_trgovine_z_oceno(int cakaj, int dodatni_obrati, string ocena)
    {
        Gostitelj igra = Nivo();
        animacija pot = igra.Komponenta<animacija>();
        // The turn counts 1, 2 and 1 match prava_pot { 1, 2, 1 } for crossroads 0, 1 and 2.
        Obrni(igra, 0, 1);
        Obrni(igra, 1, 2 + dodatni_obrati);
        Obrni(igra, 2, 1);
        igra.Ukaz("cakaj " + cakaj);
        igra.Ukaz("Koncaj_predcasno");

        // Nine seconds are enough to reach the last of prava_pot_objekti, the shop button at (200,
        // 0).
        igra.Ukaz("cakaj 9");
        Assert.Equal(pot.prava_pot_objekti.Last().transform.position, pot.Kolesar.transform.position);
        Assert.True(pot.Trgovina_z.gameObject.activeSelf);
        Assert.False(pot.Trgovina_n.gameObject.activeSelf);

        igra.Ukaz("cakaj 5");
        Assert.False(pot.Trgovina_z.gameObject.activeSelf);
        Assert.True(pot.Trgovina_n.gameObject.activeSelf);
        Image[] ocene = { pot.Naj, pot.Srednje, pot.Ok };
        Assert.Equal(new[] { ocena }, ocene.Where(slika => slika.gameObject.activeSelf).Select(slika => slika.gameObject.name));
    }

    [Fact]
    public void Napacen_obrat_vrne_kolesarja_in_nalozi_neuspeh()
    {
        Gostitelj igra = Nivo();
        animacija pot = igra.Komponenta<animacija>();
        // Only the first crossroads is turned right; the second and the third are wrong.
        Obrni(igra, 0, 1);
        igra.Ukaz("Koncaj_predcasno");

        igra.Ukaz("cakaj 3");
        Assert.False(pot.policaj.gameObject.activeSelf);

        // By five seconds the policeman stands at (150, 100), and the cyclist has gone back to x
        // below 100; the failure scene comes two seconds later.
        igra.Ukaz("cakaj 2");
        Assert.True(pot.policaj.gameObject.activeSelf);
        Assert.Equal(new Vector3(150, 100, 0), pot.policaj.transform.position);
        Assert.True(pot.Kolesar.transform.position.x < 100);
        Assert.Equal(1, igra.scena);

        igra.Ukaz("cakaj 2");
        Assert.Equal(2, igra.scena);
    }

    [Fact]
    public void Neuspeh_znova_nalozi_nivo()
    {
        Gostitelj igra = new Gostitelj();
        // The menu's preklopi can load the failure scene directly, so this test skips the level.
        igra.Ukaz("preklopi 2");
        Assert.Equal(2, igra.scena);

        igra.Ukaz("Preklopi_znova 1");
        Assert.Equal(1, igra.scena);
    }
}
