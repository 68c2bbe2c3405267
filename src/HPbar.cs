/*
 * Each frame shows the current value over its maximum as text and slides the bar left by the
 * missing fraction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HPbar : MonoBehaviour
{
    public float upperBound;
    public float currentValue;
    public float lenth;
    public GameObject textContent;
    public GameObject hpBar;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        SetText();
        ControllBar();
    }

    void SetText()
    {
        int iValue = ((int)currentValue);
        textContent.GetComponent<Text>().text = iValue + "/" + upperBound;
    }

    void ControllBar() {
        // Example with lenth 100: full value gives x 0, half gives -50, empty gives -100.
        hpBar.transform.localPosition = new Vector3(-1.0f * this.lenth + this.lenth * (currentValue / upperBound) , 0f, 0f);
    }
}
