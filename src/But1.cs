/*
 * Caches its Button on start and logs a fixed message when send is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class But1 : MonoBehaviour
{
    Button but1;
    // Use this for initialization
    void Start()
    {
        but1 = gameObject.GetComponent<Button>();
    }

    public void send()
    {
        Debug.Log("4");
    }
}
