/*
 * Highlights the page marker for whichever season the scroll view centres. There is one fade tween
 * per season, and all but the first are faded out at start. On each centring the old marker fades
 * out and the new one fades in.
 */
using UnityEngine;

public class PageMarker : MonoBehaviour
{
    UICenterOnChild centerOnChild;
    TweenAlpha[] pageMarkerSprite;
    private int currentPage;

    void Start()
    {
        pageMarkerSprite = new TweenAlpha[GameData.NUMBER_OF_SEASONS];
        centerOnChild = GetComponent<UICenterOnChild>();
        for (int i = 0; i < pageMarkerSprite.Length; i++)
        {
            pageMarkerSprite[i] = GameObject.Find("Sprite - Selected " + i).GetComponent<TweenAlpha>();
            if(i > 0){
                pageMarkerSprite[i].PlayReverse();
            }
        }
    }

    void Update()
    {
        centerOnChild.onCenter = SetPageMarker;
    }

    void SetPageMarker(GameObject seasonObj)
    {
        pageMarkerSprite[currentPage].PlayReverse();
        // Relies on the centred child's name being its season index.
        currentPage = int.Parse(seasonObj.name);
        pageMarkerSprite[currentPage].PlayForward();
    }
}
