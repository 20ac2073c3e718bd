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
        // The first Progress to start becomes the shared instance and is kept across scene loads;
        // later copies are destroyed.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

        
    }
}
