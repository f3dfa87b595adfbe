/*
 * Each frame, polls the arrow selector's selected index and shows only the instruction image at
 * that index, hiding every other one. Nothing is shown until the index first changes from its
 * initial -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Odpri_navodila : MonoBehaviour
{
    public Image[] navodila;
    private int indeks_novi;
    public GameObject Puscice;
    private int indeks = -1;
    // Start is called before the first frame update
    void Start()
    {
        UgasniVsa(navodila);
    }

    // Update is called once per frame
    void Update()
    {
        indeks_novi = Puscice.gameObject.GetComponent<obracaj>().indeks;
        // Only a change of selection triggers work, so images are toggled once per new selection
        // rather than every frame.
        if (indeks != indeks_novi)
        {
            UgasniVsa(navodila);
            indeks = indeks_novi;
            navodila[indeks].gameObject.SetActive(true);
        }
    }
    private void UgasniVsa(Image[] nav)
    {
        foreach (Image posamezen in nav)
        {
            posamezen.gameObject.SetActive(false);
        }
    }
}
