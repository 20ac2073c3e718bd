using UnityEngine;

public class Yesscene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, keeping the progress marker pinned at x 30 for the yes outcome.
        Progress.instance.hugeusProgress.GetComponent<RectTransform>().anchoredPosition = new Vector2(30,-44);
    }
}
