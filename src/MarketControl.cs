/*
 * Drives the market panel's animations: opening and closing it through the shared panel switcher,
 * sliding and fading the buy button and restore label in or out, and showing the waiting overlay
 * and error window. Every tween is looked up by scene object name in Awake, so those objects must
 * exist and carry the tween components. BuyItem shows the waiting overlay and then requests the
 * purchase. MarketStore's event handlers call back into OverrideForPremium,
 * DisplayWaitingBackground and DisplayErrorWindow as results arrive.
 */
using UnityEngine;
using Soomla.Store.Escape;

public class MarketControl : MonoBehaviour
{
    private ScriptLoaderMM scriptLoader;
    //Abas
    private TweenPosition buyPremium_TweenPos;
    private TweenPosition restoreInfo_TweenPos;
    private TweenAlpha buyPremium_TweenAlpha;
    private TweenAlpha restoreInfo_TweenAlpha;
    //Informacoes
    private TweenAlpha marketTitle_TweenAlpha;
    private TweenAlpha marketBenefits_TweenAlpha;
    private TweenAlpha marketPremium_TweenAlpha;
    //Waiting Backgorund
    private TweenAlpha marketWaiting_TweenAlpha;
    //Error Window
    private TweenAlpha errorWindow_TweenAlpha;
    private TweenPosition errorWindow_TweenPos;

    /// <summary>
    /// Toggle flag. DisplayMarketPanel opens the market when it is false and returns to the main
    /// menu when it is true, flipping it on each call.
    /// </summary>
    private bool displayingMarketPanel;
    /// <summary>
    /// OverrideForPremium reverses the buttons only while this is true, and closing the panel
    /// resets it.
    /// </summary>
    private bool buttonsAtPosition;

    void Awake()
    {
        scriptLoader = GetComponent<ScriptLoaderMM>();

        buyPremium_TweenPos = GameObject.Find ("Button - Buy Premium").GetComponent<TweenPosition> ();
        buyPremium_TweenAlpha = buyPremium_TweenPos.gameObject.GetComponent<TweenAlpha>();
        restoreInfo_TweenPos = GameObject.Find ("Label - Restore Info").GetComponent<TweenPosition> ();
        restoreInfo_TweenAlpha = restoreInfo_TweenPos.gameObject.GetComponent<TweenAlpha>();

        buyPremium_TweenPos.duration = 0.5f;
        buyPremium_TweenAlpha.duration = 0.5f;

        restoreInfo_TweenPos.duration = 0.5f;
        restoreInfo_TweenAlpha.duration = 0.5f;

        marketTitle_TweenAlpha = GameObject.Find("Label - Market Title").GetComponent<TweenAlpha>();
        marketBenefits_TweenAlpha = GameObject.Find("Label - Market Benefits").GetComponent<TweenAlpha>();
        marketPremium_TweenAlpha  = GameObject.Find("Label - Premium").GetComponent<TweenAlpha>();

        marketWaiting_TweenAlpha = GameObject.Find("Widget - Market Waiting").GetComponent<TweenAlpha>();

        errorWindow_TweenAlpha = GameObject.Find("Sprite - Market Error Window").GetComponent<TweenAlpha>();
        errorWindow_TweenPos = GameObject.Find("Sprite - Market Error Window").GetComponent<TweenPosition>();
    }

    //Market Panel
    public void DisplayMarketPanel(){
        if(!displayingMarketPanel){
            displayingMarketPanel = true;
            scriptLoader.panelControl.ChangePanel("Panel - Market");

            //Buttons
            if(!ConfigurationData.GetPremiumAccount()){
                // ChangePanel fades the new panel in over 0.5 s after a 0.5 s delay, so a 1.0 s
                // delay starts the 0.5 s buy button tween once the panel is fully in. The restore
                // label follows 0.5 s later and finishes at 2.0 s.
                buyPremium_TweenPos.delay = 1.0f;
                buyPremium_TweenAlpha.delay = 1.0f;
                buyPremium_TweenPos.PlayForward();
                buyPremium_TweenAlpha.PlayForward();

                restoreInfo_TweenPos.delay = 1.5f;
                restoreInfo_TweenAlpha.delay = 1.5f;
                restoreInfo_TweenPos.PlayForward();
                restoreInfo_TweenAlpha.PlayForward();
            }
            //No buttons
            else{
                // Premium accounts get the premium info instead of the purchase buttons.
                OverrideForPremium();
            }
        }
        else{
            displayingMarketPanel = false;
            scriptLoader.panelControl.ChangePanel("Panel - Main Menu");

            //Buttons
            if(!ConfigurationData.GetPremiumAccount()){
                buttonsAtPosition = false;

                // Delays are zeroed so the buttons leave at once, instead of waiting the 1.0 s and
                // 1.5 s left over from opening.
                buyPremium_TweenPos.delay = 0.0f;
                buyPremium_TweenAlpha.delay = 0.0f;
                buyPremium_TweenPos.PlayReverse();
                buyPremium_TweenAlpha.PlayReverse();

                restoreInfo_TweenPos.delay = 0.0f;
                restoreInfo_TweenAlpha.delay = 0.0f;
                restoreInfo_TweenPos.PlayReverse();
                restoreInfo_TweenAlpha.PlayReverse();
            }
            //No buttons
            else{
                OverrideForPremium();
            }
        }
    }

    /// <summary>
    /// Public setter for the flag that OverrideForPremium checks; DisplayMarketPanel only ever
    /// clears it.
    /// </summary>
    public void SetButtonsAtPosition(){
        buttonsAtPosition = true;
    }

    //Buy
    public void OverrideForPremium(){
        //Title
        marketTitle_TweenAlpha.PlayForward();
        marketBenefits_TweenAlpha.PlayForward();
        //Account Info
        marketPremium_TweenAlpha.PlayForward();
        //Remove Buttons
        if(buttonsAtPosition){
            // The flag is cleared before reversing, so a second call leaves the buttons alone.
            buttonsAtPosition = false;

            buyPremium_TweenPos.delay = 0.0f;
            buyPremium_TweenAlpha.delay = 0.0f;
            buyPremium_TweenPos.PlayReverse();
            buyPremium_TweenAlpha.PlayReverse();

            restoreInfo_TweenPos.delay = 0.0f;
            restoreInfo_TweenAlpha.delay = 0.0f;
            restoreInfo_TweenPos.PlayReverse();
            restoreInfo_TweenAlpha.PlayReverse();
        }
    }

    //Buy
    public void BuyItem(){
        // MarketStore's purchase and cancel handlers hide this overlay again through
        // DisplayWaitingBackground(false).
        marketWaiting_TweenAlpha.PlayForward();
        MarketStore.BuyPremiumAccount();
    }

    //Display Background
    public void DisplayWaitingBackground(bool display){
        if(display){
            marketWaiting_TweenAlpha.PlayForward();
        }
        else{
            marketWaiting_TweenAlpha.PlayReverse();
        }
    }

    public void DisplayErrorWindow(bool display){
        // The alpha and position tweens run together, so the window fades and moves at once; false
        // plays both back.
        if(display){
            errorWindow_TweenAlpha.PlayForward();
            errorWindow_TweenPos.PlayForward();
        }
        else{
            errorWindow_TweenAlpha.PlayReverse();
            errorWindow_TweenPos.PlayReverse();
        }
    }
}
