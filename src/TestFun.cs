using UnityEngine;
using Fungus;

public class TestFun : MonoBehaviour {
    // Use this for initialization
    void Start () {
 
    }
 
    // Update is called once per frame
    void Update () {
    // Debug key: V broadcasts the Fungus message block1 to every flowchart.
    if(Input.GetKeyDown(KeyCode.V)){
		Debug.Log("block1");
		Flowchart.BroadcastFungusMessage("block1");
	}
 
    }
}
