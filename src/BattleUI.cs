using System;
using UnityEngine;
using UnityEngine.UI;


public class BattleUI : MonoBehaviour
{
    public int optionSize = 0;                                           //button total indicator
    public GameObject[] battleOption;                                    //battle button
    public Button[] button;

    public GameObject detail;
    public GameObject[] detailList;

    public int attackSize = 0;
    public int magicSize = 0;
    public int itemSize = 0;
    public int escapeSize = 0;
    public int stringSize = 0;
    public string[] battleString;
    public int spriteSize = 0;
    public string[] battleSprite;

    public GameObject Battle;                                                  
    private int category;                                               //represent category of the battle button
    private int option;                                                 //represent options of the battle button
    private Move getFile;                                               //API of battle file
    private BattleCore core;                                            //API of the main code of battle
    private int[] inventory;
    public int energyInBattle;
    public int roundCount;
    bool confirm = false;
    int option2Move;

    public Status thisStatus;

    public void CategoryInteract(int select)                            //Method to get the category
    {                                                        
        category = select;
    }

    public int GetCategory()
    {
        return category;
    }

    public void OptionInteract(int select)                              //Method to get the option
    {
        option = select;
    }

    public int GetOption()
    {
        return option;
    }

    public void SetRoundCount(int round)
    {
        roundCount = round;
    }

    public void SetEnergyInBattle(int energyBattle) {
        this.energyInBattle = energyBattle;
    }

    public void SetConfirm(bool click) {
        this.confirm = click;
    }

    /// <summary>
    /// Confirm is consumed on read. A true result clears the flag, so each click is reported once.
    /// </summary>
    public bool GetConfirm()
    {
        if (confirm) {
            confirm = false;
            return true;
        }
        return confirm;
    }

    public void SetOption2Move(int optionMove) {
        this.option2Move = optionMove;
    }

    /// <summary>
    /// Hides the third battle option when inventory slot 3 is zero or below.
    /// </summary>
    public void UpdateBtn2()
    {
        if (inventory[3] <= 0)
        {
            battleOption[2].SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        category = 0;
        option = 0;

        Battle = GameObject.Find("Battle");
        core = Battle.GetComponent<BattleCore>();
        getFile = Battle.GetComponent<Move>();
        getFile.ReadFile(0, "Prototype");           //hardcordingly set the file for prototype

        // Caches each Button and starts with every option hidden. optionSize must not exceed the
        // length of button or battleOption.
        for (int i = 0; i < optionSize; i++)      //Hardcode to other function, set the initial of the button test
        {
            button[i] = battleOption[i].GetComponent<Button>();
            battleOption[i].SetActive(false);
        }
        GameObject gameManager = GameObject.Find("GameManager");
        thisStatus = gameManager.GetComponent<Status>();
        // ControllOptionButton fetches this array again every frame.
        inventory = thisStatus.GetInventoryPtr();
    }

    // Update is called once per frame
    void Update()
    {
        ControllOptionButton();
        ControllMoveDetail();
    }

    public void ControllOptionButton()                              //Hardcode, temporarily set this way
    {                                                                                          //test code
        inventory = thisStatus.GetInventoryPtr();
        int end = 0, start = 0;
        // Category 1 lists every player move except the last, and category 4 lists only the last.
        // With playerMoveNum 5, category 1 fills moves 0-3 and category 4 fills move 4. Any other
        // category shows nothing.
        switch (category)
        {
            case 1: 
                end = getFile.playerMoveNum - 1;
                start = 0;
                break;
            case 4:
                end = getFile.playerMoveNum;
                start = getFile.playerMoveNum - 1;
                break;
            default:
                end = 0;
                start = 0; 
                break;
        }
        int j = start;
        // Button i shows move start + i. Buttons at or past end are hidden.
        for (int i = 0; i < optionSize; i++)     //Hardcode to other function, set the initial of the button test
        {
            if (j < end)
            {
                int needID = getFile.playerMoveList[j].needID;
                // needID -1 means no item is needed. Otherwise the move shows only while that
                // inventory count is positive; a move failing this check is hidden and unselected.
                if (needID == -1 || (needID != -1 && inventory[needID] > 0)) // check itemNeed
                {
                    button[i].GetComponentInChildren<Text>().text = getFile.playerMoveList[j].name;
                    battleOption[i].SetActive(true);
                }
                else
                {
                    battleOption[i].SetActive(false);
                    if (option == i + 1)
                    {
                        option = 0;
                    }
                }
            }
            else
            {
                battleOption[i].SetActive(false);
            }
            j++;
        }
    }

    void ControllMoveDetail()
    {
        // A negative option2Move means no move is selected, so the detail texts keep their last
        // values.
        if (option2Move < 0)
        {
            return;
        }
        // Detail slots in order: name, hit rate in percent, enemy damage, energy cost, round
        // count, energy in battle.
        detailList[0].GetComponentInChildren<Text>().text = getFile.playerMoveList[option2Move].name;
        String str = "";
        detailList[1].GetComponentInChildren<Text>().text = str + getFile.playerMoveList[option2Move].hitRate + " %"; ;
        str = "";
        detailList[2].GetComponentInChildren<Text>().text = str + getFile.playerMoveList[option2Move].damageEnemy;
        str = "";
        detailList[3].GetComponentInChildren<Text>().text = str + getFile.playerMoveList[option2Move].energy;
        str = "";
        detailList[4].GetComponentInChildren<Text>().text = str + roundCount;
        str = "";
        detailList[5].GetComponentInChildren<Text>().text = str + energyInBattle;
    }
}
