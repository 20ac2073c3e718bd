using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour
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
    /// The game starts with the first cutscene, not with a level.
    /// </summary>
    public void StartGame()
    {
        SceneManager.LoadScene("CutScene1");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
