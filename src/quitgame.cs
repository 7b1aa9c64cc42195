using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class quitgame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Quit()
    {
        // Has no effect while running inside the Editor.
        Application.Quit();
    }

    public void Menu()
    {
        // "MainMenu" must be listed in the build's scenes to load.
        SceneManager.LoadScene("MainMenu");
    }
}
