using System;
using UnityEngine;

/// <summary>
/// One move row from a data file; needID is filled only for player files.
/// </summary>
public class MoveSingle
{
    public string name;            //skill name
    public float damageEnemy;               //damage to enemy
    public float damagePlayer;              //damage to player
    public int type;                //type of the move
    public int effect;              //type of effect
    public int round;               //how many round it takes to set off
    public int active;              //if it takes some round to take effect
    public int hitRate;				//hit rate
    public int energy;				//consume energy
    public int needID;				//id of the needed item
};

/// <summary>
/// Parses a tab-separated data file into move lists and, for enemy files, the enemy header.
/// </summary>
public class Move : MonoBehaviour {

    //size
    public int attackSize;
    public int magicSize;
    public int itemSize;
    public int escapeSize;

    //move list
    public MoveSingle[] moveList;
    public MoveSingle[] playerMoveList;
    public MoveSingle[] enemyMoveList;
    public int moveNum;
    public int playerMoveNum;
    public int enemyMoveNum;

    //first line 
    public int enemyType;
    public string enemyName;
    public float enemyHP;
    public string itemname;
    public int itemmin;
    public int itemmax;
    public int energy;
	public int special; 
	public int enemyDrop; 

    private int state;
    private char[] tab;
    private string mytxt;
    private char[] line;

    //Get file
    public void ReadFile(int enemyPlayer, string fileName)
    {
        int count = 0;
        moveNum = 0;


        // Loaded from a Resources folder; a missing file makes the cast result null and text
        // throws.
        string _fileName = "Battle Status/" + fileName;
        //read file
        mytxt = ((TextAsset)Resources.Load(_fileName)).text;

        line = new char[] { '\r', '\n', '\0'};
        tab = new char[] { '\t', '\0'};

        // Normalises line ends first, so Split sees one separator per line.
        mytxt = mytxt.Replace("\r\n", "\n");
        // Splitting on \r, \n and \0 drops empty entries, so a trailing newline adds no row.
        string[] linesplit = mytxt.Split(line, StringSplitOptions.RemoveEmptyEntries);
       	if(enemyPlayer == 1)
       	{
       		enemyMoveNum = 0;
       		// Holds at most 20 moves; more rows overflow the array.
       		enemyMoveList = new MoveSingle[20];
       		moveList = enemyMoveList;
       		// Enemy files have a seven-line header: name, type, HP, drop, item line, energy,
       		// special.
       		count += 7;

       		enemyName = linesplit[0];
            enemyType = int.Parse(linesplit[1]);
            enemyHP = float.Parse(linesplit[2]);
			enemyDrop = int.Parse(linesplit[3]);	

            // Collapses doubled tabs so the item line splits as name, min, max.
            linesplit[4] = linesplit[4].Replace("\t\t", "\t");
			string[] tabsplit = linesplit[4].Split(tab);//item
			itemname = tabsplit[0];
			itemmin = int.Parse(tabsplit[1]);
			itemmax = int.Parse(tabsplit[2]);
       		energy = int.Parse(linesplit[5]);

			special = int.Parse(linesplit[6]);

       	}
       	else
       	{
       		count = 0;
       		playerMoveNum = 0;
       		playerMoveList = new MoveSingle[20];
       		moveList = playerMoveList;

       	}

        for (; count < linesplit.Length; count++, moveNum++)
        {
            MoveSingle move = new MoveSingle();
            // Collapses runs of two or three tabs; longer runs still leave empty fields that fail
            // to parse.
            linesplit[count] = linesplit[count].Replace("\t\t\t", "\t");
            linesplit[count] = linesplit[count].Replace("\t\t", "\t");
            
            string[] tabsplit = linesplit[count].Split(tab);

            move.name = tabsplit[0];
            move.damageEnemy = float.Parse(tabsplit[1]);
            move.damagePlayer = float.Parse(tabsplit[2]);
            move.type = int.Parse(tabsplit[3]);
            move.effect = int.Parse(tabsplit[4]);
            move.round = int.Parse(tabsplit[5]);
            move.active = int.Parse(tabsplit[6]);
            move.hitRate = int.Parse(tabsplit[7]);
            move.energy = int.Parse(tabsplit[8]);
            // Only player files have a tenth column with the needed item ID.
            if(enemyPlayer == 0)
            {
            	move.needID = int.Parse(tabsplit[9]);
            }
            moveList[moveNum] = move;
			
        }
        // Decrements attackSize on every read, so repeated reads keep lowering it.
        attackSize--;	
        if(enemyPlayer == 0)
        {
        	playerMoveNum = moveNum;
        }
        else
        {
        	enemyMoveNum = moveNum;
        }
    }


		//-----------------------test: show what data is in the array
    public void ShowFile()
    {
        Debug.Log ("Show Move");
        Debug.Log(playerMoveNum);

        for (int i = 0; i < moveNum; i++)
        {
            Debug.Log(moveList[i].name + " : " + moveList[i].damageEnemy);
            Debug.Log("needID : " + moveList[i].needID);
        }
    }




    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
