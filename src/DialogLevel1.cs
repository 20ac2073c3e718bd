/*
 * Types dialog entries letter by letter like Dialog, but also loads the Progress scene additively
 * on start. After the last entry it shows yes and no buttons instead of changing scene. YesChoise
 * loads one follow-up scene, while NoChoise first sets the shared Progress score to -20 and then
 * loads another.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogLevel1 : MonoBehaviour
{
    public Text text;
    public string[] dialogs;

    private int index;

    private float letterPause = 0.05f;

    public GameObject continueButton;
    public GameObject yesButton;
    public GameObject noButton;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Type());
        // Additive loading keeps this scene and adds Progress, whose object sets Progress.instance
        // and survives later scene loads.
        SceneManager.LoadScene("Progress", LoadSceneMode.Additive);
    }

    // Update is called once per frame
    void Update()
    {
        if (text.text == dialogs[index])
        {
            continueButton.SetActive(true);
        }
    }

    IEnumerator Type()
    {
        foreach (char letter in dialogs[index].ToCharArray())
        {
            text.text += letter;
            yield return new WaitForSeconds(letterPause);
        }
    }

    public void NextDialog()
    {
        continueButton.SetActive(false);

        // With three entries, indexes 0 and 1 advance; at index 2 the choice buttons appear.
        if (index < dialogs.Length - 1)
        {
            index++;
            text.text = "";
            StartCoroutine(Type());
        }
        else 
        {
            text.text = "";
            continueButton.SetActive(false);
            
            yesButton.SetActive(true);
            noButton.SetActive(true);
        }
    }

    public void YesChoise()
    {
        SceneManager.LoadScene("Level1AfterCutsceneYes");
    }

    public void NoChoise()
    {
        // The score is assigned, not reduced, so it becomes -20 whatever it was before.
        Progress.instance.score = -20;
        SceneManager.LoadScene("Level1AfterCutsceneNo");
    }
}
