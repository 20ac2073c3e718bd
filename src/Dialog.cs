/*
 * Types each entry of dialogs into a UI Text one letter at a time and shows the continue button
 * once the current entry is fully typed. NextDialog moves to the next entry, or loads Level1 after
 * the last one; Escape loads Level1 at any point.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Dialog : MonoBehaviour
{
    public Text text;
    public string[] dialogs;

    private int index;

    private float letterPause = 0.05f;

    public GameObject continueButton;
    
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Type());
    }

    // Update is called once per frame
    void Update()
    {
        // This only matches once Type has appended every letter of the current entry, so the
        // button stays hidden while typing.
        if (text.text == dialogs[index])
        {
            continueButton.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Level1");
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

        if (index < dialogs.Length - 1)
        {
            index++;
            // Type appends to the existing text, so it must be cleared first or the new entry
            // would follow the old one and never match.
            text.text = "";
            StartCoroutine(Type());
        }
        else 
        {
            text.text = "";
            continueButton.SetActive(false);
            SceneManager.LoadScene("Level1");
        }
    }
}
