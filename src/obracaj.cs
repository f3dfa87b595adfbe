/*
 * Handles clicks on the arrow buttons. A first click on an arrow selects it and moves the marker
 * onto it. A second click on the same arrow rotates it 90 degrees clockwise and adds one to its
 * count in smeri. Clicks are ignored once the clock reports the game finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class obracaj : MonoBehaviour
{
    public Button[] puscice;
    public int[] smeri;
    public int indeks = -1;
    private int konec;
    public GameObject Ura;

    public Image oznaka;
    // Start is called before the first frame update
    void Start()
    {
        oznaka.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame, so a click in the same frame the clock ends can still be accepted.
        konec = Ura.GetComponent<Odstevaj_in_koncaj>().koncaj;
    }
    /// <summary>
    /// indeks_klika indexes both puscice and smeri, so both arrays must line up arrow for arrow.
    /// </summary>
    public void Obrni(int indeks_klika)
    {
        if (konec == 0)
        {
            if (indeks_klika != indeks)
            {
                indeks = indeks_klika;
                oznaka.gameObject.SetActive(true);
                oznaka.gameObject.transform.position = puscice[indeks_klika].gameObject.transform.position;
            }
            else
            {
                // The count grows without wrapping. Readers reduce it modulo 4 to get the facing.
                smeri[indeks_klika] += 1;
                puscice[indeks_klika].gameObject.transform.Rotate(0, 0, -90);
            }
        }
    }
}
