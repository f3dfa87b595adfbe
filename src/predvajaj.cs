using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps the background for the instructions panel when the play button calls Predvajaj.
/// </summary>
public class predvajaj : MonoBehaviour
{
    public GameObject navodila;
    public Image Ozadje;
    // Start is called before the first frame update
    void Start()
    {
        navodila.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Predvajaj()
    {
        navodila.gameObject.SetActive(true);
        Ozadje.gameObject.SetActive(false);
    }
}
