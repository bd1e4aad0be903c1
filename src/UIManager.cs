using UnityEngine;
using UnityEngine.UI;
using System;
using ChartboostSDK;
using UnityEngine.SceneManagement;

/// <summary>
/// Screen switcher for the menu scene. Each screen keeps an isScreenOn flag that must match its
/// GameObject's active state. The toggle methods set both together, and Update's Escape handling
/// reads only the flag.
/// </summary>
public class UIManager : MonoBehaviour {

    //Adicionando uma sigleton para facilitar o acesso ao script
    public static UIManager _instance;

    //screens
    public MainMenuScreen mainMenuScreen; //Tela do menu principal
    public QuitMenuScreen quitMenuScreen; //Tela do quitMenu
    public IAPScreen IAPScreen;
    public SettingsScreen settingsScreen;
    public MainGameplayScreen mainGameplayScreen;
    public GamePauseScreen gamePauseScreen;
    public LoadingScreen loadingScreen; // Essa é a tela de loading, usado na hora que o jogador está carregando a sua vida
    public GameOverScreen gameOverScreen;
    public GameCompleteScreen gameCompleteScreen;
    public GameObject selectModePanel;

    public int timeUsedContinue;

    public Text genericMessageText;

    public GameObject worldSelectionScreen;

    private void Awake() {
        // Set in Awake so that other scripts' Start can already call through _instance. A second
        // UIManager in the scene would replace it, and the last Awake wins.
        _instance = this; //Apenas colocando uma sigleton, que permite poder acessar de qualquer lugar no código, sem usar (GetComponent) ou (FindObjectOfType<UIManager>())
        // Goes back to 1 on every load of this scene, including the reloads in ReloadGame and
        // RemoveAdsManually.
        timeUsedContinue = 1;
    }

    // Use this for initialization
    void Start () {
        // Forces a known start state whatever was left active in the editor: only the main menu is
        // on. worldSelectionScreen and selectModePanel are not touched here.
        mainMenuScreen.isScreenOn = true;
        mainMenuScreen.screen.SetActive(mainMenuScreen.isScreenOn);
        quitMenuScreen.isScreenOn = false;
        quitMenuScreen.screen.SetActive(quitMenuScreen.isScreenOn);
        IAPScreen.isScreenOn = false;
        IAPScreen.screen.SetActive(IAPScreen.isScreenOn);
        settingsScreen.isScreenOn = false;
        settingsScreen.screen.SetActive(settingsScreen.isScreenOn);
        mainGameplayScreen.isScreenOn = false;
        mainGameplayScreen.screen.SetActive(mainGameplayScreen.isScreenOn);
        gamePauseScreen.isScreenOn = false;
        gamePauseScreen.screen.SetActive(gamePauseScreen.isScreenOn);
        loadingScreen.isScreenOn = false;
        loadingScreen.screen.SetActive(loadingScreen.isScreenOn);
        gameOverScreen.isScreenOn = false;
        gameOverScreen.screen.SetActive(gameOverScreen.isScreenOn);
        gameCompleteScreen.isScreenOn = false;
        gameCompleteScreen.screen.SetActive(gameCompleteScreen.isScreenOn);

        // Only the exact string "Yes" hides the store button. Any other stored value, or no value,
        // leaves it shown.
        if (PlayerPrefs.GetString("RemoveAds") == "Yes")
        {
            mainMenuScreen.storeBtn.SetActive(false);
        }

        genericMessageText.text = string.Empty;
    }

