using UnityEngine;

public class Noscene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, keeping the progress marker pinned at x -50 for the no outcome.
        Progress.instance.hugeusProgress.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,-44);
    }
}
