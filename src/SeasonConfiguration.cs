/*
 * Builds the season selection grid. For each season it finds the button child named by its index,
 * shows the star cost to unlock it and starts every season after the first as locked.
 * CalculateStars totals the earned stars, and CheckSeasonLock uses that total to reveal seasons. A
 * coroutine and ChangeSeason move the centred season.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SeasonConfiguration : MonoBehaviour
{
    UILabel allSeasonStarsLabel;
    
    //Centrelize Season
    UICenterOnChild centerOnChild;
    GameObject gridSeasonButtons;
    
    //Create Lists
    List<GameObject> seasons_Obj = new List<GameObject>();
    List<UISprite> seasons_Sprite = new List<UISprite>();
    List<UIWidget> seasonsLocked_Widget = new List<UIWidget>();
    List<UILabel> seasonsUnlockStarAmount_Label = new List<UILabel>();
    /// <summary>
    /// Stars needed per season, indexed like the grid children. Awake reads one entry per season,
    /// so this needs at least NUMBER_OF_SEASONS values.
    /// </summary>
    public int[] UnlockSeasonsStarsAmount;

    int allSeasonStars;
    int seasonCenteredNumber;

    void Awake()
    {
        //Stars
        centerOnChild = GameObject.Find("Grid - Seasons Buttons").GetComponent<UICenterOnChild>();
        allSeasonStarsLabel = GameObject.Find("Label - Season Total Stars").GetComponent<UILabel>();

        gridSeasonButtons = GameObject.Find("Grid - Seasons Buttons"); 

        for (int i = 0; i < GameData.NUMBER_OF_SEASONS; i++)
        {
            //Season Button
            seasons_Obj.Add(gridSeasonButtons.transform.Find(i.ToString()).gameObject);
            //Season Sprite
            seasons_Sprite.Add(seasons_Obj[i].transform.Find("Sprite - Season Sprite").GetComponent<UISprite>());
            //Season Locked
            seasonsLocked_Widget.Add(seasons_Obj[i].transform.Find("Season Locked").GetComponent<UIWidget>());
            //Button Star Amount
            seasonsUnlockStarAmount_Label.Add(seasonsLocked_Widget[i].transform.Find("Label - Star Unlock").GetComponent<UILabel>());
            // Three-digit padding: 5 shows 005, 120 shows 120, and larger values keep all their
            // digits.
            seasonsUnlockStarAmount_Label[i].text = UnlockSeasonsStarsAmount[i].ToString("000");
            //Invisible Season Sprite
            if (i > 0)
            {
                // Locked seasons hide their artwork and show the lock overlay; season 0 keeps its
                // scene state.
                seasons_Sprite[i].alpha = 0;
                seasonsLocked_Widget[i].alpha = 1;
            }
        }
        StartCoroutine(CheckSeasonOnCenter());
    }

    public void CalculateStars()
    {
        allSeasonStars = GameData.GetAllSeasonStars();
        allSeasonStarsLabel.text = allSeasonStars.ToString("000") + " / " + GameData.GetAllSeasonsTotalStars();
    }

    public void CheckSeasonLock()
    {
        //Normal Account
        if(!ConfigurationData.GetPremiumAccount()){
            for (int i = 0; i < 5; i++)
            {
                // This only unlocks; a season already opened stays open even if the total drops.
                // For example, with 30 stars and a cost of 25 the season opens, while at 20 it
                // stays locked.
                if (allSeasonStars >= UnlockSeasonsStarsAmount[i])
                {
                    seasonsLocked_Widget[i].alpha = 0;
                    seasons_Sprite[i].alpha = 1;
                }
            }
        }
        //Premium Account
        else{
            for (int i = 0; i < 5; i++){
                seasonsLocked_Widget[i].alpha = 0;
                seasons_Sprite[i].alpha = 1;
            }
        }
    }

    public IEnumerator CheckSeasonOnCenter()
    {
        // Waits one second before centring on the stored current season, then records the centred
        // index.
        yield return new WaitForSeconds(1);
        centerOnChild.CenterOn(GameObject.Find("Grid - Seasons Buttons").transform.Find(GameData.GetCurrentSeason().ToString()));
        seasonCenteredNumber = int.Parse(centerOnChild.centeredObject.name);
    }

    public void ChangeSeason(bool moveToNext)
    {
        // Reads the index from the centred child's name, so manual scrolling is followed. Moving
        // past the last season wraps to 0, and moving below 0 wraps to 4.
        seasonCenteredNumber = int.Parse(centerOnChild.centeredObject.name);
        if (moveToNext == true)
        {
            seasonCenteredNumber++;
            if (seasonCenteredNumber >= GameData.NUMBER_OF_SEASONS)
            {
                seasonCenteredNumber = 0;
            }
            centerOnChild.CenterOn(seasons_Obj[seasonCenteredNumber].transform);
        }
        else
        {
            seasonCenteredNumber--;
            if (seasonCenteredNumber < 0)
            {
                seasonCenteredNumber = 4;
            }
            centerOnChild.CenterOn(seasons_Obj[seasonCenteredNumber].transform);
        }
    }
}
