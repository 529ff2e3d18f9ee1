using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds per-level objects and vans set in the Inspector; it has no behaviour of its own.
/// </summary>
public class gameplaycontrl : MonoBehaviour
{
    public GameObject[] levelno;
    public GameObject[] vans;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