    private void Update()
    {
        // Escape is also the Android back button. It only swaps between the main menu and the quit
        // prompt, and does nothing on any other screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mainMenuScreen.isScreenOn)
            {
                ToggleQuitMenuScreen(true);
                ToggleMainMenuScreen(false);
               
            }
            else if (quitMenuScreen.isScreenOn)
            {
                ToggleQuitMenuScreen(false);
                ToggleMainMenuScreen(true);
            }
        }
    }
    /// <summary>
    /// Writes the same "RemoveAds" flag that Start and ContinueByWatchingAd read, then reloads
    /// scene 0 so Start hides the store button. timeScale is reset first because it survives scene
    /// loads, and a paused game would otherwise load frozen.
    /// </summary>
    public void RemoveAdsManually()
    {
        PlayerPrefs.SetString("RemoveAds", "Yes");
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    /*Essas funções são bem simples, apenas indo na referência de cada tela especificada e alterando o bool e habilitando ou desabilitando o Gameobject */
    /*genericMessageText
    * É aqui onde é exibido ocasionalmente mensagens de erro de verdade. Campo de texto na parte de baixo da tela
    */
    public void ShowAGenericMessage(string message)
    {   
        genericMessageText.gameObject.SetActive(true);
        genericMessageText.text = message;
        // Cancelling before rescheduling restarts the 5-second timer. A second message shown
        // within 5 s then stays a full 5 s instead of vanishing on the first one's timer.
        CancelInvoke("HideGenericMessage");
        Invoke("HideGenericMessage", 5f); // ou seja esconde a mensagem após 5 segundos
    }

    /// <summary>
    /// Called by name through Invoke, so renaming this method silently breaks the timer. Only the
    /// text is cleared; the GameObject stays active.
    /// </summary>
    public void HideGenericMessage()
    {
        CancelInvoke("HideGenericMessage");
        genericMessageText.text = string.Empty;
    }

    //Toggles QuitScreen
    public void ToggleQuitMenuScreen(bool isOpen)
    {
        quitMenuScreen.isScreenOn = isOpen; //se aberto isScreenOn = true, o inverso é verdade
        quitMenuScreen.screen.SetActive(quitMenuScreen.isScreenOn); //E sempre faça o mesmo com o gameObject da tela
    }

    //Toggles MainMenuScreen
    public void ToggleMainMenuScreen(bool isOpen)
    {
        mainMenuScreen.isScreenOn = isOpen; //Vai alternar ou desabilitar o container do objeto self no caso o frame da tela inteira
        mainMenuScreen.screen.SetActive(mainMenuScreen.isScreenOn);
    }

    //Toggles stageSelectionScreen
    private void ToggleWorldSelectionScreen(bool isOpen)
    {
        // A bare GameObject with no isScreenOn flag, so the Escape handling in Update never sees
        // this screen.
        worldSelectionScreen.SetActive(isOpen);
    }

    //Toggles settingsScreen
    private void ToggleSettingsMenuScreen(bool isOpen)
    {
        settingsScreen.isScreenOn = isOpen;
        settingsScreen.screen.SetActive(settingsScreen.isScreenOn);
    }

    //Toggles IAPScreen
    public void ToggleIAPScreen(bool isOpen)
    {
        IAPScreen.isScreenOn = isOpen;
        IAPScreen.screen.SetActive(IAPScreen.isScreenOn);
    }

    //Toggles mainGameplayScreen
    public void SetGameplayScreen(bool active)
    {
        mainGameplayScreen.isScreenOn = active;
        mainGameplayScreen.screen.SetActive(active);
    }

    //Toggles gamePauseScreen
    private void TogglePauseScreen(bool isOpen)
    {
        gamePauseScreen.isScreenOn = isOpen;
        gamePauseScreen.screen.SetActive(gamePauseScreen.isScreenOn);
    }

    //Toggles loadingScreen
    public void ToggleLoadingScreen(bool isOpen)
    {
        loadingScreen.isScreenOn = isOpen;
        loadingScreen.screen.SetActive(loadingScreen.isScreenOn);
    }

    /// <summary>
    /// Public and parameterless so StartGameOver can schedule it with Invoke.
    /// </summary>
    public void ShowGameOverScreen()
    {
        gameOverScreen.isScreenOn = true;
        gameOverScreen.screen.SetActive(true);
    }
    //Toggles gameOverScreen
    public void ToggleGameOverScreen(bool isOpen)
    {
        gameOverScreen.isScreenOn = isOpen;
        gameOverScreen.screen.SetActive(gameOverScreen.isScreenOn);
    }

    //Toggles gameCompleteUI
    public void ToggleGameCompleteUI(bool isOpen)
    {
        gameCompleteScreen.isScreenOn = isOpen;
        gameCompleteScreen.screen.SetActive(gameCompleteScreen.isScreenOn);
    }


    /************************************CLICK FUNCTIONS*********************************/

    //QuitCLick if player wants to quit.
    public void ClickOnYesQuitGame()
    {
        Application.Quit();
    }

    //No, don't quit click
    public void ClickOnDontQuitGame()
    {
        ToggleQuitMenuScreen(false);
        ToggleMainMenuScreen(true);
    }

    //Opens the store page of the game when the rate button is clicked
    public void OnClickRateButton()
    { //tackAnEvent is defined on UnityAnalytices Manager script
        // The title string is the event name, so changing it starts a separate event rather than
        // adding to this one.
        UnityAnalyticsManager._instance.TrackAnEvent("Rate Button Clicked", "From Main Menu");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.retrottrapadventureandroid");
    }

    //ClickToGoToTwitter Page
    public void ClickToGoToTwitterPage()
    {
        Application.OpenURL("https://twitter.com/ExampleStudioGames");
    }

    //ClickToGoToFacebook Page
    public void ClickToGoToFacebookPage()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudioGames");
    }

    //StartButtonClick. This start the game.
    public void StartGame()
    {
        // Uses the SoundManager, GameManager and UnityAnalyticsManager instances without null
        // checks. They must exist before the button can be pressed.
        ToggleWorldSelectionScreen(false);
        SetGameplayScreen(true);
        SoundManager._instance.PlayStartUIClickClip();
        SoundManager._instance.StartPlayingMainMusic();
        GameManager.instance.gameRunning = true;
        UnityAnalyticsManager._instance.TrackAnEvent("Start", "From Main Menu");
    }

    //displays Level Selection screen
    public void GoToMainGameplayScreenFromMainMenuScreen()
    {
        ToggleMainMenuScreen(false);
        ToggleWorldSelectionScreen(true);
    }

    //This one is used in the level selection scene
    public void OnClickBackInWorldSelection()
    {
        ToggleMainMenuScreen(true);
        ToggleWorldSelectionScreen(false);
    }

    //From main menu to the store screen
    public void ClickToTurnOnIAPScreen()
    {
        ToggleMainMenuScreen(false);
        ToggleIAPScreen(true);
        SoundManager._instance.PlayNormalUIClickClip();
    }

    //From the store screen to the main menu
    public void ClickToTurnOffIAPScreen()
    {
        ToggleMainMenuScreen(true);
        ToggleIAPScreen(false);
        SoundManager._instance.PlayNormalUIClickClip();
    }

    //From the main menu to the settings screen
    public void ClickToTurnOnSettingsScreen()
    {
        ToggleMainMenuScreen(false);
        ToggleSettingsMenuScreen(true);
        SoundManager._instance.PlayNormalUIClickClip();
    }

    //From the settings screen to the main menu
    public void ClickToTurnOffSettingsScreen()
    {
        ToggleMainMenuScreen(true);
        ToggleSettingsMenuScreen(false);
        SoundManager._instance.PlayNormalUIClickClip();
    }

    //This one is store in the playerprefs and is accessed using the same string "IsSoundOn". Whether it is true or false, read comments for details.
    public void ToggleSoundEffects()
    {
        // Any value other than "Yes", including no value, counts as off, so the first press on a
        // fresh install stores "Yes".
        if (PlayerPrefs.GetString("IsSoundOn") == "Yes")
        {
            PlayerPrefs.SetString("IsSoundOn", "No"); //saving in the Playerprefs. If the sound effects were on or off. if yes it would be no and vice versa
        }
        else
        {
            PlayerPrefs.SetString("IsSoundOn", "Yes");
        }
        SoundManager._instance.PlayNormalUIClickClip(); //play a click sound effect
    }

    //This one is store in the playerprefs and is accessed using the same string "IsMusicOn". Whether it is true or false, read comments for details.
    public void ToggleMusic()
    {
        if (PlayerPrefs.GetString("IsMusicOn") == "Yes")
        {
            PlayerPrefs.SetString("IsMusicOn", "No"); //saving in the Playerprefs. If the Music were on or off. if yes it would be no and vice versa
        }
        else
        {
            PlayerPrefs.SetString("IsMusicOn", "Yes");
        }
        SoundManager._instance.PlayNormalUIClickClip(); //play a click sound effect
    }

    //Oof this one is important. This one is for the magic of buy. It executes a non consumable purchase.
    public void StartPurchasing(string iapID)
    {
        // iapID is passed through unchanged and has to match a product id known to
        // PurchasingScript.
        PurchasingScript._instance.BuyNonConsumable(iapID);
    }

    //This one is called when the pause button is clicked.
    public void ClickOnPauseButton()
    {
        Debug.Log("ClickOnPauseButton clicked");
        // At timeScale 0, Invoke timers stop too, so a pending message hide or game-over reveal
        // waits until the game is unpaused.
        Time.timeScale = 0;
        TogglePauseScreen(true);
        SoundManager._instance.PlayNormalUIClickClip();
    }

    //This is called when the pause screen's continue button is called.
    public void ClickToUnPauseGame()
    {
        Debug.Log("ClickToUnPauseGame clicked");
        Time.timeScale = 1;
        TogglePauseScreen(false);
        SoundManager._instance.PlayNormalUIClickClip();
    }

    //Called by the game over screen button.
    public void ContinueByWatchingAd()
    {
        // When ads are removed this button does nothing.
        if (PlayerPrefs.GetString("RemoveAds") != "Yes")
        {
            ToggleLoadingScreen(true);//show the loading screen.
            ToggleGameOverScreen(false); //game over screen is disabled.
            HeyzapTest.instance.ShowRewardedVideo();
            GameManager.instance.isWatchingAd = true;
        }
    }

    //This one is called when the player has decided not to continue anymore and go for the start game deal.
    public void ReloadGame()
    {
        // timeScale survives the load, so it must be reset first or a reload from a paused state
        // starts frozen.
        Time.timeScale = 1;

        SceneManager.LoadScene(0);
    }

    //This one is called when the game is over.
    public void StartGameOver()
    {
        Debug.Log("StartGameOver Called from UI manager at : " + DateTime.Now);
        
        _instance.SetGameplayScreen(false);
        // Cancelling first means repeated calls within a second schedule one reveal, not several.
        // The 1 s delay is in scaled time.
        CancelInvoke(nameof(ShowGameOverScreen));
        Invoke(nameof(ShowGameOverScreen), 1f); //Showing the game over screen 1 second delay, so that the beauty plays through a bit.
        gameOverScreen.continueButton.transform.GetChild(0).gameObject.SetActive(true); 
    }


    //This one displays the player's stats in the main menu screen.
    public void UpdateStatsTextsOnUI()
    {
        // Needs GameStatsScript._instance to exist before this is called.
        mainMenuScreen.levelOfPlayerText.text = "LV   " + GameStatsScript._instance.levelOfPlayer;
        mainMenuScreen.totalExperienceGainedText.text = GameStatsScript._instance.totalExperienceGained + "   EXP";
        mainMenuScreen.bestStageUnlockedText.text = "BEST STAGE   "+GameStatsScript._instance.bestStageUnlocked;
    }


}
