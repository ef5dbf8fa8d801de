using UnityEngine;

/// <summary>
/// A short-lived popup that removes itself after appearing.
/// </summary>
public class BTt : MonoBehaviour
{
    public GameObject SZ;
    // Start is called before the first frame update
    void Start()
    {
        // Resets the scale to 1 so the popup shows at its normal size whatever the parent's scale
        // was.
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        // The object is destroyed 2 seconds after it starts.
        Destroy(gameObject, 2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
