/*
 * Tracks oxygen as a 0–1 fraction that drains while depletion is on, drawing it as an Image fill
 * coloured from a gradient. PlayerManager enables the component only underwater and calls the
 * fill, start and stop methods from breathing zones and resets; reaching zero calls
 * DieWithoutOxygen once.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerOxygenBar : MonoBehaviour
{
    public UIAnchor oxygenBar;

    private bool depleteOxygen;

    public Image oxygenBarImage;
    public float oxygenLeft;
    public Gradient colorGradient;

    private void Start()
    {
        oxygenBarImage = oxygenBar.GetComponent<Image>();
        FillOxygen();
        depleteOxygen = true;
    }

    private void Update()
    {
        if (depleteOxygen)
        {
            // Drains 1/11 per second, so a full bar lasts about 11 s; after 5.5 s it reads 0.5.
            oxygenLeft -= Time.deltaTime / 11f;
            if (oxygenLeft < 0)
            {
                oxygenLeft = 0;
                GetComponent<PlayerManager>().DieWithoutOxygen();
                // Depletion is switched off so the death call happens once.
                depleteOxygen = false;
            }
            oxygenBarImage.fillAmount = oxygenLeft;
            // The gradient is sampled at 0 when full and 1 when empty.
            oxygenBarImage.color = colorGradient.Evaluate(1 - oxygenLeft);
        }
    }

    public void FillOxygen()
    {
        oxygenLeft = 1;
        oxygenBarImage.fillAmount = oxygenLeft;
        oxygenBarImage.color = colorGradient.Evaluate(1 - oxygenLeft);
    }

    public void ShowHideOxygenLeftUI(bool show)
    {
        if (show)
        {
            oxygenBar.gameObject.SetActive(true);
        }
        else
        {
            oxygenBar.gameObject.SetActive(false);
        }
    }

    public void StartDepletingOxygen()
    {
        depleteOxygen = true;
    }

    public void StopDepletingOxygen()
    {
        depleteOxygen = false;
    }
}
