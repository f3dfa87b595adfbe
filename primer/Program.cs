// The start: plays the part of Unity's scenes and player for the game's scripts. It builds the
// scene that is loaded, sets the scripts' fields as the inspector would, delivers button clicks
// read from standard input and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gostitelj
{
    public int scena;

    static void Main()
    {
        Gostitelj igra = new Gostitelj();
        for (string vrstica; (vrstica = Console.ReadLine()) != null;)
        {
            Console.WriteLine(igra.Ukaz(vrstica));
        }
    }

    public Gostitelj()
    {
        SceneManager.LoadScene(0);
        Korak();
    }

    /// <summary>
    /// One line of input: a button's click, named after the script method it calls, or cakaj S.
    /// Returns the screen after it, or the usage.
    /// </summary>
    public string Ukaz(string vrstica)
    {
        string[] deli = vrstica.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        double stevilo = 0;
        bool pravilna = deli.Length == 1 || deli.Length == 2 && double.TryParse(deli[1], NumberStyles.Float, CultureInfo.InvariantCulture, out stevilo);
        int n = (int)stevilo;
        Action klik = !pravilna ? null : (deli[0], deli.Length) switch
        {
            ("preklopi", 2) => Klik<zacetni_meni>(meni => meni.preklopi(n)),
            ("Predvajaj", 1) => Klik<predvajaj>(gumb => gumb.Predvajaj()),
            ("Obrni", 2) when n >= 0 && n < Komponenta<obracaj>()?.puscice.Length => Klik<obracaj>(puscice => puscice.Obrni(n)),
            ("Koncaj_predcasno", 1) => Klik<Odstevaj_in_koncaj>(ura => ura.Koncaj_predcasno()),
            ("Preklopi_znova", 2) => Klik<preklopi_neuspeh_1>(neuspeh => neuspeh.Preklopi_znova(n)),
            ("cakaj", 2) => () =>
            {
                for (int okvir = 0; okvir < Math.Round(stevilo / Time.deltaTime); okvir++)
                {
                    Korak();
                }
            },
            _ => null
        };
        if (klik == null)
        {
            return "usage: preklopi N | Predvajaj | Obrni N | Koncaj_predcasno | Preklopi_znova N | cakaj S";
        }
        klik();
        return Zaslon();
    }

    public T Komponenta<T>() where T : Component
    {
        return Engine.objects.Select(objekt => objekt.GetComponent<T>()).FirstOrDefault(komponenta => komponenta != null);
    }

    /// <summary>
    /// The z rotation in degrees, from 0 to 360; the game turns things about z only.
    /// </summary>
    public static int Kot(GameObject objekt)
    {
        Quaternion q = objekt.transform.rotation;
        return ((int)Math.Round(2 * Math.Atan2(q.z, q.w) * Mathf.Rad2Deg) + 360) % 360;
    }

    Action Klik<T>(Action<T> metoda) where T : Component
    {
        T skripta = Komponenta<T>();
        return skripta == null ? null : () =>
        {
            metoda(skripta);
            Korak();
        };
    }

    /// <summary>
    /// One frame; the scene that a script loaded replaces the old one after the frame.
    /// </summary>
    void Korak()
    {
        do
        {
            if (SceneManager.requested >= 0)
            {
                Nalozi(SceneManager.requested);
            }
            Engine.Step();
        }
        while (SceneManager.requested >= 0);
    }

    void Nalozi(int nova)
    {
        Action[] prizori = { Meni, Nivo, Neuspeh };
        SceneManager.requested = -1;
        // As in Unity, a scene that is not in the build settings is not loaded.
        if (nova < prizori.Length)
        {
            Engine.objects.Clear();
            scena = nova;
            prizori[nova]();
        }
    }

    static T Ustvari<T>(string ime, float x = 0, float y = 0) where T : Component, new()
    {
        GameObject objekt = new GameObject(ime);
        objekt.transform.position = new Vector3(x, y, 0);
        return objekt.AddComponent<T>();
    }

    void Meni()
    {
        Ustvari<zacetni_meni>("Meni");
        predvajaj gumb = Ustvari<predvajaj>("Predvajaj");
        gumb.Ozadje = Ustvari<Image>("Ozadje");
        gumb.navodila = Ustvari<Image>("Navodila").gameObject;
        menjava_slike slike = Ustvari<menjava_slike>("Slike");
        slike.Letalo_1 = Ustvari<Image>("Letalo_1");
        slike.Plaza = Ustvari<Image>("Plaza");
    }

    /// <summary>
    /// The level: four arrows, three of them on the right route from (0, 0) to the shop.
    /// </summary>
    void Nivo()
    {
        Text odstevanje = Ustvari<Text>("Ura");
        Odstevaj_in_koncaj ura = odstevanje.gameObject.AddComponent<Odstevaj_in_koncaj>();
        ura.odstevajnje = odstevanje;
        obracaj puscice = Ustvari<obracaj>("Puscice");
        puscice.puscice = new[] { Ustvari<Button>("Puscica_0", 0, 100), Ustvari<Button>("Puscica_1", 100, 100), Ustvari<Button>("Puscica_2", 100, 0), Ustvari<Button>("Puscica_3", 0, 200) };
        puscice.smeri = new int[puscice.puscice.Length];
        puscice.oznaka = Ustvari<Image>("Oznaka");
        puscice.Ura = ura.gameObject;
        Odpri_navodila navodila = Ustvari<Odpri_navodila>("Odpri_navodila");
        navodila.navodila = puscice.puscice.Select((puscica, i) => Ustvari<Image>("Navodilo_" + i)).ToArray();
        navodila.Puscice = puscice.gameObject;
        animacija pot = Ustvari<animacija>("Animacija");
        pot.Kolesar = Ustvari<Image>("Kolesar").gameObject;
        pot.Ura = ura.gameObject;
        pot.Puscice = puscice.gameObject;
        pot.Zemljavid = Ustvari<Canvas>("Zemljavid");
        pot.Trgovina_z = Ustvari<Canvas>("Trgovina_z");
        pot.Trgovina_n = Ustvari<Canvas>("Trgovina_n");
        pot.Naj = Ustvari<Image>("Naj");
        pot.Srednje = Ustvari<Image>("Srednje");
        pot.Ok = Ustvari<Image>("Ok");
        pot.policaj = Ustvari<Image>("Policaj");
        pot.meja_up = 40;
        pot.meja_down = 20;
        pot.false_index = 2;
        pot.prava_pot = new[] { 1, 2, 1 };
        pot.prava_krizisca = new[] { 0, 1, 2 };
        pot.igrana_pot = new int[3];
        pot.prava_pot_objekti = puscice.puscice.Take(3).Append(Ustvari<Button>("Trgovina", 200, 0)).ToList();
    }

    void Neuspeh()
    {
        Ustvari<preklopi_neuspeh_1>("Neuspeh");
    }

    /// <summary>
    /// What the screen shows: the active images, canvases and buttons, the texts, and where the
    /// cyclist and the arrows stand and point.
    /// </summary>
    public string Zaslon()
    {
        string[] vidni = Engine.objects.Where(o => o.activeSelf && (o.GetComponent<Image>() != null || o.GetComponent<Canvas>() != null || o.GetComponent<Button>() != null)).Select(o => o.name).ToArray();
        string[] besedila = Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => "\"" + t.text + "\"").ToArray();
        string zaslon = FormattableString.Invariant($"t={Time.time:0.00} scene={scena} shown: {string.Join(" ", vidni)} | text: {string.Join(" ", besedila)} |");
        animacija pot = Komponenta<animacija>();
        foreach (GameObject objekt in pot == null ? new GameObject[0] : Komponenta<obracaj>().puscice.Select(p => p.gameObject).Prepend(pot.Kolesar))
        {
            Vector3 p = objekt.transform.position;
            zaslon += FormattableString.Invariant($" {objekt.name} ({p.x:0.#}, {p.y:0.#}) {Kot(objekt)}°");
        }
        return zaslon;
    }
}
