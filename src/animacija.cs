/*
 * Once the clock's koncaj flag is 1, reads the arrow directions, compares them with the correct
 * route and drives the cyclist along the waypoint buttons. On a fully correct route the cyclist
 * reaches the last waypoint, then the shop screens show and a rating based on remaining time
 * appears. On a wrong route the cyclist rides up to the first mistaken step, a policeman appears,
 * and the cyclist rides back to the first waypoint before the failure scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class animacija : MonoBehaviour
{
    public GameObject Kolesar;
    private int[] smeri;
    private int indeks_premik;
    public int ustavi;
    public GameObject Ura;
    public GameObject Puscice;
    public Canvas Trgovina_z;
    public Canvas Trgovina_n;
    public Canvas Zemljavid;
    public Image Naj;
    public Image Srednje;
    public Image Ok;
    private int preostali_cas;
    public int meja_up;
    public int meja_down;
    public Image policaj;
    public int false_index;
    private float blizina_premik = 1.2f;

    public int[] prava_pot = new int[] { };
    public int[] prava_krizisca = new int[] { };
    public int[] igrana_pot = new int[] { };
    private int indeks_napake = -1;

    public List<Button> prava_pot_objekti = new List<Button>();

    private int nazaj = 1;
    // Start is called before the first frame update
    void Start()
    {
        Trgovina_z.gameObject.SetActive(false);
        Trgovina_n.gameObject.SetActive(false);
        Naj.gameObject.SetActive(false);
        Srednje.gameObject.SetActive(false);
        Ok.gameObject.SetActive(false);
        policaj.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Ura.GetComponent<Odstevaj_in_koncaj>().koncaj == 1)
        {
            // Captured every frame while the clock is finished, so Pocakaj rates the time left
            // when the game ended.
            preostali_cas = Ura.GetComponent<Odstevaj_in_koncaj>().cas_za_igro;
            smeri = Puscice.GetComponent<obracaj>().smeri;
            int _i = 0;
            foreach (int obrat in igrana_pot)
            {
                // prava_krizisca maps route step i to an arrow index. Each click adds one quarter
                // turn, so modulo 4 gives the facing. For example, 5 clicks give 1.
                igrana_pot[_i] = (smeri[prava_krizisca[_i]] % 4);
                _i++;
            }
            // Finds the first step that differs from prava_pot. indeks_napake is never reset, so
            // once set it stays set.
            for (int i = 0; i < igrana_pot.Length; i++)
            {
                if (igrana_pot[i] != prava_pot[i])
                {
                    indeks_napake = i;
                    break;
                }
            }
            // ustavi is set to 1 on reaching the end or on loading the failure scene, which
            // freezes all movement.
            if (ustavi == 0)
            {
                if (indeks_napake == -1)
                {
                    //rotacija
                    Vector3 vectorToTarget = prava_pot_objekti[indeks_premik].transform.position - Kolesar.transform.position;
                    // The angle is the direction to the current waypoint in degrees around the z
                    // axis. The cyclist turns toward it at up to 200 degrees per second.
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                    Kolesar.transform.rotation = Quaternion.RotateTowards(Kolesar.transform.rotation, q, Time.deltaTime * 200.0f);

                    //premik
                    float dist = Vector3.Distance(prava_pot_objekti[indeks_premik].transform.position, Kolesar.transform.position);
                    Kolesar.transform.position = Vector3.MoveTowards(Kolesar.transform.position, prava_pot_objekti[indeks_premik].transform.position, Time.deltaTime * 50.0f);
                    if (dist < blizina_premik)
                    {
                        indeks_premik += 1;
                        // Past the last waypoint, the shop screen replaces the map, and Pocakaj
                        // switches screens and rates the time.
                        if (indeks_premik == prava_pot_objekti.Count)
                        {

                            ustavi = 1;
                            Trgovina_z.gameObject.SetActive(true);
                            Zemljavid.gameObject.SetActive(false);
                            StartCoroutine(Pocakaj());
                        }
                    }
                }
                else
                {
                    //rotacija
                    Vector3 vectorToTarget = prava_pot_objekti[indeks_premik].transform.position - Kolesar.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                    Kolesar.transform.rotation = Quaternion.RotateTowards(Kolesar.transform.rotation, q, Time.deltaTime * 200.0f);

                    //premik
                    float dist = Vector3.Distance(prava_pot_objekti[indeks_premik].transform.position, Kolesar.transform.position);
                    Kolesar.transform.position = Vector3.MoveTowards(Kolesar.transform.position, prava_pot_objekti[indeks_premik].transform.position, Time.deltaTime * 50.0f);
                    if (dist < blizina_premik)
                    {
                        // The waypoint index is compared directly with the step index. With a
                        // mistake at step 2, waypoints 0, 1 and 2 are reached, then nazaj turns to
                        // -1 and the policeman is placed 50 units right of the cyclist.
                        if (indeks_premik >= indeks_napake)
                        {
                            nazaj = -1;
                            policaj.gameObject.transform.position = Kolesar.transform.position;
                            policaj.gameObject.transform.position += Vector3.right * 50.0f;
                            policaj.gameObject.SetActive(true);
                        }
                       indeks_premik += nazaj;
                        // Moving back, leaving waypoint 0 makes the index -1, which stops movement
                        // and loads the scene numbered false_index.
                        if (nazaj == -1)
                        {
                            if (indeks_premik == -1)
                            {
                                ustavi = 1;
                                SceneManager.LoadScene(false_index);
                            }
                        }
                    }
                }
            }
        }
    }
    IEnumerator Pocakaj()
    {
        // The closed shop stays visible for 5 seconds before the open one replaces it.
        yield return new WaitForSeconds(5);

        Trgovina_z.gameObject.SetActive(false);
        Trgovina_n.gameObject.SetActive(true);
        // Exactly one rating is shown. For example, with meja_up 40 and meja_down 20, a remaining
        // time of 30 shows Srednje.
        if (preostali_cas > meja_up)
        {
            Naj.gameObject.SetActive(true);
        }
        else if (preostali_cas > meja_down)
        {
            Srednje.gameObject.SetActive(true);
        }
        else
        {
            Ok.gameObject.SetActive(true);
        }
    }
}
