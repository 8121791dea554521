/*
 * Shows one reusable yes/no dialog whose heading, instruction, button labels and button actions
 * are filled in per request. Start hides the dialog, registers the first component as the shared
 * static instance and wires both buttons to just hide it. SetPopUpDetails clears the button
 * listeners, writes the texts, binds the given actions or the hide fallback, then shows the
 * dialog. The named helpers call SetPopUpDetails with fixed texts and a null negative action, so
 * No only hides the dialog, and the parameterless overloads pass an action that opens an external
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MainMenuPopUp : MonoBehaviour
{
    [SerializeField]
    Text headingText, instructionText;

    [SerializeField]
    Button positiveButton, negativeButton;

    [SerializeField]
    GameObject Dialog;

    /// <summary>
    /// Set by the first instance whose Start runs; a later one destroys only this component,
    /// leaving its GameObject and dialog in place.
    /// </summary>
    public static MainMenuPopUp instance;

    void Start()
    {
        // The dialog is hidden before the singleton check, so even a duplicate whose component is
        // destroyed leaves its dialog inactive.
        if (Dialog.activeSelf)
            Dialog.SetActive(false);
        if (instance)
            Destroy(this);
        else
            instance = this;

        // These default hide listeners last only until the first SetPopUpDetails call, whose
        // ResetPopup removes them.
        positiveButton.onClick.AddListener(() =>
        {
            PositiveButtonCallBack();
        });

        negativeButton.onClick.AddListener(() =>
        {
            NegativeButtonCallBack();
        });
    }

    public void SetPopUpDetails(string popUpName, string heading, string positiveButtonText, string negativeButtonText, string instruction, Action positiveCall, Action negativeCall)
    {
        // Without this reset, listeners from earlier calls would stay bound and fire together on
        // one click.
        ResetPopup();

        gameObject.name = popUpName;
        headingText.text = heading;
        instructionText.text = instruction;
        // Each button's label is the first Text component found on the button or its children.
        positiveButton.GetComponentInChildren<Text>().text = positiveButtonText;
        negativeButton.GetComponentInChildren<Text>().text = negativeButtonText;

        // A supplied action replaces the hide behaviour, so after the click the dialog stays shown
        // unless that action hides it.
        if (positiveCall != null)
        {
            positiveButton.onClick.AddListener(() =>
            {
                positiveCall();
            });
        }
        else
        {
            positiveButton.onClick.AddListener(() =>
            {
                PositiveButtonCallBack();
            });

        }
        if (negativeCall != null)
        {
            negativeButton.onClick.AddListener(() =>
            {
                negativeCall();
            });
        }
        else
        {
            negativeButton.onClick.AddListener(() =>
            {
                NegativeButtonCallBack();
            });
        }
        Dialog.SetActive(true);
    }

    void PositiveButtonCallBack()
    {
        Dialog.SetActive(false);
    }

    void NegativeButtonCallBack()
    {
        Dialog.SetActive(false);
    }

    /// <summary>
    /// RemoveAllListeners drops the listeners added from code, including those from Start, but not
    /// ones assigned in the Inspector.
    /// </summary>
    public void ResetPopup()
    {
        positiveButton.onClick.RemoveAllListeners();
        negativeButton.onClick.RemoveAllListeners();
    }

    public void RemoveAds(Action positiveCall)
    {
        SetPopUpDetails("Remove Ads", "Remove Ads", "Yes", "No", "Do you want to purchase Ads free version ?", positiveCall, null);
    }

    public void UnlockAll(Action positiveCall)
    {
        SetPopUpDetails("Unlock All", "Unlock All", "Yes", "No", "Do you want to Unlock all levels and characters ?", positiveCall, null);
    }

    public void PrivcyPolicy(Action positiveCall)
    {
        SetPopUpDetails("Privacy Policy", "Privacy Policy", "Yes", "No", "Do you want to review our Privcy Policy ?", positiveCall, null);
    }
    public void PrivcyPolicy()
    {
        SetPopUpDetails("Privacy Policy", "Privacy Policy", "Yes", "No", "Do you want to review our Privcy Policy ?", () =>
        {
            Application.OpenURL("https://studio.example/privacy");
        }, null);
    }
    public void MoreGames(Action positiveCall)
    {
        SetPopUpDetails("More Games", "More Games", "Yes", "No", "Do you want to try more games from our store ?", positiveCall, null);
    }
    public void MoreGames()
    {
        SetPopUpDetails("More Games", "More Games", "Yes", "No", "Do you want to try more games from our store ?", () =>
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
        }, null);
    }

    public void Rateus(Action positiveCall)
    {
        SetPopUpDetails("Rate Us", "Rate Us", "Yes", "No", " Share your valuable feedback with us ?", positiveCall, null);
    }
    public void Rateus()
    {
        SetPopUpDetails("Rate Us", "Rate Us", "Yes", "No", " Share your valuable feedback with us ?", () =>
                        {
                            // Application.identifier is this app's bundle identifier, so the store
                            // page opened is the app's own listing.
                            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                        }, null);
    }

    public void Exit(Action positiveCall)
    {
        SetPopUpDetails("Exit", "Exit", "Yes", "No", " Sure! you want to quit ?", positiveCall, null);
    }



    public void WatchVideo(Action positiveCall)
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "Watch ad to get extra cash to Unlock all levels and characters ?", positiveCall, null);
    }
    public void WatchDoubleRewardVideo(Action positiveCall)
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "Watch AD to double the reward gained ?", positiveCall, null);
    }
    public void DoubleReward(Action positiveCall)
    {
        SetPopUpDetails("Double Reward", "Double Reward", "Yes", "No", "You want to watch ad to double your reward ?", positiveCall, null);
    }
    public void FreeGrenades(Action positiveCall)
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "You want to watch ad to get free Grenades ?", positiveCall, null);
    }

}
