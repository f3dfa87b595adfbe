using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the plane image for 2 seconds, then swaps it for the beach image.
/// </summary>
public class menjava_slike : MonoBehaviour
{
    public Image Letalo_1;
    public Image Plaza;

    // Start is called before the first frame update
    void Start()
    {
        Letalo_1.gameObject.SetActive(true);
        Plaza.gameObject.SetActive(false);
        StartCoroutine(Pocakaj());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Pocakaj()
    {
        yield return new WaitForSeconds(2);

        Letalo_1.gameObject.SetActive(false);
        Plaza.gameObject.SetActive(true);
    }
}
