using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory panel: one slot per item, shown with its count while the count is above 0.
/// </summary>
public class InventoryUI : MonoBehaviour
{
    public GameObject gameManager;
    public ConfirmUI confirmUI;
    // One per inventory slot, each with a Text for the count.
    public GameObject[] slot;

    // Update is called once per frame
    void Update()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        int[] inventory = gameManager.GetComponent<Status>().GetInventoryPtr();
        for (int i = 0; i < Status.CAPACITY; ++i)
        {
            slot[i].GetComponentInChildren<Text>().text = inventory[i].ToString();
            slot[i].SetActive(inventory[i] > 0);
        }
    }

    /// <summary>
    /// A button passes one argument, so this opens the confirm panel for discarding item id.
    /// </summary>
    public void DeleteInvoke(int id)
    {
        confirmUI.ConfirmPanelInvoke(1, id);
    }
}
