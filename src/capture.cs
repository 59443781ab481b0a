/*
 * Takes an in-game photo. capturephoto flashes an overlay and shows a black background; at the end
 * of the frame a slice of the screen is read into a texture. The pixels are kept as PNG in slot 0
 * of the shared static Photosarray, written to t1.png under the persistent data path, and shown on
 * a quad while the character object is hidden. postimage then hands that file to an Android share
 * intent.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class capture : MonoBehaviour
{
    public GameObject Flashimg;

    public GameObject blackbg;

    public GameObject Quads_g;

    public GameObject photo_img;

    public static capture instance;

    /// <summary>
    /// Static, so every instance shares these ten slots; only slot 0 is filled here.
    /// </summary>
    public static byte[][] Photosarray = new byte[10][];

    private Texture2D[] tex = new Texture2D[2];

    private void Awake()
    {
        instance = this;
        // Static data outlives the component, so this clears photos left by an earlier instance.
        Resetcapture();
        Flashimg.SetActive(false);
        Quads_g.SetActive(false);
    }

    private void capkk()
    {
        blackbg.SetActive(false);
        // Width is ceil(width / 5.2), read from x = width / 5.2; a 1040-px screen gives 200 px
        // starting at x = 200.
        tex[0] = new Texture2D(Mathf.CeilToInt(Screen.width / 5.2f), Mathf.CeilToInt(Screen.height), TextureFormat.RGB24, mipChain: false, linear: false);
        tex[0].ReadPixels(new Rect(Screen.width / 5.2f, 0f, tex[0].width, Screen.height), 0, 0);
        tex[0].Apply();
        Photosarray[0] = tex[0].EncodeToPNG();
        tex[0].LoadImage(Photosarray[0]);
        Quads_g.SetActive(true);
        photo_img.GetComponent<MeshRenderer>().material.mainTexture = tex[0];
    }

    public static void ShareImage(string imageFileName, string subject, string title, string message)
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intent.Call<AndroidJavaObject>("setType", "image/*");
        intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), title);
        intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), message);
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject file = new AndroidJavaObject("java.io.File", imageFileName);
        AndroidJavaObject uri = uriClass.CallStatic<AndroidJavaObject>("fromFile", file);
        // Only an existing file is attached, yet the share activity starts either way with the
        // text extras.
        bool fileExists = file.Call<bool>("exists");
        Debug.Log("File exist : " + fileExists);
        if (fileExists)
        {
            intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uri);
        }
        // The intent starts from Unity's current Android activity, so this works only in an
        // Android player.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intent);
    }

    public void postimage()
    {
        // Shares the file written by Capturedata1 with empty subject, title and message.
        ShareImage(Application.persistentDataPath + "/t1.png", string.Empty, string.Empty, string.Empty);
    }

    public void capturephoto()
    {
        Flashimg.SetActive(true);
        // The first tween sets alpha to 1 at once; the second fades it to 0 over 0.01 s after a
        // 0.02 s delay.
        iTween.FadeTo(Flashimg, iTween.Hash("a", 1, "time", 0, "easetype", "easeinexpo"));
        iTween.FadeTo(Flashimg, iTween.Hash("a", 0, "time", 0.01, "delay", 0.02, "easetype", "easeoutexpo"));
        blackbg.SetActive(true);
        // The screen is read at the end of this frame; then applyphoto shows tex[0].
        StartCoroutine(Capturedata1());
    }

    private void applyphoto()
    {
        Quads_g.SetActive(true);
        photo_img.GetComponent<MeshRenderer>().material.mainTexture = tex[0];
        // Relies on GameController.instance already being set.
        GameController.instance.char_obj.SetActive(false);
    }

    public IEnumerator Capturedata1()
    {
        // Reading at frame end captures the fully rendered frame, including the black background
        // just enabled.
        yield return new WaitForEndOfFrame();
        // On a 1080-px-wide screen the texture is ceil(1080 / 1.8) = 600 px wide, and the read
        // starts at x = 1080 / 4 = 270 and takes the texture's width.
        tex[0] = new Texture2D(Mathf.CeilToInt(Screen.width / 1.8f), Mathf.CeilToInt(Screen.height), TextureFormat.RGB24, mipChain: false, linear: false);
        tex[0].ReadPixels(new Rect(Screen.width / 4f, 0f, tex[0].width, Screen.height), 0, 0);
        tex[0].Apply();
        Photosarray[0] = tex[0].EncodeToPNG();
        tex[0].LoadImage(Photosarray[0]);
        // The file gets a fresh encoding of the reloaded texture, not the bytes kept in
        // Photosarray[0].
        byte[] bytes = tex[0].EncodeToPNG();
        File.WriteAllBytes(Application.persistentDataPath + "/t1.png", bytes);
        applyphoto();
    }

    public void Resetcapture()
    {
        for (int i = 0; i < Photosarray.Length; i++)
        {
            Photosarray[i] = null;
        }
    }
}
