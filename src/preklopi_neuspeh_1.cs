using UnityEngine;
using UnityEngine.SceneManagement;

public class preklopi_neuspeh_1 : MonoBehaviour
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
    /// The scene to retry is given as a build index from the button's setup.
    /// </summary>
    public void Preklopi_znova(int scena)
    {
        SceneManager.LoadScene(scena);
    }
}
