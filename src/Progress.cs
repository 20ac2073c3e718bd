using UnityEngine;
using UnityEngine.UI;

public class Progress : MonoBehaviour
{
    public static Progress instance;

    public int score;
    public Text progressText;
    
    public Image hugeusProgress;
    public RectTransform hugeusPosition;
    
    // Start is called before the first frame update
   public void Start()
    {
        // The first Progress to start becomes the shared instance; later copies never replace it.
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

        
    }
}
