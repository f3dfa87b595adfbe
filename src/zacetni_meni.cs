using UnityEngine;
using UnityEngine.SceneManagement;

public class zacetni_meni : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The scene is given as a build index from the menu button's setup.
    /// </summary>
    public void preklopi(int scena)
    {
        SceneManager.LoadScene(scena);
    }
}
