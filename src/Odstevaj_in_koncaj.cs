/*
 * Counts the game time down once per second from cas_za_igro and shows it in a text field. The
 * koncaj flag becomes 1 when time runs out or Koncaj_predcasno is called, which stops the
 * countdown. Other scripts poll that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Odstevaj_in_koncaj : MonoBehaviour
{
    public int koncaj;
    public Text odstevajnje;
    public int cas_za_igro = 60;
    // Start is called before the first frame update
    void Start()
    {
        // The coroutine is started by its string name, which is what lets the StopCoroutine calls
        // below stop it by that name.
        StartCoroutine("Odstej");
    }

    private void FixedUpdate()
    {
        odstevajnje.text = cas_za_igro.ToString();

        if (cas_za_igro <= 0)
        {
            StopCoroutine("Odstej");
            odstevajnje.text = "Gremo!";
            koncaj = 1;
        }
        // Also covers an early finish, where cas_za_igro keeps its remaining value. For example,
        // 60 minus 20 elapsed seconds leaves 40 for the scoring script to read.
        if(koncaj == 1)
        {
            StopCoroutine("Odstej");
            odstevajnje.text = "Gremo!";
        }

    }
    IEnumerator Odstej()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            cas_za_igro -= 1;
        }
    }
    public void Koncaj_predcasno()
    {
        koncaj = 1;
    }
}
