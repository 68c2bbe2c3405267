/*
 * Shows a confirmation panel for either synthesising or deleting an item, then applies the chosen
 * change to the Status inventory. ConfirmPanelInvoke must run first, because it stores the action
 * type and item id that YesInvoke reads later. Yes either spends the recipe counts and adds one
 * crafted item or removes one item, then refreshes the inventory and synthesis views; No only
 * hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ConfirmUI : MonoBehaviour
{
    public GameObject confirmPanel;
    public GameObject synthesisUI;
    public GameObject gameManager;
    public GameObject inventoryUI;
    public Image textIcon;

    private string iconName;
    private int itemId;
    private int confirmType;

    private Dictionary<int, int[]> synthesisItem = new Dictionary<int, int[]>();


    /// <summary>
    /// Lets callers tell whether a confirmation is still pending.
    /// </summary>
    public bool GetConfirmStatus()
    {
        return confirmPanel.activeSelf;
    }

    public void ConfirmPanelInvoke(int type, int id)
    {
        confirmPanel.SetActive(true);
        itemId = id;
        confirmType = type;
        Debug.Log(type);
        // Type 0 means synthesis; any other value is treated as deletion, both here and in
        // YesInvoke.
        if (type == 0)
        {
            iconName = "Icons/confirm" + id.ToString();
        }
        else
        {
            iconName = "Icons/delete" + id.ToString();
        }
        Debug.Log(iconName);
        // If no sprite exists at this Resources path, the cast yields null and the icon shows no
        // sprite.
        textIcon.sprite = Resources.Load(iconName, typeof(Sprite)) as Sprite;
        textIcon.enabled = true;

    }

    public void YesInvoke()
    {
        if (confirmType == 0) { 
            synthesisItem = synthesisUI.GetComponent<SynthesisUI>().GetSynthesisItem();
            // The recipe entry must hold at least Status.CAPACITY counts indexed by inventory slot.
            int[] consumeData = synthesisItem[itemId];
            for (int i = 0; i < Status.CAPACITY; ++i)
            {
                // Slots 4 and 8 are never deducted, whatever the recipe lists for them.
                if (i == 4 || i == 8)
                {
                    continue;
                }
                else {
                    gameManager.GetComponent<Status>().AddInventory(i, -consumeData[i]);
                }
            }
            gameManager.GetComponent<Status>().AddInventory(itemId, 1);
        }
        else {
            gameManager.GetComponent<Status>().AddInventory(itemId, -1);
        }
        inventoryUI.GetComponent<InventoryUI>().UpdateUI();
        synthesisUI.GetComponent<SynthesisUI>().UpdateSynthesisUI();
        confirmPanel.SetActive(false);
        textIcon.enabled = false;
    }

    public void NoInvoke()
    {
        confirmPanel.SetActive(false);
    }
}
