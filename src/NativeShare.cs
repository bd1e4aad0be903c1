/*
 * Captures the main camera's view as a PNG in persistent storage and hands it to an Android share
 * chooser along with a level message. StartTakingScreenshot places and shows the sharing
 * character, then starts a coroutine that waits for the end of the frame. The coroutine renders
 * the camera into a temporary RenderTexture sized to the screen (read in Start), reads it back,
 * writes the PNG and starts Share with the file path. Share builds an ACTION_SEND intent through
 * the Java bridge and starts it from Unity's current activity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one other code reaches.
    /// </summary>
    public static NativeShare _instance;

    private string imagePath;

    public Camera _camera;
    Texture2D _screenShot;

    /// <summary>
    /// Read once in Start from the screen size; captures use these values even if the resolution
    /// changes later.
    /// </summary>
    int resWidth;
    int resHeight;

    public GameObject characterForSharing;
    private void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        resWidth = Screen.width;
        resHeight = Screen.height;

        // Overrides any camera assigned in the inspector with Camera.main.
        _camera = Camera.main;
    }

    public void StartTakingScreenshot()
    {
        // The character is positioned and activated before the capture so it appears in the
        // rendered image.
        characterForSharing.transform.position = GameManager.instance.GetCharacterStartPos();
        characterForSharing.SetActive(true);
        StartCoroutine(TakeScreenShot());
    }

    IEnumerator TakeScreenShot()
    {
        // Capture happens at the end of this frame, after the activation above has been applied.
        yield return new WaitForEndOfFrame();

        // 24-bit depth buffer so the camera's depth testing works while rendering off-screen.
        RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
        _camera.targetTexture = rt;
        _screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
        _camera.Render();
        // ReadPixels copies from RenderTexture.active, so rt must be active first; both targets
        // are cleared afterwards so the camera draws to the screen again.
        RenderTexture.active = rt;
        _screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
        _screenShot.Apply();
        _camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        // Fixed file name, so each share overwrites the previous image.
        string screenShotPath = Application.persistentDataPath + "/123.png";
        byte[] bytes = _screenShot.EncodeToPNG();
        System.IO.File.WriteAllBytes(screenShotPath, bytes);

        Sprite tempSprite = Sprite.Create(_screenShot, new Rect(0, 0, resWidth, resHeight), Vector2.zero);
        // ShareImage reads imagePath, so it must be set before the call.
        imagePath = screenShotPath;
        ShareImage();
        Destroy(tempSprite);
        Destroy(_screenShot);
        // Runs in the same frame the Share coroutine is started; the image is already on disk, so
        // hiding the character does not affect it.
        characterForSharing.SetActive(false);
    }

    private void ShareImage()
    {
        // Shows currentLevel + 1, e.g. currentLevel 4 gives "Level 5"; the empty subject becomes
        // the chooser title.
        StartCoroutine(Share("I Reached Level " + (GameManager.instance.currentLevel + 1)+" in Trap Advenutre 2. Can you beat me? Download it from here : https://play.google.com/store/apps/details?id=com.velterel.retrottrapadventureandroid", imagePath, string.Empty, string.Empty));
    }

    IEnumerator Share(string shareText, string imagePath, string url, string subject = "")
    {
        // Builds the intent after a 0.05 s scaled-time delay.
        yield return new WaitForSeconds(0.05f);
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        // createChooser wraps the send intent so the system lets the user pick the target app.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
        currentActivity.Call("startActivity", jChooser);
    }
}
