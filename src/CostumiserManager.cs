/*
 * Runs the ship skin shop. On start it loads the owned skins and the selected skin from saved
 * data, and it pads the owned list when there are more buttons than saved entries. It then sets
 * each button's look and the in-game and lobby ship sprites. The three public methods unlock or
 * select a skin by button index: one pays with "StarsCoins", one unlocks once "BestScore" reaches
 * the price, and one only selects skins already owned. All of them index ButtonList, BoughtFuze,
 * FuzePrice and the four colour sprite lists by the same number, so those lists must line up entry
 * for entry.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CostumiserManager : MonoBehaviour
{
    /// <summary>
    /// Each button needs at least three children: children 0 and 1 are shown while the skin is
    /// locked, and child 2 once it is owned.
    /// </summary>
    public List<GameObject> ButtonList;
    /// <summary>
    /// Four renderers in the order magenta, red, green, yellow, matching the four sprite lists.
    /// </summary>
    public List<GameObject> FuzeGame;
    public List<GameObject> FuzeMain; // This is the lobby fuze
    public List<Sprite> FuzeSpriteMagenta;
    public List<Sprite> FuzeSpriteRed;
    public List<Sprite> FuzeSpriteGreen;
    public List<Sprite> FuzeSpriteYellow;
    /// <summary>
    /// Cost per button index, compared against StarsCoins or BestScore depending on which public
    /// method the button calls.
    /// </summary>
    public List<int> FuzePrice;
    /// <summary>
    /// The inspector values are saved as the default ownership on first run and are then replaced
    /// by the saved array.
    /// </summary>
    public List<bool> BoughtFuze;
    public int SelectedFuze;
    public int PreviousSelectedFuze;
    /// <summary>
    /// Index 0 is the locked look, 1 the owned but unselected look, and 2 the locked look for
    /// buttons 14 to 17.
    /// </summary>
    public List<Sprite> ButtonBackG;
    public List<Sprite> ButtonSelected;
    private void Start()
    {
        //if the Game has never been played then save the import list of bools

        if (!PlayerPrefsX.GetBool("EverPlayed?"))
        {
            // Runs only on the first launch, so a saved array exists before the load just below
            // reads it back.
            PlayerPrefsX.SetBoolArray("ShipsSave",BoughtFuze.ToArray());
            PlayerPrefsX.SetBool("EverPlayed?",true);
        }
        
        //if the game has been played retrieve the save bool list
        
        BoughtFuze = PlayerPrefsX.GetBoolArray("ShipsSave").ToList();
        // An unset key reads as 0, so the first button stays selected until the player picks
        // another.
        SelectedFuze = PlayerPrefs.GetInt("SelectedShip");
        
        //then compare the list to the save file and correct any difference if the add some more ships
        
        int Difference =  ButtonList.Count -BoughtFuze.Count;
        // For example, 20 buttons and 18 saved entries give a difference of 2 and add two locked
        // entries. A saved list longer than the button list gives a negative difference, and the
        // loop adds nothing.
        if (BoughtFuze.Count!= ButtonList.Count)
        {
            for (int i = 0; i < Difference; i++)
            {
                BoughtFuze.Add(false);
                Debug.Log("Entry " + (i + 1));
            }
        }
        
        // Separating the logic of this script into two distinct steps
        
        //A) apply the skins at start and correct the sprites of the bought undone signals

        for (int i = 0; i < ButtonList.Count; i++)
        {
            if (BoughtFuze[i])
            {
                ButtonList[i].transform.GetChild(0).gameObject.SetActive(false);
                ButtonList[i].transform.GetChild(1).gameObject.SetActive(false);
                ButtonList[i].transform.GetChild(2).gameObject.SetActive(true);
                
               
                // The saved selection gets the highlighted sprite, and every other owned skin gets
                // the plain owned one.
                if (i == SelectedFuze)
                {
                    ButtonList[i].GetComponent<Image>().sprite = ButtonSelected[0];
                }
                else
                {
                    ButtonList[i].GetComponent<Image>().sprite = ButtonBackG[1];
                }
            }
            else
            {
                ButtonList[i].transform.GetChild(0).gameObject.SetActive(true);
                ButtonList[i].transform.GetChild(1).gameObject.SetActive(true);
                ButtonList[i].transform.GetChild(2).gameObject.SetActive(false);
               // Buttons 14 to 17 use their own locked background.
               if (i>=14 && i<=17)
               {
                   ButtonList[i].GetComponent<Image>().sprite = ButtonBackG[2]; 
               }
               else
               {
                   ButtonList[i].GetComponent<Image>().sprite = ButtonBackG[0];
               }
            }
        }
        
        //B) apply the skins once when starting the game or entering the shop

        FuzeGame[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[SelectedFuze];
        // Applied to both the game and the lobby ships so they match before any button is pressed.
        FuzeGame[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[SelectedFuze];
        FuzeGame[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[SelectedFuze];
        FuzeGame[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[SelectedFuze];
        
        FuzeMain[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[SelectedFuze];
        FuzeMain[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[SelectedFuze];
        FuzeMain[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[SelectedFuze];
        FuzeMain[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[SelectedFuze];



    }

    private void Update()
    {
        
    }

    public void SetFuzeSkin(int ButtonIndex)
    {
        //IMPLEMENTATION OF THE PREVIOUS AND ACTUAL FUZE

        if (!BoughtFuze[ButtonIndex] && PlayerPrefs.GetInt("StarsCoins") >= FuzePrice[ButtonIndex])
        {
            ButtonList[ButtonIndex].transform.GetChild(0).gameObject.SetActive(false);
            ButtonList[ButtonIndex].transform.GetChild(1).gameObject.SetActive(false);
            ButtonList[ButtonIndex].transform.GetChild(2).gameObject.SetActive(true);
            ButtonList[ButtonIndex].GetComponent<Image>().sprite = ButtonBackG[1];
            PlayerPrefs.SetInt("StarsCoins",PlayerPrefs.GetInt("StarsCoins")-FuzePrice[ButtonIndex]);
            BoughtFuze[ButtonIndex] = true;
            PlayerPrefsX.SetBoolArray("ShipsSave",BoughtFuze.ToArray());
        }

        // This also runs straight after a purchase, so one press both buys and equips a skin;
        // pressing a locked skin without enough coins changes nothing.
        if (BoughtFuze[ButtonIndex])
        {
            
            // The old selection is kept before it is overwritten so its button can be reset to the
            // owned look below.
            PreviousSelectedFuze = SelectedFuze;
            SelectedFuze = ButtonIndex;
            PlayerPrefs.SetInt("SelectedShip",SelectedFuze);
            ButtonList[PreviousSelectedFuze].GetComponent<Image>().sprite = ButtonBackG[1]; //previouse selected
            // Set after the reset above, so pressing the already selected button leaves it
            // highlighted rather than plain.
            ButtonList[ButtonIndex].GetComponent<Image>().sprite = ButtonSelected[0]; // current selection 
            FuzeGame[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[ButtonIndex];
            FuzeGame[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[ButtonIndex];
            FuzeGame[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[ButtonIndex];
            FuzeGame[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[ButtonIndex];
        
            FuzeMain[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[ButtonIndex];
            FuzeMain[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[ButtonIndex];
            FuzeMain[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[ButtonIndex];
            FuzeMain[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[ButtonIndex];
        
          
        }
        
        
        
       
        
       
        
    }

    /// <summary>
    /// Selects a skin only if it is already owned; this method never unlocks one.
    /// </summary>
    public void SetFuzeSkinWorldCup(int ButtonIndex)
    {
        if (BoughtFuze[ButtonIndex])
        {
            
            PreviousSelectedFuze = SelectedFuze;
            SelectedFuze = ButtonIndex;
            PlayerPrefs.SetInt("SelectedShip",SelectedFuze);
            ButtonList[PreviousSelectedFuze].GetComponent<Image>().sprite = ButtonBackG[1]; //previouse selected
            ButtonList[ButtonIndex].GetComponent<Image>().sprite = ButtonSelected[0]; // current selection 
            FuzeGame[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[ButtonIndex];
            FuzeGame[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[ButtonIndex];
            FuzeGame[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[ButtonIndex];
            FuzeGame[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[ButtonIndex];
        
            FuzeMain[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[ButtonIndex];
            FuzeMain[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[ButtonIndex];
            FuzeMain[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[ButtonIndex];
            FuzeMain[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[ButtonIndex];
        
          
        }
    }

    public void SetFuzeSkinBestScore(int ButtonIndex)
    {
        //IMPLEMENTATION OF THE PREVIOUS AND ACTUAL FUZE
  

            if (!BoughtFuze[ButtonIndex] && PlayerPrefs.GetInt("BestScore") >= FuzePrice[ButtonIndex])
            {
                ButtonList[ButtonIndex].transform.GetChild(0).gameObject.SetActive(false);
                ButtonList[ButtonIndex].transform.GetChild(1).gameObject.SetActive(false);
                ButtonList[ButtonIndex].transform.GetChild(2).gameObject.SetActive(true);
                ButtonList[ButtonIndex].GetComponent<Image>().sprite = ButtonBackG[1];
                BoughtFuze[ButtonIndex] = true;
                PlayerPrefsX.SetBoolArray("ShipsSave",BoughtFuze.ToArray());
            }

            if (BoughtFuze[ButtonIndex])
            {
            
                PreviousSelectedFuze = SelectedFuze;
                SelectedFuze = ButtonIndex;
                PlayerPrefs.SetInt("SelectedShip",SelectedFuze);
                ButtonList[PreviousSelectedFuze].GetComponent<Image>().sprite = ButtonBackG[1]; //previouse selected
                ButtonList[ButtonIndex].GetComponent<Image>().sprite = ButtonSelected[0]; // current selection 
                FuzeGame[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[ButtonIndex];
                FuzeGame[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[ButtonIndex];
                FuzeGame[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[ButtonIndex];
                FuzeGame[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[ButtonIndex];
        
                FuzeMain[0].GetComponent<SpriteRenderer>().sprite = FuzeSpriteMagenta[ButtonIndex];
                FuzeMain[1].GetComponent<SpriteRenderer>().sprite = FuzeSpriteRed[ButtonIndex];
                FuzeMain[2].GetComponent<SpriteRenderer>().sprite = FuzeSpriteGreen[ButtonIndex];
                FuzeMain[3].GetComponent<SpriteRenderer>().sprite = FuzeSpriteYellow[ButtonIndex];
        
          
            }
        
        
        
        
        
       
        
   
    }
}
